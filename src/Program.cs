using System;
using RALRATRO.Core;

/// <summary>
/// The program's start.
/// </summary>
internal static class Program
{
	[STAThread]
	private static void Main(string[] args)
	{
		Singleton.Run(args, typeof(MainForm));
	}
}
