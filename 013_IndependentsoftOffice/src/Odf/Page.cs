using System;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents the pages of a text document.
    /// </summary>
    public class Page
    {
        private string masterPageName;

		public Page()
		{
		}


		/// <summary>
		/// Returns a deep copy of this Page instance.
		/// </summary>
		/// <returns>A new Page instance with the same properties as this instance.</returns>
		public Page Clone()
		{
			Page clone = new Page();
			clone.masterPageName = masterPageName;
			
			return clone;
		}

		/// <summary>
		/// Returns string that represents the current object.
		/// </summary>
		/// <returns>String representation of current object.</returns>
		public override string ToString()
		{
			string s = "";

			// A null name leaves the attribute out. An empty string still writes the attribute
			// with no value.
			if(masterPageName != null)
			{
				// The name is XML-encoded, so characters such as & or a quote cannot break the
				// attribute.
				s+= " style:master-page-name=\"" + Utility.EncodeXml(masterPageName) + "\"";
			}
			
			return "<text:page" + s + "/>";
		}

		/// <summary>
		/// Gets or sets a master page name. <see cref="Independentsoft.Office.Odf.Styles.MasterPage"/>
		/// </summary>
		public string MasterPageName
		{
			get
            {
                return masterPageName;
			}
			set
			{
				masterPageName = value;
			}
		}
    }
}
