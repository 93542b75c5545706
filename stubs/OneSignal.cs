// Stand-in for OneSignal, a push service that can't be had here: the init chain is kept and no
// notification arrives.
public class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public static Builder StartInit(string appId) { return new Builder(); }

    public class Builder
    {
        NotificationOpened opened;

        public Builder HandleNotificationOpened(NotificationOpened handler)
        {
            opened = handler;
            return this;
        }

        public void EndInit()
        {
        }
    }
}

public class OSNotificationOpenedResult
{
}
