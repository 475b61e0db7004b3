namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the UnknownAttendeeConflict complex type.
    /// </summary> 
    public class UnknownAttendeeConflict : AttendeeConflict
    {
        /// <summary>
        /// Represents the UnknownAttendeeConflict complex type.
        /// </summary>
        public UnknownAttendeeConflict()
        {
        }
    }
}
