/*
 * Defines named constants for event properties, each a PropertyName built from a local name and
 * the namespace string "EVENT:". A static constructor fills all ten fields on first use of the
 * type. The class has no instance members and no base type.
 */
namespace Independentsoft.Webdav.Exchange.Properties
{
    public class ExchangeEventsProperty
    {
        public static readonly PropertyName Criteria;
        public static readonly PropertyName Enabled;
        public static readonly PropertyName EventMethod;
        public static readonly PropertyName MatchScope;
        public static readonly PropertyName Priority;
        public static readonly PropertyName ScriptUrl;
        public static readonly PropertyName SinkClass;
        public static readonly PropertyName TimerExpiryTime;
        public static readonly PropertyName TimerInterval;
        public static readonly PropertyName TimerStartTime;
        static ExchangeEventsProperty()
        {
            // The namespace here is the short literal "EVENT:", unlike the urn-style strings in
            // the sibling classes. The assignments run in a different order from the declarations,
            // which does not matter because no assignment reads another field.
            Criteria = new PropertyName("Criteria", "EVENT:");
            MatchScope = new PropertyName("MatchScope", "EVENT:");
            ScriptUrl = new PropertyName("ScriptUrl", "EVENT:");
            Priority = new PropertyName("Priority", "EVENT:");
            TimerInterval = new PropertyName("TimerInterval", "EVENT:");
            TimerStartTime = new PropertyName("TimerStartTime", "EVENT:");
            Enabled = new PropertyName("Enabled", "EVENT:");
            TimerExpiryTime = new PropertyName("TimerExpiryTime", "EVENT:");
            EventMethod = new PropertyName("EventMethod", "EVENT:");
            SinkClass = new PropertyName("SinkClass", "EVENT:");
        }
    }
}
