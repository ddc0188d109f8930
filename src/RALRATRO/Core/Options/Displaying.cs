/*
 * Where the app shows itself: on the taskbar or in the notification area.
 */
namespace RALRATRO.Core.Options
{
	public enum Displaying
	{
		Taskbar,
		NotificationArea
	}
}
