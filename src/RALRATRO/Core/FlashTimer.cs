/*
 * A one-second timer that keeps a window's topmost flag in step with another window, through three
 * delegates. The delegates are: the wanted topmost setting, the current topmost state, and a
 * topmost setter. While topmost is wanted, the window turns topmost only when no window of
 * TextResources.PlayerWindowClass exists. When such a window appears, topmost is dropped and that
 * window is brought to the foreground.
 */
using System;
using System.Windows.Forms;

namespace RALRATRO.Core
{
	public class FlashTimer
	{
		private Timer _timer;
		private GetBooleanDelegate getTopMostValue;
		private GetBooleanDelegate getTopMost;
		private SetBoolDelegate setTopMost;

		public FlashTimer(Timer timer, GetBooleanDelegate getTopMostValue, GetBooleanDelegate getTopMost, SetBoolDelegate setTopMost)
		{
			this._timer = timer;
			this.getTopMostValue = getTopMostValue;
			this.getTopMost = getTopMost;
			this.setTopMost = setTopMost;

			this._timer.Interval = 1000;
			this._timer.Tick += Timer_Tick;
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			try
			{
				// Stopping the timer during the task restarts the 1000 ms interval afterwards. The
				// finally block keeps the timer running even if the task throws.
				this._timer.Enabled = false;
				Timer_Task();
			}
			finally
			{
				this._timer.Enabled = true;
			}
		}

		private void Timer_Task()
		{
			bool topMost = this.getTopMostValue();
			bool isTopMost = this.getTopMost();
			if (topMost)
			{
				IntPtr wmp = NativeMethods.FindWindow(TextResources.PlayerWindowClass, null);
				bool found = wmp != IntPtr.Zero;

				// If the window is not topmost, it becomes topmost exactly when no window of that
				// class is found. If it is topmost and one is found, it yields to that window.
				if (!isTopMost)
				{
					this.setTopMost(!found);
				}
				else if (found)
				{
					this.setTopMost(false);
					NativeMethods.SetForegroundWindow(wmp);
				}
			}
		}
	}
}
