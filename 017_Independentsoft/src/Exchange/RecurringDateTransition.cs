/*
 * Holds a transition that recurs on a given month and day with a time offset, read from an XML
 * reader and written back as an XML string. The internal constructor hands the reader to Parse,
 * which fills the inherited target fields and the three fields below. ToString always writes the
 * target part, then only the optional parts that are set, using Month.None and a day of -1 as
 * unset markers.
 */
namespace Independentsoft.Exchange
{
    public class RecurringDateTransition : Transition
    {
        private Duration timeOffset;
        /// <summary>
        /// Month.None marks an unset month, so ToString leaves the month element out.
        /// </summary>
        private Month month = Independentsoft.Exchange.Month.None;
        /// <summary>
        /// -1 marks an unset day, since 0 and positive values are written out.
        /// </summary>
        private int day = -1;

        public RecurringDateTransition()
        {
        }

        internal RecurringDateTransition(System.Xml.XmlTextReader e)
        {
            Parse(e);
        }

        /// <summary>
        /// Walks the reader node by node, filling any recognised child element and skipping all
        /// others, until the matching end tag or an empty element with that name.
        /// </summary>
        private void Parse(System.Xml.XmlTextReader e)
        {
            while (true)
            {
                if (e.IsStartElement() && e.LocalName == ch.hgy(19823) && e.NamespaceURI == ch.hgy(27390))
                {
                    string kindText = e.GetAttribute(ch.hgy(27252));

                    // A missing or empty attribute keeps the inherited target value.
                    if (kindText != null && kindText.Length > 0)
                    {
                        target = global::EnumStrings.GetTransitionTarget(kindText);
                    }

                    targetDescription = e.ReadString();
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(84998) && e.NamespaceURI == ch.hgy(27390))
                {
                    // An empty element leaves timeOffset null, so ToString omits it.
                    string offsetText = e.ReadString();

                    if (offsetText != null && offsetText.Length > 0)
                    {
                        timeOffset = Duration.Parse(offsetText);
                    }
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(27434) && e.NamespaceURI == ch.hgy(27390))
                {
                    string monthText = e.ReadString();

                    if (monthText != null && monthText.Length > 0)
                    {
                        month = EnumUtil.ToMonth(monthText);
                    }
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(14599) && e.NamespaceURI == ch.hgy(27390))
                {
                    string dayText = e.ReadString();

                    if (dayText != null && dayText.Length > 0)
                    {
                        // Non-numeric text makes int.Parse throw; text such as "15" sets day to
                        // 15.
                        day = int.Parse(dayText, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }

                // This check runs after any branch, so the loop stops on the closing element and
                // leaves the reader positioned there.
                if (e.LocalName == ch.hgy(85001) && e.NamespaceURI == ch.hgy(27390))
                {
                    if (e.NodeType == System.Xml.XmlNodeType.EndElement || (e.IsEmptyElement))
                    {
                        return;
                    }
                }

                // Advances to the next node; a branch that matched relies on this to move past the
                // node it stopped on.
                e.Read();
            }
        }

        public override string ToString()
        {
            string result = ch.hgy(85473);

            result += ch.hgy(27243) + global::EnumStrings.GetTransitionTarget(target) + ch.hgy(27224);

            if (targetDescription != null)
            {
                result += Util.EscapeXml(targetDescription);
            }

            result += ch.hgy(27227);

            if (timeOffset != null)
            {
                result += ch.hgy(85445) + timeOffset.ToString() + ch.hgy(85428);
            }

            if (month != Independentsoft.Exchange.Month.None)
            {
                result += ch.hgy(27886) + EnumConverter.FormatMonth(month) + ch.hgy(27856);
            }

            // A day of 0 is still written; only negative values are skipped.
            if (day > -1)
            {
                result += ch.hgy(85412) + day.ToString(System.Globalization.CultureInfo.InvariantCulture) + ch.hgy(85420);
            }

            result += ch.hgy(85397);

            return result;
        }

        public Duration TimeOffset
        {
            get
            {
                return timeOffset;
            }
            set
            {
                timeOffset = value;
            }
        }

        public Month Month
        {
            get
            {
                return month;
            }
            set
            {
                month = value;
            }
        }

        public int Day
        {
            get
            {
                return day;
            }
            set
            {
                day = value;
            }
        }
    }
}
