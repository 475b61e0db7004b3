/*
 * Holds number column settings and converts them between parsed JSON and outgoing JSON text. The
 * two enum fields travel as strings through EnumUtil's Parse and Format pairs. Maximum and Minimum
 * start at double.MinValue, which ToCreateJson treats as not set. Create and update build the body
 * the same way: one Util fragment per chosen field, trailing commas trimmed, and a closing brace.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// Provides extensible metadata for defining number column settings for a columnDefinition resource.
    /// </summary>
    public class NumberColumn : Column
    {
        /// <summary>Specifies how the value should be displayed in UI. See numberColumn decimalPlaces property values for list.</summary>
        public NumberDecimalPlaces DecimalPlaces = NumberDecimalPlaces.Automatic;
        /// <summary>Indicates how the number should be displayed in the UI.</summary>
        public NumberDisplayAs DisplayAs = NumberDisplayAs.Number;
        /// <summary>The maximum permitted value.</summary>
        public double Maximum = double.MinValue;
        /// <summary>The minimum permitted value.</summary>
        public double Minimum = double.MinValue;

        public NumberColumn()
        {

        }

        /// <summary>
        /// Enum keys are parsed only when they yield a string, so a missing decimalPlaces or
        /// displayAs leaves the defaults Automatic and Number in place. Maximum and minimum are
        /// assigned from the getter without any check.
        /// </summary>
        internal NumberColumn(JsonObject json)
        {
            string decimalPlacesValue = json.GetStringValue("decimalPlaces");
            if (decimalPlacesValue != null)
            {
                DecimalPlaces = EnumUtil.ParseNumberDecimalPlaces(decimalPlacesValue);
            }

            string displayAsValue = json.GetStringValue("displayAs");
            if (displayAsValue != null)
            {
                DisplayAs = EnumUtil.ParseNumberDisplayAs(displayAsValue);
            }

            Maximum = json.GetDoubleValue("maximum");
            Minimum = json.GetDoubleValue("minimum");
        }

        /// <summary>
        /// Both enum fields are always written, even at their defaults. A bound is written only
        /// when it is greater than double.MinValue, so a fresh column with no bounds set yields
        /// just decimalPlaces and displayAs.
        /// </summary>
        public override string ToCreateJson()
        {
            string json = "";

            {
                {
                   

                    json += Util.ToJson("decimalPlaces", EnumUtil.FormatNumberDecimalPlaces(DecimalPlaces));
                    json += Util.ToJson("displayAs", EnumUtil.FormatNumberDisplayAs(DisplayAs));

                    if (Maximum > double.MinValue)
                    {
                        json += Util.ToJson("maximum", Maximum);
                    }
                    if (Minimum > double.MinValue)
                    {
                        json += Util.ToJson("minimum", Minimum);
                    }

              
                    json = json.TrimEnd(',');
                }
            }

            json += "}";
            return json;
        }

        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Unlike create, an empty list writes all four fields without checking their values, so
        /// both bounds go out even while still double.MinValue. A non-empty list writes only the
        /// named fields; for example, ["maximum"] gives a single maximum fragment.
        /// </summary>
        public override string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string json = "";

            {
                {

                  

                    if (propertyNames.Contains("decimalPlaces") || propertyNames.Count == 0)
                    {
                        json += Util.ToUpdateJson("decimalPlaces", EnumUtil.FormatNumberDecimalPlaces(DecimalPlaces));
                    }

                    if (propertyNames.Contains("displayAs") || propertyNames.Count == 0)
                    {
                        json += Util.ToUpdateJson("displayAs", EnumUtil.FormatNumberDisplayAs(DisplayAs));
                    }

                    if (propertyNames.Contains("maximum") || propertyNames.Count == 0)
                    {
                        json += Util.ToUpdateJson("maximum", Maximum);
                    }

                    if (propertyNames.Contains("minimum") || propertyNames.Count == 0)
                    {
                        json += Util.ToUpdateJson("minimum", Minimum);
                    }

                  
                    // If the list names none of the four keys, nothing is appended and the body is
                    // only the closing brace.
                    json = json.TrimEnd(',');
                }
            }

            json += "}";
            return json;
        }
    }
}
