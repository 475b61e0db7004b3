namespace Independentsoft.Webdav.Exchange
{
    /// <summary>
    /// Added for the WebDAV client: a notification subscription as the SUBSCRIBE, POLL and
    /// UNSUBSCRIBE replies describe it.
    /// </summary>
    public class Subscription
    {
        private string address;
        private string status;
        private int id;
        private string group;
        private int lifeTime;
        private NotificationType notificationType;
        private Depth depth;
        private int notificationDelay;
        private string callback;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Group
        {
            get { return group; }
            set { group = value; }
        }

        public int LifeTime
        {
            get { return lifeTime; }
            set { lifeTime = value; }
        }

        public NotificationType NotificationType
        {
            get { return notificationType; }
            set { notificationType = value; }
        }

        public Depth Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        public int NotificationDelay
        {
            get { return notificationDelay; }
            set { notificationDelay = value; }
        }

        public string Callback
        {
            get { return callback; }
            set { callback = value; }
        }
    }
}
