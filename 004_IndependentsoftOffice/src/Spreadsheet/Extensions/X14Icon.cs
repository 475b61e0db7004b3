/*
 * Models an x14:cfIcon element with an optional icon set name and icon index, read from XML
 * attributes and written back as a self-closing element by ToString.
 */
namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14Icon
    {
        private string iconSet;
        private int? iconId;

        public X14Icon()
        {

        }

		/// <summary>
		/// Reads both attributes from the reader's current element; a missing or empty iconId
		/// leaves IconId null, and a non-numeric one makes int.Parse throw.
		/// </summary>
		internal X14Icon(InternalXmlReader reader)
        {
            iconSet = reader.XmlReader.GetAttribute("iconSet");

            string strIconId = reader.XmlReader.GetAttribute("iconId");

            if (strIconId != null && strIconId.Length > 0)
            {
                iconId = int.Parse(strIconId, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Strings are immutable and int? is a value type, so later changes to the clone never
        /// affect this instance.
        /// </summary>
        public X14Icon Clone()
        {
            X14Icon clone = new X14Icon();
            clone.iconSet = iconSet;
            clone.iconId = iconId;

            return clone;
        }

        /// <summary>
        /// Only set attributes are written, so a default instance yields &lt;x14:cfIcon/&gt;;
        /// iconSet is escaped, iconId is numeric.
        /// </summary>
        public override string ToString()
        {
            string attribute = "";

            if (iconSet != null)
            {
                attribute += " iconSet=\"" + Util.EncodeEscapeCharacters(iconSet) + "\"";
            }

            if (iconId != null)
            {
                attribute += " iconId=\"" + iconId.Value.ToString() + "\"";
            }

            return "<x14:cfIcon" + attribute + "/>";
        }

        /// <summary>
        /// Gets or sets the icon set category name. 
        /// </summary>
        public string IconSet
        {
            get
            {
                return iconSet;
            }
            set
            {
                iconSet = value;
            }
        }

        /// <summary>
        /// Gets or sets the zero-based index of the icon within the set. 
        /// </summary>
        public int? IconId
        {
            get
            {
                return iconId;
            }
            set
            {
                iconId = value;
            }
        }
    }
}
