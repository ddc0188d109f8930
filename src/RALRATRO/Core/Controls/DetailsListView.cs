/*
 * Shows name and value pairs in two columns and paints every cell itself: names in gray, plain
 * values in the window text color, and the values of rows added with an address through a
 * UrlListViewSubItem, underlined while the pointer hovers over them. The second column stretches
 * with the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RALRATRO.Core.Controls
{
	/// <summary>
	/// A two-column list of name and value rows, drawn by itself; a row with an address shows its
	/// value as a link that opens the address when clicked.
	/// </summary>
	public class DetailsListView : VistaListView
	{
		/// <summary>
		/// Both column headers are empty strings. The 240 width of the value column only lasts
		/// until the first resize.
		/// </summary>
		public DetailsListView()
		{
			FullRowSelect = true;
			Columns.Add(string.Empty, 120);
			Columns.Add(string.Empty, 240);
		}

		public void ClearRows()
		{
			Items.Clear();
		}

		public void AddRow(string name, string value)
		{
			ListViewItem item = new ListViewItem(name);
			item.SubItems.Add(value);
			Items.Add(item);
		}

		public void AddRow(string name, string value, string url)
		{
			ListViewItem item = new ListViewItem(name);
			UrlListViewSubItem link = new UrlListViewSubItem();
			link.Text = value;
			link.Url = url;
			item.SubItems.Add(link);
			Items.Add(item);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Keeps the value column filling the rest of the client width, never narrower than 40;
			// with a 400 wide client and a 120 name column it becomes 280. The count check keeps
			// the indexer from running when the two columns are not there.
			if (Columns.Count == 2)
				Columns[1].Width = Math.Max(40, ClientSize.Width - Columns[0].Width);
		}

		protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		/// <summary>
		/// Left empty because OnDrawSubItem paints every cell, the name column included.
		/// </summary>
		protected override void OnDrawItem(DrawListViewItemEventArgs e)
		{
		}

		protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
		{
			// Each cell is first filled with the window color, so selected rows are painted like
			// the others.
			e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
			UrlListViewSubItem link = e.SubItem as UrlListViewSubItem;
			if (link == null)
			{
				Color color = e.ColumnIndex == 0 ? SystemColors.GrayText : SystemColors.WindowText;
				TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
				return;
			}
			link.MeasureText(e.Graphics, Font);
			// Hovering underlines the link. A link with an empty address is drawn in the normal
			// text color, any other in blue. The font and brush are made for each cell and
			// disposed at once.
			FontStyle style = (link.GetLinkState() & LinkState.Hover) == LinkState.Hover ? FontStyle.Underline : FontStyle.Regular;
			using (Font font = new Font(Font, style))
			using (Brush brush = new SolidBrush(link.IsUrlEmpty ? SystemColors.WindowText : Color.Blue))
				e.Graphics.DrawString(link.Text, font, brush, e.Bounds.Location);
		}
	}
}
