/*
 * Lazily loads and caches the application icon, at default and 48-pixel size, from the running
 * executable, plus a shared 16x16 image list; the constants name positions in that list. Each
 * getter builds its value on first use and returns the cached one afterwards. A failed 48-pixel
 * extraction leaves null, so it is tried again on the next access.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace RALRATRO.Core
{
	public static class SystemImages
	{
		public static Icon Icon
		{
			get
			{
				if (SystemImages.icon == null)
				{
					SystemImages.icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
				}
				return SystemImages.icon;
			}
		}

		public static Icon Icon48
		{
			get
			{
				if (SystemImages.iconLarge == null)
				{
					IntPtr[] icons = new IntPtr[1];
					try
					{
						// Asks for one 48x48 icon at index 0; a zero count or zero handle means
						// none was found.
						if (SystemImages.PrivateExtractIcons(Application.ExecutablePath, 0, 48, 48, icons, IntPtr.Zero, 1U, 0U) > 0U && icons[0] != IntPtr.Zero)
						{
							// Icon.FromHandle does not own the handle, so the clone is kept and
							// the native icon is destroyed.
							SystemImages.iconLarge = (Icon)Icon.FromHandle(icons[0]).Clone();
							SystemImages.DestroyIcon(icons[0]);
						}
					}
					catch
					{
					}
				}
				return SystemImages.iconLarge;
			}
		}

		public static ImageList Images16x16
		{
			get
			{
				if (SystemImages.imagelist == null)
				{
					SystemImages.imagelist = new FormI().SmallImages;
				}
				return SystemImages.imagelist;
			}
		}

		public static Image GetImage(int index)
		{
			// Negative or too-large indexes give null instead of throwing.
			if (index >= 0 && index < SystemImages.Images16x16.Images.Count)
			{
				return SystemImages.Images16x16.Images[index];
			}
			return null;
		}

		[DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
		private static extern uint PrivateExtractIcons([In] string file_name, [In] int icon_index, [In] int cx_icon, [In] int cy_icon, [Out] IntPtr[] icons, [Out] IntPtr handle, [In] uint icons_count, [In] uint flags);

		[DllImport("user32.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern uint DestroyIcon(IntPtr icon);

		public const int Image_AudioFile = 0;

		public const int Image_Group_Open = 1;

		public const int Image_Favorites = 3;

		public const int Image_VideoFile = 4;

		public const int Image_Play = 8;

		public const int Image_Pause = 9;

		public const int Image_SoundOn = 11;

		public const int Image_SoundOff = 12;

		public const int Image_Help = 17;

		private static Icon icon = null;

		private static Icon iconLarge = null;

		private static ImageList imagelist = null;
	}
}
