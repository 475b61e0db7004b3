using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents what-if scenarios (collections of arbitrary equations to be solved).
	/// </summary>
	public class Scenarios
	{
		private string referenceSequence;
		private IList<Scenario> scenarioList = new List<Scenario>();
		/// <summary>
		/// -1 marks "not set": ToString writes the current and show attributes only when the index
		/// is greater than -1, and a parsed value replaces it.
		/// </summary>
		private int current = -1;
		private int lastShown = -1;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Scenarios()
		{
		}

		internal Scenarios(XmlReader reader)
		{
			ParseScenarios(reader);
		}

		private void ParseScenarios(XmlReader reader)
		{
			string end = "scenarios";

			// The reader must be positioned on the scenarios start element, because the attributes
			// are read before the loop moves the reader.
			string curr = reader.Reader.GetAttribute("current");
			string shown = reader.Reader.GetAttribute("show");
			string sequence = reader.Reader.GetAttribute("sqref");

			// Empty attributes are skipped so int.Parse never sees an empty string; a non-numeric
			// value still throws FormatException.
			if (curr != null && curr.Length > 0)
			{
				current = int.Parse(curr);
			}

			if (shown != null && shown.Length > 0)
			{
				lastShown = int.Parse(shown);
			}

			if (sequence != null)
			{
				referenceSequence = sequence;
			}

			// Reads until the matching end tag, or stops at once when the element is self-closing
			// (empty). Only scenario children in the spreadsheet namespace are kept; other nodes
			// are passed over.
			while (!(reader.Reader.LocalName == end && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace && reader.Reader.NodeType == XmlNodeType.EndElement ||
					 reader.Reader.IsEmptyElement && reader.Reader.LocalName == end && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace) && reader.Reader.Read())
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "scenario" && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
				{
					scenarioList.Add(new Scenario(reader));
				}
			}
		}

		/// <summary>
		/// Returns a copy of the object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public Scenarios Clone()
		{
			// Deep copy: each Scenario is cloned, so later edits to the copy's items leave the
			// original unchanged.
			Scenarios scenarios = new Scenarios();
			
			foreach(Scenario item in this.scenarioList)
			{
				scenarios.scenarioList.Add(item.Clone());
			}

			scenarios.current = this.current;
			scenarios.lastShown = this.lastShown;
			scenarios.referenceSequence = this.referenceSequence;

			return scenarios;
		}

		/// <summary>
		/// Returns a string represenation of the object.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			string result = "";
			result = "<x:scenarios";

			if (current > -1)
			{
				result = result + " current=\"" + this.current.ToString() + "\"";
			}

			if (lastShown > -1)
			{
				result = result + " show=\"" + this.lastShown.ToString() + "\"";
			}

			// Null means the sqref attribute is omitted, while an empty string is still written as
			// an empty attribute.
			if (referenceSequence != null)
			{
				result = result + " sqref=\"" + Utils.EncodeXml(referenceSequence) + "\"";
			}

			// The element is always written with an explicit end tag, even when it has no
			// scenarios.
			result += ">";

			for (int i = 0; i < scenarioList.Count; i++)
			{
				result = result + scenarioList[i].ToString();
			}

			result = result + "</x:scenarios>";

			return result;
		}

		/// <summary>
		/// Specifies the list of scenarios in this collection.
		/// </summary>
        public IList<Scenario> Items
		{
			get
			{
				return scenarioList;
			}
		}

		/// <summary>
		/// Specifies the index of the current scenario being shown on the spreadsheet.
		/// </summary>
		public int Current
		{
			get
			{
				return current;
			}
			set
			{
				current = value;
			} 
		}

		/// <summary>
		/// Specifies the index of the last scenario to be shown on the spreadsheet.
		/// </summary>
		public int LastShown
		{
			get
			{
				return lastShown;
			}
			set
			{
				lastShown = value;
			}
		}

		/// <summary>
		/// Specifies the reference sequence for all scenarios for this worksheet.
		/// </summary>
		public string ReferenceSequence
		{
			get
			{
				return referenceSequence;
			}
			set
			{
				referenceSequence = value;
			}
		}
	}
}
