/*
 * A ListView that makes subitems of type UrlListViewSubItem behave like links and can change the
 * state of its groups through the native control. Mouse moves hit-test the pointer. When it is
 * inside a link subitem's measured text bounds, that subitem gets the Hover link state and a hand
 * cursor. Only one subitem at a time is held in hoveredSubItem, and only its bounds are repainted.
 * A single left click inside those bounds opens the subitem's Url. Clicks are throttled by the
 * system double-click time. Group states are sent with LVM_SETGROUPINFO, using group ids read by
 * reflection.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Permissions;

namespace RALRATRO.Core.Controls
{
	public class VistaListView : ListView
	{
		/// <summary>
		/// Cached getter for the non-public ID property of ListViewGroup. It is static, so it is
		/// looked up once for all instances.
		/// </summary>
		private static PropertyInfo func = null;
		/// <summary>
		/// LinkLabel subitem that is currently hovered.
		/// </summary>
		private UrlListViewSubItem hoveredSubItem = null;
		/// <summary>
		/// Starting at MinValue lets the first link click always pass IsClickTime.
		/// </summary>
		private DateTime lastUrlClick = DateTime.MinValue;

		/// <summary>
		/// Overload that passes LVGROUP by reference, so the control reads the marshalled
		/// structure.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern Int32 SendMessage(IntPtr hWnd, Int32 Msg, Int32 wParam,
			ref LVGROUP lParam);

		/// <summary>
		/// Groups state.
		/// </summary>
		public enum ListViewGroupState
		{
			/// <summary>
			/// These are bit flags that can be combined with |. SetGroupState sends the whole value
			/// as the group's State.
			/// </summary>
			Normal = 0x0,
			Collapsed = 0x1,
			Hidden = 0x2,
			NoHeader = 0x4,
			Collapsible = 0x8,
			Focused = 0x10,
			Selected = 0x20,
			SubSeted = 0x40,
			SubSetLinkFocused = 0x80
		}

		/// <summary>
		/// Group data mask.
		/// </summary>
		/// <remarks>
		/// http://msdn2.microsoft.com/en-us/library/bb774782.aspx
		/// </remarks>
		public enum ListViewGroupMask : int
		{
			None = 0,
			Header = 0x1,
			Footer = 0x2,
			State = 0x4,
			Align = 0x8,
			GroupId = 0x10,
			SubTitle = 0x100,
			Task = 0x200,
			DescriptionTop = 0x400,
			DescriptionBottom = 0x800,
			TitleImage = 0x1000,
			ExtendedImage = 0x2000,
			Items = 0x4000,
			Subset = 0x8000,
			SubsetItems = 0x10000
		}

		/// <summary>
		/// http://msdn2.microsoft.com/en-us/library/bb774778.aspx
		/// </summary>
		/// <remarks>
		/// http://www.pinvoke.net/default.aspx/Structures/LVGROUP.html
		/// </remarks>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct LVGROUP
		{
			/// <summary>
			/// Must hold Marshal.SizeOf of the structure before sending; SetGroupState fills it in.
			/// </summary>
			public int CbSize;
			public ListViewGroupMask Mask;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string PszHeader;
			public int CchHeader;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string PszFooter;
			public int CchFooter;
			public int IGroupId;
			public int StateMask;
			public ListViewGroupState State;
			public uint UAlign;
			public IntPtr PszSubtitle;
			public uint CchSubtitle;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string PszTask;
			public uint CchTask;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string PszDescriptionTop;
			public uint CchDescriptionTop;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string PszDescriptionBottom;
			public uint CchDescriptionBottom;
			public Int32 ITitleImage;
			public Int32 IExtendedImage;
			public Int32 IFirstItem;
			/// <summary>
			/// The IntPtr fields take the pointer width of the process, so the structure size
			/// differs between 32 and 64 bits.
			/// </summary>
			public IntPtr CItems;
			public IntPtr PszSubsetTitle;
			public IntPtr CchSubsetTitle;
		}

		public VistaListView()
		{
			// Reduces flicker from the frequent Invalidate calls while hovering links.
			DoubleBuffered = true;
		}

		/// <summary>
		/// Is Windows Vista.
		/// </summary>
		private bool IsVista()
		{
			// Windows with major version 6 and above covers Vista and every later Windows release.
			return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
		}

		/// <summary>
		/// Clears Hover on the tracked subitem and repaints it only when the bit was set. The
		/// subitem is always forgotten afterwards.
		/// </summary>
		private void ResetHoveredSubItem()
		{
			if (hoveredSubItem != null)
			{
				if ((hoveredSubItem.GetLinkState() & LinkState.Hover) == LinkState.Hover)
				{
					hoveredSubItem.SetLinkState(hoveredSubItem.GetLinkState() & ~LinkState.Hover);
					Invalidate(hoveredSubItem.Bounds);
				}
				hoveredSubItem = null;
			}
		}

		/// <summary>
		/// True once more than the double-click time has passed since the last opened link. With a
		/// 500 ms setting, a click 300 ms after a launch returns false.
		/// </summary>
		private bool IsClickTime()
		{
			DateTime now = DateTime.Now;
			return ((now - lastUrlClick).TotalMilliseconds > SystemInformation.DoubleClickTime);
		}

		protected override void OnMouseLeave(EventArgs e)
		{ // URL Sub-Item.
			base.OnMouseLeave(e);

			// While disabled, the hover state and cursor stay as they were.
			if (Enabled)
				this.ResetHoveredSubItem();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{ // URL Sub-Item.
			base.OnMouseMove(e);

			if (Enabled)
			{
				ListViewHitTestInfo info = HitTest(e.Location);
				// Over URL subitem?
				if (info.SubItem is UrlListViewSubItem)
				{
					UrlListViewSubItem subItem = (UrlListViewSubItem)info.SubItem;
					// Taken before the change, so the repaint below happens only when the Hover
					// bit actually flips.
					LinkState oldLinkState = subItem.GetLinkState();

					// Text bounds stay empty until MeasureText has run, and until then a subitem
					// never hovers.
					if (!subItem.IsEmpty &&
						!subItem.GetTextBounds().IsEmpty &&
						subItem.GetTextBounds().Contains(e.Location))
					{
						subItem.SetLinkState(subItem.GetLinkState() | LinkState.Hover); // Set hover
						this.Cursor = Cursors.Hand;
					}
					else
					{
						subItem.SetLinkState(subItem.GetLinkState() & ~LinkState.Hover);  // Revoke hover
						this.Cursor = Cursors.Default;
					}

					// Moving straight from one link to another clears and repaints the old one
					// before the new one is tracked.
					if (hoveredSubItem != subItem)
						ResetHoveredSubItem();
					hoveredSubItem = subItem;
					if (oldLinkState != subItem.GetLinkState())
						Invalidate(hoveredSubItem.Bounds);
				}
				else
				{
					this.Cursor = Cursors.Default;
					ResetHoveredSubItem();
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{ // URL Sub-Item.
			base.OnMouseUp(e);

			// The second click of a double click has Clicks of 2 and opens nothing.
			if (Enabled &&
				(e.Clicks == 1))
			{
				ListViewHitTestInfo info = HitTest(e.Location);
				// Over URL subitem?
				if (info.SubItem is UrlListViewSubItem &&
					IsClickTime())
				{
					UrlListViewSubItem subItem = (UrlListViewSubItem)info.SubItem;
					// Opening needs a non-empty Url, while hovering only needs non-empty Text.
					if (!subItem.IsUrlEmpty &&
						!subItem.GetTextBounds().IsEmpty &&
						subItem.GetTextBounds().Contains(e.Location))
					{
						// Stamped before starting, so a launch that fails still throttles the next
						// click. Start errors are swallowed.
						lastUrlClick = DateTime.Now;
						try { System.Diagnostics.Process.Start(subItem.Url); }
						catch { }
					}
				}
			}
		}

		protected override void WndProc(ref Message m)
		{ // Messages.
			// On version 6 or later, WM_LBUTTONUP goes through DefWndProc first and then through
			// base.WndProc. Earlier versions take only the base path.
			if (m.Msg == 0x202) // WM_LBUTTONUP
			{ // Needed by OnMouseUp.
				if (this.IsVista())
				{
					DefWndProc(ref m);
				}
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Set groups states.
		/// </summary>
		/// <param name="state">ListViewGroupState.</param>
		public void SetGroupsState(ListViewGroupState state)
		{
			// Every group gets the same state inside one BeginUpdate/EndUpdate pair. EndUpdate
			// runs even if one call throws.
			try
			{
				BeginUpdate();
				foreach (ListViewGroup lvg in this.Groups)
					this.SetGroupState(lvg, state);
			}
			finally { EndUpdate(); }
		}

		public void SetGroupState(ListViewGroup lvg, ListViewGroupState state)
		{
			if (!IsVista())
				return; // Requires Vista or later because of LVGS_COLLAPSABLE style must be set else exception is thrown.

			if (lvg != null && lvg.ListView != null)
			{
				// The handle and SendMessage must be used on the control's thread, so calls from
				// other threads are marshalled with Invoke. Both branches do the same steps.
				if (lvg.ListView.InvokeRequired)
				{
					lvg.ListView.Invoke(
						new MethodInvoker(
							delegate
							{
								int idx = GetIdFromGroup(lvg);
								LVGROUP lvgroup = new LVGROUP();
								lvgroup.CbSize = Marshal.SizeOf(lvgroup);
								lvgroup.State = state;
								lvgroup.Mask = ListViewGroupMask.State;
								// The same id goes into wParam and IGroupId. Only the State field
								// is flagged in Mask.
								lvgroup.IGroupId = idx;
								SendMessage(lvg.ListView.Handle, 0x1093 /*LVM_SETGROUPINFO*/,
									idx, ref lvgroup);
								lvg.ListView.Refresh();
							}
						)
					);
				}
				else
				{
					int idx = GetIdFromGroup(lvg);
					LVGROUP lvgroup = new LVGROUP();
					lvgroup.CbSize = Marshal.SizeOf(lvgroup);
					lvgroup.State = state;
					lvgroup.Mask = ListViewGroupMask.State;
					lvgroup.IGroupId = idx;
					SendMessage(lvg.ListView.Handle, 0x1093 /*LVM_SETGROUPINFO*/,
						idx, ref lvgroup);
					lvg.ListView.Refresh();
				}
			}
		}

		/// <summary>
		/// <type>System.Windows.Forms.ListViewGroup</type>
		/// </summary>
		private static int GetIdFromGroup(ListViewGroup b)
		{
			// A null group yields -1.
			if (b == null)
				return -1;

			if (func == null)
				func = b.GetType().GetProperty("ID", BindingFlags.Instance | BindingFlags.NonPublic);

			// If the property's value is not an int, the group's index in its ListView's Groups is
			// used instead.
			var val = func.GetValue(b, null) as int?;
			if (val.HasValue)
				return val.Value;
			else
				return b.ListView.Groups.IndexOf(b);
		}

		#region Nested type: UrlListViewSubItem

		/// <summary>
		/// ListView SubItem with Link behaviour.
		/// </summary>
		public class UrlListViewSubItem : ListViewItem.ListViewSubItem
		{
			/// <summary>
			/// Url location.
			/// </summary>
			private string _Url;

			/// <summary>
			/// Text bounds.
			/// </summary>
			private Rectangle _bounds;

			private LinkState _linkState;

			public UrlListViewSubItem() { }

			#region Properties

			internal Rectangle GetTextBounds()
			{
				return this._bounds;
			}

			private void SetTextBounds(Rectangle value)
			{
				this._bounds = value;
			}

			public bool IsEmpty
			{
				get { return (string.IsNullOrEmpty(this.Text)); }
			}

			public bool IsUrlEmpty
			{
				get { return (string.IsNullOrEmpty(Url)); }
			}

			internal LinkState GetLinkState()
			{
				return this._linkState;
			}

			internal void SetLinkState(LinkState value)
			{
				this._linkState = value;
			}

			public string Url
			{
				get { return this._Url; }

				set { this._Url = value; }
			}

			#endregion Properties

			/// <summary>
			/// Bounds calculation.
			/// </summary>
			internal void MeasureText(Graphics g, Font fnt)
			{
				SizeF sizef = g.MeasureString(this.Text, fnt);
				// The rectangle starts at the subitem's top-left corner, with the measured size
				// truncated. For example, 84.7 by 15.2 becomes 84 by 15.
				this.SetTextBounds(new Rectangle(Bounds.X, Bounds.Y, (int)sizef.Width, (int)sizef.Height));
			}
		}

		#endregion UrlListViewSubItem
	}
}
