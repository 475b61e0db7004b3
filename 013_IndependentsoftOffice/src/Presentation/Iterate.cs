using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// This element specifies the presence of iterate timing for an animation.
	/// </summary>
	public class Iterate
	{
		private IterateTimeInterval timeInterval = null;
		private bool backwards = false;
		private IterateType type = IterateType.None;

		/// <summary>
		/// Initializes a new instance of the Iterate class.
		/// </summary>
		public Iterate()
		{
			
		}

		internal Iterate(InternalXmlReader reader)
		{
			Parse(reader);			
		}

		private void Parse(InternalXmlReader reader)
		{ 	
			// Attributes are read before the loop because reader.Read moves off the element and
			// GetAttribute would then return null.
			string backwards = reader.XmlReader.GetAttribute("backwards");

			if(backwards != null && backwards.Length > 0)
			{	
				this.backwards = Independentsoft.Office.Util.ParseBoolean(backwards);
			}

			string tmplLst = reader.XmlReader.GetAttribute("tmplLst");

			if (tmplLst != null && tmplLst.Length > 0)
			{
				this.type = global::EnumConverter.ParseIterateType(tmplLst);
			}

			// Stops on the closing iterate or a self-closing iterate; child elements other than
			// tmAbs and tmPct are passed over.
			while((!(reader.XmlReader.LocalName == "iterate" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement)) && (!(reader.XmlReader.LocalName == "iterate" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsEmptyElement)))
			{					
				if(reader.XmlReader.LocalName == "tmAbs" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					// If both tmAbs and tmPct appear, the later one wins because each assignment
					// replaces the earlier.
					timeInterval = new TimeAbsolute(reader);
				}
				else if(reader.XmlReader.LocalName == "tmPct" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					timeInterval = new TimePercentage(reader);
				}

				reader.XmlReader.Read();
			}
		}

        public Iterate Clone()
		{
            Iterate iterate = new Iterate();

			if (this.timeInterval != null)
			{
				// The interval is cloned rather than shared, so edits to the copy do not reach
				// this instance.
				iterate.timeInterval = this.timeInterval.CloneIterateTimeInterval();
			}
			iterate.backwards = this.backwards;				
			iterate.type = this.type;

			return iterate;
		}

		public override string ToString()
		{
			string stringValue = "";

			if (type != IterateType.None)
			{
				stringValue += " tmplLst=\"" + global::EnumConverter.FormatIterateType(type) + "\"";
			}
            // Only true is written; false is left out, which the parser reads back as the field
            // default false.
            if (backwards == true)
			{
				stringValue += " backwards=\"" + Independentsoft.Office.Drawing.StringHelper.ConvertToString(backwards) + "\"";
            }

			// Always written with an open and close tag, even when no interval is set.
			stringValue = "<p:iterate" + stringValue + ">";

			if (timeInterval != null)
			{
				stringValue += timeInterval.ToString();
			}

			stringValue += "</p:iterate>";

		    return stringValue;
	    }

		/// <summary>
		/// Gets or sets the Time Interval. This element specifies a concrete description by which content iterates.
		/// </summary>
        public IterateTimeInterval TimeInterval
		{
            get { return timeInterval; }
            set { this.timeInterval = value; }
        }

		/// <summary>
		/// Gets or sets whether or not the iterated content animates backwards (from the end toward the beginning).
		/// </summary>
        public bool Backwards
		{
            get { return backwards; }
            set { this.backwards = value; }
        }     

		/// <summary>
		/// Gets or sets the iteration type that specifies how the elements on the slide shall be animated using the animation of a previous animation.
		/// </summary>
        public IterateType Type
		{
            get { return type; }
            set { this.type = value; }
        }      
	}
}
