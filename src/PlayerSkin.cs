/*
 * Holds small UI helpers: painting of owner-drawn tree nodes, text resources read once when the
 * type is initialized, and a description attribute that translates its text on first read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using RALRATRO.Core.Localize;

#region SizeLimits

internal static class SizeLimits
{
	#region Fields

	/// <summary>
	/// An unbounded measuring size, so MeasureText returns the text's natural width rather than a
	/// width clipped to a box.
	/// </summary>
	private static readonly Size MAX_CONTROL_SIZE = new Size(int.MaxValue, int.MaxValue);

	#endregion

	/// <summary>
	/// Draws a tree node's text for an owner-drawn tree; the playing item is drawn in bold.
	/// </summary>
	internal static void DrawNode(System.Windows.Forms.DrawTreeNodeEventArgs e, bool highlight)
	{
		System.Windows.Forms.TreeView tree = e.Node.TreeView;
		// A node without its own font uses the tree's font; that font belongs to the node or the
		// tree and is not disposed here.
		Font font = e.Node.NodeFont ?? tree.Font;
		if (highlight)
			font = new Font(font, FontStyle.Bold);
		bool selected = (e.State & System.Windows.Forms.TreeNodeStates.Selected) != 0;
		System.Windows.Forms.TextFormatFlags flags = System.Windows.Forms.TextFormatFlags.VerticalCenter | System.Windows.Forms.TextFormatFlags.NoPrefix;
		Size size = System.Windows.Forms.TextRenderer.MeasureText(e.Node.Text, font, MAX_CONTROL_SIZE, flags);
		// The painted area is only as wide as the text, starts at the node's left edge and takes
		// the row's full height.
		Rectangle bounds = new Rectangle(e.Bounds.X, e.Bounds.Y, size.Width, e.Bounds.Height);
		using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : tree.BackColor))
			e.Graphics.FillRectangle(back, bounds);
		System.Windows.Forms.TextRenderer.DrawText(e.Graphics, e.Node.Text, font, bounds, selected ? SystemColors.HighlightText : tree.ForeColor, flags);
		// Only the bold copy made above is disposed.
		if (highlight)
			font.Dispose();
	}
}

#endregion

#region TextResources

internal static class TextResources
{
	#region Constants

	public static readonly string PlayerWindowClass = StringResources.GetString(-853255431);
	public static readonly string BitrateUnit = StringResources.GetString(-853255458);
	public static readonly string BitrateFormat = StringResources.GetString(-853255470);
	public static readonly string CountFormat = StringResources.GetString(-853255492);

	#endregion
}

#endregion

#region LocalizedDescriptionAttribute : Attribute

[AttributeUsage(AttributeTargets.All)]
internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
{
	#region Fields

	private bool localized;

	#endregion

	#region Constructor

	public LocalizedDescriptionAttribute(string description)
		: base(description)
	{
	}

	#endregion

	#region Properties

	public override string Description
	{
		get
		{
			// Localizes at most once: the flag is set before the lookup, and the result replaces
			// DescriptionValue, which base.Description returns on later reads.
			if (!this.localized)
			{
				this.localized = true;
				DescriptionValue = Localizer.Instance.GetString(base.Description);
			}

			return base.Description;
		}
	}

	#endregion
}

#endregion
