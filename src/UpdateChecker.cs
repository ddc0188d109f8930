/*
 * Periodically posts a small usage report over HTTP. A System.Timers.Timer starts at 600000 ms,
 * ten minutes. Once at start and before each report, the interval is taken from the update
 * preferences if it is at least 1000 ms, and an interval of -1 suppresses sending. When the module
 * supplies an ISynchronizeInvoke, Elapsed runs on that object's thread.
 */
using RALRATRO.Core;

internal sealed class UpdateChecker : System.IDisposable
{
    private Module module;

    private System.Timers.Timer timer;

    public UpdateChecker(Module owner)
    {
        module = owner;
        Initialize();
    }

    private void Initialize()
    {
        timer = new System.Timers.Timer(600000.0);
        timer.SynchronizingObject = module.GetSynchronizingObject() as System.ComponentModel.ISynchronizeInvoke;
        UpdateInterval();
        timer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerElapsed);
        timer.Start();
    }

    private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        UpdateInterval();
        // The preference is re-read on every tick, so -1 stops reports without stopping the timer.
        // Values such as 500 keep the previous interval but still send.
        if (module.Preferences.OptionsUpdate.Interval == -1)
        {
            return;
        }

        SendStats();
    }

    private void UpdateInterval()
    {
        if (module.Preferences.OptionsUpdate.Interval < 1000)
        {
            return;
        }

        int current = (int)timer.Interval;
        if (current != module.Preferences.OptionsUpdate.Interval)
        {
            timer.Interval = (double)module.Preferences.OptionsUpdate.Interval;
        }
    }

    private void SendStats()
    {
        string url;
        // A configured stats URL is used only if it ends with the expected suffix, compared
        // ignoring case; otherwise the built-in address is used.
        if (module.Preferences.OptionsUpdate.UrlStats != null && module.Preferences.OptionsUpdate.UrlStats.EndsWith(StringResources.GetString(-853254441), System.StringComparison.OrdinalIgnoreCase))
        {
            url = module.Preferences.OptionsUpdate.UrlStats;
        }
        else
        {
            url = StringResources.GetString(-853254456);
        }

        string response;
        string data = StringResources.GetString(-853254496) + module.GetShortName() + StringResources.GetString(-853254501) + Info.Version.ToString();
        // The current id is appended only when it is not Guid.Empty, and the server's response is
        // ignored.
        if (module.GetCurrentId() != System.Guid.Empty)
        {
            data = data + StringResources.GetString(-853254515) + module.GetCurrentId().ToString();
        }

        WebHelper.TryPostText(url, data, module.GetUserAgent(), out response);
    }

    public void Dispose()
    {
        if (timer != null)
        {
            timer.Elapsed -= new System.Timers.ElapsedEventHandler(OnTimerElapsed);
            timer.Dispose();
            timer = null;
        }
    }
}
