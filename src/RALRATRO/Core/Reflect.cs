/*
 * Thin wrappers over Type.InvokeMember that read a non-public instance field, read a property, or
 * call a non-public static method by name; a missing member throws, which callers must handle.
 */
using System;
using System.Reflection;

namespace RALRATRO.Core
{
	public static class Reflect
	{
		public static object GetField(object instance, string name)
		{
			return instance.GetType().InvokeMember(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField, null, instance, null);
		}

		public static object GetProperty(object instance, string name, bool isPublic)
		{
			// With isPublic false, the lookup covers only non-public instance properties.
			return instance.GetType().InvokeMember(name, isPublic ? BindingFlags.GetProperty : (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetProperty), null, instance, null);
		}

		public static object Invoke(Type type, string name, object[] args)
		{
			return type.InvokeMember(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, args);
		}
	}
}
