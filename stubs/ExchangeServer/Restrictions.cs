// Stand-in for an Exchange server's web services (part of stubs/ExchangeServer): how FindItem applies a
// calendar view (the items that overlap its window) and a restriction of the forms the client writes:
// IsEqualTo, IsNotEqualTo, IsGreaterThan(OrEqualTo), IsLessThan(OrEqualTo) of a field against a constant or
// another field, and And, Or, Not of those. Any other form is refused with a fault. The client names a field
// path UnindexedFieldURI (the schema: FieldURI); both are read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace ExchangeServer
{
    internal static partial class Program
    {
        private static bool Overlaps(StoredItem item, XmlElement view)
        {
            string start = Text(item.Element, "Start"), end = Text(item.Element, "End");
            return start != null && end != null && Time(start) < Time(view.GetAttribute("EndTime")) && Time(end) > Time(view.GetAttribute("StartTime"));
        }

        private static bool Matches(StoredItem item, XmlElement restriction)
        {
            List<XmlElement> parts = new List<XmlElement>(Elements(restriction));

            switch (restriction == null ? "" : restriction.LocalName)
            {
                case "And": return parts.TrueForAll(part => Matches(item, part));
                case "Or": return parts.Exists(part => Matches(item, part));
                case "Not": return !Matches(item, parts[0]);
                case "IsEqualTo": case "IsNotEqualTo": case "IsGreaterThan": case "IsGreaterThanOrEqualTo": case "IsLessThan": case "IsLessThanOrEqualTo":
                    XmlElement right = FirstElement(parts[1]);
                    string left = Field(item, parts[0]), value = right.LocalName == "Constant" ? right.GetAttribute("Value") : Field(item, right);

                    // An item without the field meets only IsNotEqualTo.
                    if (left == null || value == null)
                    {
                        return restriction.LocalName == "IsNotEqualTo";
                    }

                    int order = Compare(left, value);
                    switch (restriction.LocalName)
                    {
                        case "IsEqualTo": return order == 0;
                        case "IsNotEqualTo": return order != 0;
                        case "IsGreaterThan": return order > 0;
                        case "IsGreaterThanOrEqualTo": return order >= 0;
                        case "IsLessThan": return order < 0;
                        default: return order <= 0;
                    }
                default: throw new InvalidOperationException("Restriction not supported by the stand-in: " + (restriction == null ? "(empty)" : restriction.LocalName));
            }
        }

        // A field path such as "item:Subject" or "calendar:Start" names the stored element after its colon.
        private static string Field(StoredItem item, XmlElement path)
        {
            if (path.LocalName != "FieldURI" && path.LocalName != "UnindexedFieldURI")
            {
                throw new InvalidOperationException("Restriction field not supported by the stand-in: " + path.LocalName);
            }

            string name = path.GetAttribute("FieldURI").Substring(path.GetAttribute("FieldURI").IndexOf(':') + 1);
            return name == "DateTimeCreated" ? item.Created.ToString("yyyy-MM-ddTHH:mm:ssZ") : name == "HasAttachments" ? HasAttachments(item) : Text(item.Element, name);
        }

        // Numbers compare as numbers, times as times (UTC where no zone is written), the rest as text without case.
        private static int Compare(string left, string right)
        {
            double x, y;
            DateTime s, t;

            if (double.TryParse(left, NumberStyles.Float, CultureInfo.InvariantCulture, out x) && double.TryParse(right, NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                return x.CompareTo(y);
            }

            if (DateTime.TryParse(left, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out s) && DateTime.TryParse(right, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out t))
            {
                return s.CompareTo(t);
            }

            return string.Compare(left, right, StringComparison.OrdinalIgnoreCase);
        }

        private static DateTime Time(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        private static string HasAttachments(StoredItem item)
        {
            return item.Element.SelectSingleNode("Attachments/*") != null ? "true" : "false";
        }
    }
}
