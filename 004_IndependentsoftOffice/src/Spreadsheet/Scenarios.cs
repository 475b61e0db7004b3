/*
 * Holds the collection of scenarios and its own attributes, and converts them to and from a
 * scenarios element. Parse reads the current, show and sqref attributes, then hands the reader to
 * a new Scenario for each scenario child. ToString writes only the attributes that are set, then
 * each scenario in list order. Clone copies the attributes and clones every scenario.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{	
	/// <summary> 
	/// Specifies the collection of scenarios.
	/// </summary>
	public class Scenarios
	{
        private string referenceSequence;
        private IList<Scenario> items = new List<Scenario>();

        /// <summary>
        /// -1 means the attribute is absent; 0 is a valid value and is written.
        /// </summary>
        private int current = -1;
        private int lastShown = -1;

        /// <summary>
        /// Initializes a new instance of the Scenarios class.
        /// </summary>
		public Scenarios()
		{				
		}

		internal Scenarios(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startTag = "scenarios";

			// These are read before the loop, while the reader is still on the scenarios element.
			string currenttValue = reader.XmlReader.GetAttribute("current");
			string showValue = reader.XmlReader.GetAttribute("show");
			string sqrefValue = reader.XmlReader.GetAttribute("sqref");

			if (currenttValue != null && currenttValue.Length > 0)
			{
				// Non-numeric text makes int.Parse throw.
				current = int.Parse(currenttValue);
			}

			if (showValue != null && showValue.Length > 0)
			{
				lastShown = int.Parse(showValue);
			}

			if (sqrefValue != null)
			{
				// sqref is kept verbatim and escaped only when it is written.
				referenceSequence = sqrefValue;
			}

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scenario" && reader.XmlReader.NamespaceURI == Util.S)
				{
                    // The Scenario constructor reads its element through to the end, and this loop
                    // goes on from there.
                    var scenario = new Scenario(reader);
                    items.Add(scenario);
				}

				// The loop stops at the closing scenarios tag, or at once if the element is
				// self-closing.
				if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A clone of the Scenarios.</returns>
		public Scenarios Clone()
		{
			var scenarios = new Scenarios();

			foreach (Scenario item in items)
			{
				// Each scenario is cloned in full, input cells included.
				scenarios.items.Add(item.Clone());
			}	

			scenarios.current = current;
			scenarios.lastShown = lastShown;
			scenarios.referenceSequence = referenceSequence;

			return scenarios;
		}

		/// <summary>
		/// Converts the value of the type to its equivalent representation in XML.
		/// </summary>
		/// <returns> A string representation of this instance.</returns>
		public override string ToString()
		{	
			string scenariosAttributes = "";

			// The -1 sentinel leaves the attribute out; 0 and above are written.
			if (current > -1)
			{
				scenariosAttributes += " current=\"" + current.ToString() + "\"";
			}

			if (lastShown > -1)
			{
				scenariosAttributes += " show=\"" + lastShown.ToString() + "\"";
			}	
	
			if (referenceSequence != null)
			{
				scenariosAttributes += " sqref=\"" + Util.EncodeEscapeCharacters(referenceSequence) + "\"";
			}
	
			string returnValue = "<scenarios" + scenariosAttributes + ">";

			for (int i = 0; i < items.Count; i++)
			{					
				returnValue += items[i].ToString();
			}	

			returnValue += "</scenarios>";

			return returnValue;
		}

		/// <summary>
		/// This returns the live list, so changes to it change what ToString writes.
		/// </summary>
		public IList<Scenario> Items
		{
			get{return items;}			
		}

		public int Current
		{
			get{return current;}			
			set{current = value;}
		}

		public int LastShown
		{
			get{return lastShown;}			
			set{lastShown = value;}
		}

		public string ReferenceSequence
		{
			get{return referenceSequence;}			
			set{referenceSequence = value;}
		}
	}
}
