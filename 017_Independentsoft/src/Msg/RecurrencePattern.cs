using System;

namespace Independentsoft.Msg
{
    /// <summary>
    /// The recurrence of an appointment or task, read from its stored recurrence blob: frequency,
    /// pattern type, calendar, period, how it ends, and its first and last dates.
    /// </summary>
    public class RecurrencePattern
    {
        private RecurrencePatternFrequency frequency;
        private RecurrencePatternType type;
        private CalendarType calendarType;
        private uint period;
        private RecurrenceEndType endType = RecurrenceEndType.NeverEnd;
        private uint occurrenceCount;
        private DateTime startDate = DateTime.MinValue;
        private DateTime endDate = DateTime.MinValue;

        public RecurrencePattern()
        {
        }

        /// <summary>
        /// Reads the fixed fields in order. The pattern-specific part is 0, 4 or 8 bytes long
        /// depending on the pattern type; the deleted and modified instance dates are skipped. A
        /// blob that ends early leaves the remaining fields unset.
        /// </summary>
        internal RecurrencePattern(byte[] buffer)
        {
            if (buffer == null || buffer.Length < 22)
            {
                return;
            }

            frequency = RecurrencePatternFrequencyHelper.GetRecurrencePatternFrequency(BitConverter.ToInt16(buffer, 4));
            type = RecurrencePatternTypeHelper.GetRecurrencePatternType(BitConverter.ToInt16(buffer, 6));
            calendarType = CalendarTypeHelper.GetCalendarType(BitConverter.ToInt16(buffer, 8));
            period = BitConverter.ToUInt32(buffer, 14);

            int position = 22;
            short patternType = BitConverter.ToInt16(buffer, 6);

            if (patternType == 3 || patternType == 0x000B)
            {
                position += 8;
            }
            else if (patternType != 0)
            {
                position += 4;
            }

            if (position + 16 > buffer.Length)
            {
                return;
            }

            endType = RecurrenceEndTypeHelper.GetRecurrenceEndType(BitConverter.ToInt32(buffer, position));
            occurrenceCount = BitConverter.ToUInt32(buffer, position + 4);
            position += 12;

            for (int list = 0; list < 2; list++)
            {
                if (position + 4 > buffer.Length)
                {
                    return;
                }

                uint count = BitConverter.ToUInt32(buffer, position);
                position += 4 + (int)Math.Min(count, (uint)buffer.Length) * 4;
            }

            if (position + 8 <= buffer.Length)
            {
                startDate = MessageUtil.MinutesSince1601(BitConverter.ToInt32(buffer, position));
                endDate = MessageUtil.MinutesSince1601(BitConverter.ToInt32(buffer, position + 4));
            }
        }

        public RecurrencePatternFrequency Frequency
        {
            get { return frequency; }
        }

        public RecurrencePatternType Type
        {
            get { return type; }
        }

        public CalendarType CalendarType
        {
            get { return calendarType; }
        }

        public uint Period
        {
            get { return period; }
        }

        public RecurrenceEndType EndType
        {
            get { return endType; }
        }

        public uint OccurrenceCount
        {
            get { return occurrenceCount; }
        }

        public DateTime StartDate
        {
            get { return startDate; }
        }

        public DateTime EndDate
        {
            get { return endDate; }
        }
    }
}
