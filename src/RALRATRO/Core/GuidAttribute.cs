/*
 * Field attribute holding a Guid parsed from its string argument.
 */
using System;

namespace RALRATRO.Core
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class GuidAttribute : Attribute
	{
		private Guid _guid;
		
		public GuidAttribute(string guid)
		{
			// An unparsable string throws here.
			this._guid = new Guid(guid);
		}
		
		public Guid Value
		{
			get { return this._guid; }
		}
	}
}
