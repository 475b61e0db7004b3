namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the TooBigGroupAttendeeConflict complex type.
    /// </summary> 
    public class TooBigGroupAttendeeConflict : AttendeeConflict
    {
        /// <summary>
        /// Represents the TooBigGroupAttendeeConflict complex type.
        /// </summary>
        public TooBigGroupAttendeeConflict()
        {
        }
    }
}
