using System;

namespace RALRATRO.Core
{
	/// <summary>
	/// Handled starts false, and input handlers set it to report the value was dealt with.
	/// </summary>
	public class ValueInputEventArgs : EventArgs
	{
		public bool Handled
		{
			get
			{
				return this.handled;
			}
			set
			{
				this.handled = value;
			}
		}

		private bool handled = false;

		/// <summary>The name typed in the station dialog.</summary>
		public string ValueName { get; set; }

		/// <summary>The description typed in the station dialog.</summary>
		public string Description { get; set; }

		/// <summary>The web site typed in the station dialog.</summary>
		public string WebSite { get; set; }
	}
}
