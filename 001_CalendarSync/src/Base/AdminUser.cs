namespace CalendarSync.Base
{
    /// <summary>
    /// The Exchange admin account that the Exchange provider falls back to for resources known by their domain
    /// login. IsUsed tells whether the current service logs in with it.
    /// </summary>
    public class AdminUser
    {
        public bool IsUsed { get; set; }
        public string URL { get; set; }
        public int Version { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
