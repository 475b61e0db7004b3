/*
 * Represents a text:page element that names a master page. ToString writes the name as
 * text:master-page-name, or "Standard" when no name is set, and Clone copies the name.
 */
namespace Independentsoft.Office.Odf
{
	public class Page
    {
        private string masterPageName;

		public Page()
		{
        }

        public Page Clone()
        {
            Page copy = new Page();
            copy.masterPageName = this.masterPageName;

            return copy;
        }

        public override string ToString()
        {
            string xml = "";

            // Only a set name is escaped; the "Standard" default is written as it is.
            xml += " text:master-page-name=\"" + (masterPageName != null ? Util.EncodeEscapeCharacters(masterPageName) : "Standard") + "\"";

            return "<text:page" + xml + "/>";
        }

        public string MasterPageName
        {
            get 
            { 
                return masterPageName;
            }
            set 
            {
                this.masterPageName = value; 
            }
        }
    }
}
