/*
 * Represents a MERGEFIELD field instruction, reduced to the merge field's name. The internal
 * constructor extracts and unquotes the name from raw instruction text. ToString writes the name
 * back escaped and quoted, and Clone copies only the name.
 */
using System;

namespace Independentsoft.Office.Word.Fields
{
	public class MergeField : Field
	{
		const string name = "MERGEFIELD";
		private string fieldName;

		public MergeField()
		{
		}

        internal MergeField(string inputString)
        {
            string input = inputString;

            if (input != null && input.Length > 0)
            {
                input = input.Trim();
                // Doubled backslashes are masked with two spaces of equal length, so the first
                // remaining backslash marks the switch start at its true position in the input.
                // Any switches from that point on are discarded.
                int index = input.Replace("\\\\", "  ").IndexOf("\\");

                if (index > -1)
                {
                    int valueIndex = input.IndexOf(" ");

                    if (valueIndex > -1)
                    {
                        fieldName = input.Substring(valueIndex, index - valueIndex);
                    }
                }
                else
                {
                    int valueIndex = input.IndexOf(" ");

                    if (valueIndex > -1)
                    {
                        fieldName = input.Substring(valueIndex);
                    }
                }

                // Unquotes the name in the reverse of ToString's escaping; for "First Name", the
                // quotes are trimmed, leaving First Name.
                if (fieldName != null && fieldName.Length > 0)
                {
                    fieldName = fieldName.Trim();
                    fieldName = fieldName.Trim('"');
                    fieldName = fieldName.Replace("''", "'");
                    fieldName = fieldName.Replace("\\\\", "\"");
                }
            }
        }

        /// <summary>
        /// Creates a new cloned copy of the object.
        /// </summary>
        public MergeField Clone()
        {
            MergeField copy = new MergeField();

            copy.fieldName = fieldName;

            return copy;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            string temp = "MERGEFIELD";

            // The name is quoted only when it contains a space after escaping; a null name
            // produces just MERGEFIELD.
            if (fieldName != null)
            {
                string tempValue = fieldName;
                tempValue = tempValue.Replace("'", "''");
                tempValue = tempValue.Replace("\"", "\\\\");

                if (tempValue.IndexOf(" ") > -1)
                {
                    tempValue = "\"" + tempValue + "\"";
                }

                temp = temp + " " + tempValue;
            }

            return temp;
        }

        public string Name
        {
            get { return fieldName; }
            set { fieldName = value; }
        }
    }
}
