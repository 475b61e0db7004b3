/*
 * Represents one scenario and converts it to and from a scenario element. Parse reads the
 * scenario's own attributes and then builds an InputCell from the attributes of each inputCells
 * child. ToString writes the attributes back, adding a count derived from the number of input
 * cells, followed by each input cell. Clone copies the fields and clones every input cell.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary> 
	/// Contains information about a scenario.
	/// </summary>
	public class Scenario
	{
        /// <summary>
        /// Null string fields mean the attribute is absent and is not written.
        /// </summary>
        private string comment;
        private bool isHidden = false;
        private bool isLocked = false;
        private string name;
        private string user;

        /// <summary>
        /// Input cells keep the order in which they were read or added, and they are written in
        /// that order.
        /// </summary>
        private IList<InputCell> inputCells = new List<InputCell>();

        /// <summary>
        /// Initializes a new instance of the Scenario class.
        /// </summary>
		public Scenario()
		{				
		}

		internal Scenario(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startTag = "scenario";

			// These are read while the reader is on the scenario start element, before any Read.
			string commentValue = reader.XmlReader.GetAttribute("comment");
			string hiddenValue = reader.XmlReader.GetAttribute("hidden");
			string lockedValue = reader.XmlReader.GetAttribute("locked");
			string nameValue = reader.XmlReader.GetAttribute("name");
			string userValue = reader.XmlReader.GetAttribute("user");

			// String attributes are kept even when empty, while the boolean ones need non-empty
			// text.
			if (commentValue != null)
			{
				comment = commentValue;
			}	

			if (hiddenValue != null && hiddenValue.Length > 0)
			{
                isHidden = SpreadsheetEnumUtil.ParseBoolean(hiddenValue);
			}

			if (lockedValue != null && lockedValue.Length > 0)
			{
                isLocked = SpreadsheetEnumUtil.ParseBoolean(lockedValue);
			}

			if (nameValue != null)
			{
				name = nameValue;
			}	
	
			if (userValue != null)
			{
				user = userValue;
			}		

			while (true)
			{
				// Each input cell is built only from its attributes. The reader is not handed on,
				// so the loop itself steps past the element.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "inputCells" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string deletedValue = reader.XmlReader.GetAttribute("deleted");
					string numberFormatIdValue = reader.XmlReader.GetAttribute("numFmtId");
					string referenceValue = reader.XmlReader.GetAttribute("r");
					string undoneValue = reader.XmlReader.GetAttribute("undone");
					string valueValue = reader.XmlReader.GetAttribute("val");

					var inputCell = new InputCell();

					if (deletedValue != null && deletedValue.Length > 0)
					{
						inputCell.Deleted = SpreadsheetEnumUtil.ParseBoolean(deletedValue);
					}			
	
					if (numberFormatIdValue != null && numberFormatIdValue.Length > 0)
					{
						// Non-numeric text makes int.Parse throw.
						inputCell.NumberFormatID = int.Parse(numberFormatIdValue);
					}		
	
					if (referenceValue != null)
					{
						inputCell.Reference = referenceValue;
					}	
	
					if (undoneValue != null && undoneValue.Length > 0)
					{
						inputCell.Undone = SpreadsheetEnumUtil.ParseBoolean(undoneValue);
					}						
	
					if (valueValue != null)
					{
						inputCell.Value = valueValue;
					}			

					inputCells.Add(inputCell);
				}

				// The loop stops at the closing scenario tag, or at the scenario element itself if
				// it is self-closing.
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
		/// <returns>A clone of the Scenario.</returns>
		public Scenario Clone()
		{
			var scenario = new Scenario();

			foreach (InputCell item in inputCells)
			{
				// Each input cell is cloned, so the copy can be changed without affecting this
				// scenario.
				scenario.inputCells.Add(item.Clone());
			}	

			scenario.comment = comment;
			scenario.isHidden = isHidden;
			scenario.isLocked = isLocked;
			scenario.name = name;
			scenario.user = user;

			return scenario;
		}

		/// <summary>
		/// Converts the value of the type to its equivalent representation in XML.
		/// </summary>
		/// <returns> A string representation of this instance.</returns>
		public override string ToString()
		{	
			string scenarioAttributes = "";

			// count is worked out from the list, not stored, and is left out when the list is
			// empty. For example, three input cells give count="3".
			if (inputCells.Count > 0)
			{
				scenarioAttributes += " count=\"" + inputCells.Count.ToString() + "\"";
			}	
	
			if (comment != null)
			{
				scenarioAttributes += " comment=\"" + Util.EncodeEscapeCharacters(comment) + "\"";
			}		

			if (isHidden)
			{
				scenarioAttributes += " hidden=\"1\"";
			}		

			if (isLocked)
			{
				scenarioAttributes += " locked=\"1\"";
			}	
	
			if (name != null)
			{
				scenarioAttributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}		

			if (user != null)
			{
				scenarioAttributes += " user=\"" + Util.EncodeEscapeCharacters(user) + "\"";
			}	

			// Separate start and end tags are written even when there are no input cells.
			string returnValue = "<scenario" + scenarioAttributes + ">";

			for (int i = 0; i < inputCells.Count; i++)
			{		
				returnValue += inputCells[i].ToString();		
			}	

			returnValue += "</scenario>";

			return returnValue;
		}

		/// <summary>
		/// This returns the live list, so additions show up in the next ToString and in count.
		/// </summary>
		public IList<InputCell> InputCells
		{
			get{return inputCells;}			
		}

		public string Comment
		{
			get{return comment;}			
			set{comment = value;}
		}

		public bool IsHidden
		{
			get{return isHidden;}			
			set{isHidden = value;}
		}

		public bool IsLocked
		{
			get{return isLocked;}			
			set{isLocked = value;}
		}

		public string Name
		{
			get{return name;}			
			set{name = value;}
		}

		public string User
		{
			get{return user;}			
			set{user = value;}
		}
	}
}
