namespace Independentsoft.Exchange
{
    /// <summary>
    /// Describes an attendee conflict.
    /// </summary>
    public abstract class AttendeeConflict
    {
        /// <summary>
        /// The constructor is protected, so only derived conflict types can be created.
        /// </summary>
        protected AttendeeConflict()
        {
        }  
    }
}
