/*
 * Exposes a wrapped enum value as a plain System.Enum, whatever its type.
 */
using System;

namespace RALRATRO.Core
{
	public interface IEnumWrapper
	{
		Enum Value
		{
			get;
		}
	}
}
