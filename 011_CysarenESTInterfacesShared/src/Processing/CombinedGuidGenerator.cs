/*
 * Builds GUIDs that are random in their first ten bytes and carry the UTC day and time of creation
 * in their last six, through one lazily created shared instance.
 */
using System;
using System.Timers;

namespace Cysaren.EST.Interfaces.Shared.Processing
{
    public class CombinedGuidGenerator : IGuidGenerator
    {
        public static CombinedGuidGenerator Instance
        {
            get { return cLazyInstance.Value; }
        }

        public static Guid GenerateCombinedDateTimeGuid()
        {
            return Instance.Generate();
        }

        #region IGuidGenerator Members

        public Guid Generate()
        {
            DateTime now = DateTime.UtcNow;
            byte[] guidArray = Guid.NewGuid().ToByteArray();

            // For example, at 12:00:00 UTC the time count is 43,200,000 / 3.333333, truncated to
            // 12,960,001. After reversal, the two lowest bytes of the day count since
            // cBaseDateTicks land in GUID bytes 10-11 and the four lowest bytes of the time count
            // land in bytes 12-15, so only 65,536 distinct days fit.
            var span = new TimeSpan(now.Ticks - cBaseDateTicks);
            TimeSpan timeOfDay = now.TimeOfDay;

            byte[] bytes1 = BitConverter.GetBytes(span.Days);
            byte[] bytes2 = BitConverter.GetBytes((long) (timeOfDay.TotalMilliseconds/3.333333));

            Array.Reverse(bytes1);
            Array.Reverse(bytes2);

            Array.Copy(bytes1, bytes1.Length - 2, guidArray, guidArray.Length - 6, 2);
            Array.Copy(bytes2, bytes2.Length - 4, guidArray, guidArray.Length - 4, 4);

            return new Guid(guidArray);
        }

        #endregion

        #region Fields and singleton

        private static readonly long cBaseDateTicks = new DateTime(1900, 1, 1).Ticks;
        private static readonly Lazy<CombinedGuidGenerator> cLazyInstance = new Lazy<CombinedGuidGenerator>();

        #endregion
    }
}
