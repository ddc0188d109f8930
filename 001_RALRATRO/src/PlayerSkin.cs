using System;
using System.ComponentModel;
using System.Drawing;
using RALRATRO.Core.Localize;

#region SizeLimits

internal static class SizeLimits
{
	#region Fields

	private static readonly Size MAX_CONTROL_SIZE = new Size(int.MaxValue, int.MaxValue);

	#endregion
}

#endregion

#region TextResources

internal static class TextResources
{
	#region Constants

	public static readonly string FirstText = StringResources.GetString(-853255431);
	public static readonly string SecondText = StringResources.GetString(-853255458);
	public static readonly string BitrateFormat = StringResources.GetString(-853255470);
	public static readonly string FourthText = StringResources.GetString(-853255492);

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

	/// <summary>
	/// The first read swaps the stored text for its localized form, so later reads return that
	/// cached result.
	/// </summary>
	public override string Description
	{
		get
		{
			if (!this.localized)
			{
				// The flag is set before the lookup, so the lookup runs once even if it returns
				// the same text.
				this.localized = true;
				DescriptionValue = Localizer.Instance.GetString(base.Description);
			}

			return base.Description;
		}
	}

	#endregion
}

#endregion
