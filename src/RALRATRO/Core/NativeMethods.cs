using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace RALRATRO.Core
{
	/// <summary>
	/// The user32 calls and the track bar custom-draw structures, with their Win32 values.
	/// </summary>
	internal static class NativeMethods
	{
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr FindWindow(string className, string windowName);

		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool SetForegroundWindow(IntPtr hWnd);

		[StructLayout(LayoutKind.Sequential)]
		internal struct NMHDR
		{
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public int code;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;

			public Rectangle ToRectangle()
			{
				return Rectangle.FromLTRB(left, top, right, bottom);
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct NMCUSTOMDRAW
		{
			public NMHDR hdr;
			public CustomDrawDrawStage dwDrawStage;
			public IntPtr hdc;
			public RECT rc;
			public IntPtr dwItemSpec;
			public CustomDrawItemState uItemState;
			public IntPtr lItemlParam;
		}

		internal enum CustomDrawDrawStage
		{
			CDDS_PREPAINT = 0x1,
			CDDS_POSTPAINT = 0x2,
			CDDS_ITEMPREPAINT = 0x10001
		}

		/// <summary>The track bar parts of a custom-draw item: the thumb and the channel.</summary>
		internal enum CustomDrawItemSpec
		{
			TKCD_THUMBTOP = 2,
			TKCD_THUMBBOTTOM = 3
		}

		internal enum CustomDrawItemState
		{
			CDIS_SELECTED = 0x1
		}

		internal enum TrackBarTHUMBSTATE
		{
			TUS_NORMAL = 1,
			TUS_PRESSED = 3,
			TUS_DISABLED = 5
		}

		/// <summary>Visual style parts: the thumb pointing down, and the track.</summary>
		internal enum TrackBarParts
		{
			TKP_TOP = 1,
			TKP_THUMBBOTTOM = 4
		}
	}
}
