/*
 * Holds the master category list and converts it to and from the XML form under the "t" prefix.
 * The internal constructor reads the list's own attributes from the current element, then walks
 * the reader and builds a Category for each Category element in the Exchange namespace. ToXml
 * reverses this, writing the list attributes and then each category's own XML in list order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.XPath;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the master category list.
	/// </summary>
    public class CategoryList
    {
        private string defaultValue = null;
        private int lastSavedSession = 0;
        private DateTime lastSavedTime = DateTime.MinValue;
        /// <summary>
        /// Starts empty, is never replaced, and has no setter, so callers add categories through
        /// the Categories getter.
        /// </summary>
        private IList<Category> categories = new List<Category>();

        /// <summary>
        /// Creates new CategoryList instance.
        /// </summary>
        public CategoryList()
        {
        }
        
        internal CategoryList(XmlTextReader reader)
        {
            ParseXml(reader);
        }

        /// <summary>
        /// Expects the reader to be positioned on the list element; its attributes must be read
        /// here, before Read moves the reader off that element.
        /// </summary>
        private void ParseXml(XmlTextReader reader)
        {
            defaultValue = reader.GetAttribute("Default");

            string lastSavedSessionString = reader.GetAttribute("LastSavedSession");
            string lastSavedTimeString = reader.GetAttribute("LastSavedTime");

            if (lastSavedSessionString != null && lastSavedSessionString.Length > 0)
            {
                lastSavedSession = Int32.Parse(lastSavedSessionString);
            }

            if (lastSavedTimeString != null && lastSavedTimeString.Length > 0)
            {
                lastSavedTime = Util.ParseUniversalDateTime(lastSavedTimeString);
            }

            // Reads until Read returns false, so the reader is used up when parsing finishes.
            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "Category" && reader.NamespaceURI == Namespace.XmlNamespace)
                {
                    // Category reads its attributes from the element the reader is currently on.
                    Category item = new Category(reader);
                    categories.Add(item);
                }
            }
        }

        internal string ToXml()
        {
            string attributes = "";

            if (defaultValue != null)
            {
                attributes += " Default=\"" + Util.Encode(defaultValue) + "\"";
            }

            // Always written, so a list with no saved session comes out as LastSavedSession="0".
            attributes += " LastSavedSession=\"" + lastSavedSession + "\"";

            // Only times after 1601-01-02 are written, so the DateTime.MinValue default leaves the
            // attribute out; a set time is converted to UTC with milliseconds.
            if (lastSavedTime.CompareTo(new DateTime(1601, 1, 2)) > 0)
            {
                attributes += " LastSavedTime=\"" + lastSavedTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "\"";
            }

            string xml = "<t:Categories" + attributes + ">";

            foreach (Category catgory in categories)
            {
                xml += catgory.ToXml();
            }
            
            xml += "</t:Categories>";

            return xml;
        }
		
		/// <summary>
        /// Specifies the name of the default category.
        /// </summary>
        public string Default
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Specifies the last session in which the category list was saved.
        /// </summary>
        public int LastSavedSession
        {
            get { return lastSavedSession; }
            set { lastSavedSession = value; }
        }

        /// <summary>
        /// Specifies the time at which the category list was last saved.
        /// </summary>
        public DateTime LastSavedTime
        {
            get { return lastSavedTime; }
            set { lastSavedTime = value; }
        }

        /// <summary>
        /// A list of <see cref="Category"/> represents the list of categories.
        /// </summary>
        public IList<Category> Categories
        {
            get { return categories; }
        }
    }
}
