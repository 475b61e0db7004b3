using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// This element specifies that this presentation is to be automatically advanced and played back when the "Play" option is selected but has a few restrictions for further interactivity.
	/// </summary>
	public class KioskSlideShowMode : ShowMode
	{
		/// <summary>
		/// -1 means the restart attribute is absent; zero and positive values are written back.
		/// </summary>
		private int restart = -1;

		/// <summary>
		/// Initializes a new instance of the KioskSlideShowMode class.
		/// </summary>
		public KioskSlideShowMode()
		{
			
		}

		internal KioskSlideShowMode(InternalXmlReader reader)
		{
			Parse(reader);			
		}

		private void Parse(InternalXmlReader reader)
		{          
			string restart = reader.XmlReader.GetAttribute("restart");

			if(restart != null && restart.Length > 0)
			{					
				// int.Parse throws on non-numeric text; a parsed negative value is kept but then
				// dropped by ToString.
				this.restart = int.Parse(restart);
			}

			while((!(reader.XmlReader.LocalName == "kiosk" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement)) && (!(reader.XmlReader.LocalName == "kiosk" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsEmptyElement)))
			{	       
				reader.XmlReader.Read();
			}
		}

        public KioskSlideShowMode Clone()
		{
            return new KioskSlideShowMode() { restart = this.restart };
        }

		internal override ShowMode CloneShowMode()
		{
			return Clone();
		}

        public override string ToString()
		{
			string stringValue = "";

            // Values of -1 and below are all treated as absent and not written.
            if (restart > -1)
            {
                stringValue += " restart=\"" + restart.ToString() + "\"";
            }        
	           
            return "<p:kiosk" + stringValue + "/>";
		}

		/// <summary>
		/// Gets the slide show kiosk auto-advance rewind time in minutes.
		/// </summary>
		public int Restart
		{
			// Read-only: restart can be set only by parsing markup.
			get {return restart;}
		}          
	}
}
