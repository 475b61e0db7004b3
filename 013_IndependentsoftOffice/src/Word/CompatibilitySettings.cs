/*
 * Reads and writes the compat block of document settings. It holds seven on/off flags and a list
 * of compatSetting entries. Parsing walks every node up to the block's end. A known flag element
 * switches its field on, and each compatSetting element is handed to its own parser, which reads
 * it in place. ToString always writes the flags first, in a fixed order, followed by the entries
 * in list order, whatever order the source used.
 */
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	public class CompatibilitySettings
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			// A default instance writes "<w:compat></w:compat>", so null, empty or exactly that
			// markup all count as empty.
			return xml == null || xml.Length == 0 || xml == new CompatibilitySettings().ToString();
		}

		private bool spaceForUL;
		private bool balanceSingleByteDoubleByteWidth;
		private bool doNotLeaveBackslashAlone;
		private bool ulTrailSpace;
		private bool doNotExpandShiftReturn;
		private bool adjustLineHeightInTable;
		private bool applyBreakingRules;
		/// <summary>
		/// Created once and never replaced, so the list returned by Entires is the live store that
		/// callers add to and remove from.
		/// </summary>
		private IList<CompatibilityEntry> entires = new List<CompatibilityEntry>();

		public CompatibilitySettings()
		{

		}

		internal CompatibilitySettings(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "compat";

			// On the first pass the reader is on the compat start tag itself, so no flag matches.
			// If that tag is self-closing, the break below leaves every flag false and the list
			// empty.
			while (true)
			{
				// Only the presence of a flag element sets it. Attributes on these children are
				// not read, and nothing here sets a flag back to false.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spaceForUL" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					spaceForUL = true;
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "balanceSingleByteDoubleByteWidth" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					balanceSingleByteDoubleByteWidth = true;
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "doNotLeaveBackslashAlone" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					doNotLeaveBackslashAlone = true;
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ulTrailSpace" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					ulTrailSpace = true;
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "doNotExpandShiftReturn" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					doNotExpandShiftReturn = true;
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "adjustLineHeightInTable" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					adjustLineHeightInTable = true;
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "applyBreakingRules" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					applyBreakingRules = true;
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "compatSetting" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					// The entry's parser leaves the reader on that compatSetting element or its
					// end tag. The name check below then fails, and the Read after it continues
					// with the next sibling.
					CompatibilityEntry entry = new CompatibilityEntry(reader);
					entires.Add(entry);
				}

				// Ends on the compat end tag, or on a self-closing compat start, so the reader is
				// left on this block's last node for the caller.
				if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public CompatibilitySettings Clone()
		{
			CompatibilitySettings copy = new CompatibilitySettings();
			copy.spaceForUL = this.spaceForUL;
			copy.balanceSingleByteDoubleByteWidth = this.balanceSingleByteDoubleByteWidth;
			copy.doNotLeaveBackslashAlone = this.doNotLeaveBackslashAlone;
			copy.ulTrailSpace = this.ulTrailSpace;
			copy.doNotExpandShiftReturn = this.doNotExpandShiftReturn;
			copy.adjustLineHeightInTable = this.adjustLineHeightInTable;
			copy.applyBreakingRules = this.applyBreakingRules;

			// Each entry is cloned, so editing the copy's entries does not change this instance.
			foreach (CompatibilityEntry item in entires)
			{
				copy.entires.Add(item.Clone());
			}

			return copy;
		}

		public override string ToString()
		{
			// With no flags and no entries, the result is the bare pair that IsEmpty compares
			// against.
			string str = "<w:compat>";

			if (spaceForUL == true)
			{
				str = str + "<w:spaceForUL/>";
			}

			if (balanceSingleByteDoubleByteWidth == true)
			{
				str = str + "<w:balanceSingleByteDoubleByteWidth/>";
			}

			if (doNotLeaveBackslashAlone == true)
			{
				str = str + "<w:doNotLeaveBackslashAlone/>";
			}

			if (ulTrailSpace == true)
			{
				str = str + "<w:ulTrailSpace/>";
			}

			if (doNotExpandShiftReturn == true)
			{
				str = str + "<w:doNotExpandShiftReturn/>";
			}

			if (adjustLineHeightInTable == true)
			{
				str = str + "<w:adjustLineHeightInTable/>";
			}

			if (applyBreakingRules == true)
			{
				str = str + "<w:applyBreakingRules/>";
			}

			// Entries are appended in list order after all flags, so a round trip can reorder the
			// children of the original markup.
			for (int i = 0; i < entires.Count; i++)
			{
				str = str + entires[i].ToString();
			}

			str = str + "</w:compat>";

			return str;
		}

		internal static bool IsCompatabilityCached(string val)
		{
			if (val == "false")
			{
				return true;
			}

			return false;
		}

		public bool SpaceForUL
		{
			get
			{
				return spaceForUL;
			}
			set
			{
				spaceForUL = value;
			}
		}

		public bool BalanceSingleByteDoubleByteWidth
		{
			get
			{
				return balanceSingleByteDoubleByteWidth;
			}
			set
			{
				balanceSingleByteDoubleByteWidth = value;
			}
		}

		public bool DoNotLeaveBackslashAlone
		{
			get
			{
				return doNotLeaveBackslashAlone;
			}
			set
			{
				doNotLeaveBackslashAlone = value;
			}
		}

		public bool UlTrailSpace
		{
			get
			{
				return ulTrailSpace;
			}
			set
			{
				ulTrailSpace = value;
			}
		}

		public bool DoNotExpandShiftReturn
		{
			get
			{
				return doNotExpandShiftReturn;
			}
			set
			{
				doNotExpandShiftReturn = value;
			}
		}

		public bool AdjustLineHeightInTable
		{
			get
			{
				return adjustLineHeightInTable;
			}
			set
			{
				adjustLineHeightInTable = value;
			}
		}

		public bool ApplyBreakingRules
		{
			get
			{
				return applyBreakingRules;
			}
			set
			{
				applyBreakingRules = value;
			}
		}

		public IList<CompatibilityEntry> Entires
		{
			get
			{
				return entires;
			}
		}
	}
}
