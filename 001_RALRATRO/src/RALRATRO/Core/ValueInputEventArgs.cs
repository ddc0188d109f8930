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
	}
}
