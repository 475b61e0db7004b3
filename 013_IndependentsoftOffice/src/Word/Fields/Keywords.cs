/*
 * Represents a KEYWORDS field instruction as an optional value plus a text-case switch. The
 * internal constructor splits raw instruction text into the value and the Caps, FirstCap, Lower
 * and Upper flags, and removes the quoting. ToString rebuilds the instruction by applying the
 * reverse escaping, and Clone copies every parsed setting.
 */
using System;

namespace Independentsoft.Office.Word.Fields
{
    public class Keywords : Field
    {
        const string name = "KEYWORDS";

        string value;
        bool isCaps;
        bool isFirstCap;
        bool isLower;
        bool isUpper;

        public Keywords()
        { 
        }

        /// <summary>
        /// Expects text such as KEYWORDS "a b" \*Upper. If there is no space after the field word,
        /// the value stays null. If there is no backslash, everything after the first space is the
        /// value.
        /// </summary>
        internal Keywords(string inputString)
        {
            string input = inputString;

            if (input != null && input.Length > 0)
            {
                input = input.Trim();
                // Each doubled backslash is masked by two spaces of the same length, so the index
                // still points into the unmasked input. For KEYWORDS x\\y \*Caps the pair is
                // hidden and the index lands on the backslash before *Caps.
                int index = input.Replace("\\\\", "  ").IndexOf("\\");

                if (index > -1)
                {
                    int valueIndex = input.IndexOf(" ");

                    if (valueIndex > -1)
                    {
                        // The value runs from the first space up to the first backslash that is
                        // not part of a doubled backslash pair.
                        value = input.Substring(valueIndex, index - valueIndex);
                    }

                    // Splitting from the switch start gives an empty first entry, then one entry
                    // per switch. Entries matching none of the four case names are ignored.
                    string[] switches = input.Substring(index).Split('\\');

                    for (int j = 0; j < switches.Length; j++)
                    {
                        string temp = switches[j];
                        temp = temp.Trim();

                        if (temp.Length > 0 && temp != "\\")
                        {
                            if (temp == "*Caps")
                            {
                                isCaps = true;
                            }
                            else if (temp == "*FirstCap")
                            {
                                isFirstCap = true;
                            }
                            else if (temp == "*Lower")
                            {
                                isLower = true;
                            }
                            else if (temp == "*Upper")
                            {
                                isUpper = true;
                            }
                        }
                    }
                }
                else
                {
                    int valueIndex = input.IndexOf(" ");

                    if (valueIndex > -1)
                    {
                        value = input.Substring(valueIndex);
                    }
                }

                // Unquotes the value. Surrounding whitespace and double quotes are stripped, a
                // doubled single quote becomes one, and a doubled backslash becomes a double
                // quote, so the x\\y above ends up as x"y.
                if (value != null && value.Length > 0)
                {
                    value = value.Trim();
                    value = value.Trim('"');
                    value = value.Replace("''", "'");
                    value = value.Replace("\\\\", "\"");
                }
            }
        }

        /// <summary>
        /// Creates a new cloned copy of the object.
        /// </summary>
        public Keywords Clone()
        {
            Keywords copy = new Keywords();

            copy.isCaps = isCaps;
            copy.isFirstCap = isFirstCap;
            copy.isLower = isLower;
            copy.isUpper = isUpper;
            copy.value = value;

            return copy;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            string temp = "KEYWORDS";

            // Reverses the constructor's unescaping and adds quotes only when the escaped value
            // contains a space. So x"y is written as x\\y, and a b is written as "a b".
            if (value != null)
            {
                string tempValue = value;
                tempValue = tempValue.Replace("'", "''");
                tempValue = tempValue.Replace("\"", "\\\\");

                if (tempValue.IndexOf(" ") > -1)
                {
                    tempValue = "\"" + tempValue + "\"";
                }

                temp = temp + " " + tempValue;
            }

            // Writes only one case switch, chosen in the order Caps, FirstCap, Lower, Upper, even
            // when several flags are set.
            if (isCaps)
            {
                temp = temp + " \\*Caps";
            }
            else if (isFirstCap)
            {
                temp = temp + " \\*FirstCap";
            }
            else if (isLower)
            {
                temp = temp + " \\*Lower";
            }
            else if (isUpper)
            {
                temp = temp + " \\*Upper";
            }

            return temp;
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public bool IsCaps
        {
            get { return isCaps; }
            set { isCaps = value; }
        }

        public bool IsFirstCap
        {
            get { return isFirstCap; }
            set { isFirstCap = value; }
        }

        public bool IsLower
        {
            get { return isLower; }
            set { isLower = value; }
        }

        public bool IsUpper
        {
            get { return isUpper; }
            set { isUpper = value; }
        }
    }
}
