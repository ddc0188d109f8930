/*
 * Collects initialization handlers under a type-wide lock and gives Module a callback that raises
 * whatever handlers are registered at the moment it runs.
 */
using System;
using System.Runtime.CompilerServices;

namespace RALRATRO.Core
{
	public static class Singleton
	{
		private static EventHandler initialize;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal static void AddHandler(EventHandler handler)
		{
			Singleton.initialize = (EventHandler)Delegate.Combine(Singleton.initialize, handler);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal static void RemoveHandler(EventHandler handler)
		{
			Singleton.initialize = (EventHandler)Delegate.Remove(Singleton.initialize, handler);
		}

		public static void Run(string[] args, Type type)
		{
			// The field is read when the callback runs, not when Run is called.
			new Module(args, type, delegate(object sender, EventArgs e)
			{
				if (Singleton.initialize != null)
					Singleton.initialize(sender, e);
			}).Execute();
		}
	}
}
