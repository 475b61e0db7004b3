using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// The w:compat block. Each flag is true only when its empty element is present, and extra
	/// settings are kept in order in Entires.
	/// </summary>
	public class CompatibilitySettings
	{
		private bool spaceForUL;
		private bool balanceSingleByteDoubleByteWidth;
		private bool doNotLeaveBackslashAlone;
		private bool ulTrailSpace;
		private bool doNotExpandShiftReturn;
		private bool adjustLineHeightInTable;
		private bool applyBreakingRules;
		private IList<CompatibilityEntry> entires = new List<CompatibilityEntry>();

		public CompatibilitySettings()
		{

		}

		internal CompatibilitySettings(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			string name = OpenXmlNames.COMPATIBILITY_SETTINGS;

			// One pass covers all children. Flags are only ever set, never cleared, so a repeated
			// element changes nothing.
			while (true)
			{
				// IsStartElement also skips whitespace and comments, so the reader may have moved
				// before LocalName is checked.
				if (reader.IsStartElement() && reader.LocalName == OpenXmlNames.SPACE_FOR_UL && reader.NamespaceURI == Constant.WORD_NAMESPACE)
				{
					spaceForUL = true;
				}
				else if (reader.IsStartElement() && reader.LocalName == OpenXmlNames.BALANCE_SINGLE_BYTE_DOUBLE_BYTE_WIDTH && reader.NamespaceURI == Constant.WORD_NAMESPACE)
				{
					balanceSingleByteDoubleByteWidth = true;
				}
				else if (reader.IsStartElement() && reader.LocalName == OpenXmlNames.DO_NOT_LEAVE_BACKSLASH_ALONE && reader.NamespaceURI == Constant.WORD_NAMESPACE)
				{
					doNotLeaveBackslashAlone = true;
				}
				else if (reader.IsStartElement() && reader.LocalName == OpenXmlNames.UL_TRAIL_SPACE && reader.NamespaceURI == Constant.WORD_NAMESPACE)
				{
					ulTrailSpace = true;
				}
				else if (reader.IsStartElement() && reader.LocalName == OpenXmlNames.DO_NOT_EXPAND_SHIFT_RETURN && reader.NamespaceURI == Constant.WORD_NAMESPACE)
				{
					doNotExpandShiftReturn = true;
				}
				else if (reader.IsStartElement() && reader.LocalName == OpenXmlNames.ADJUST_LINE_HEIGHT_IN_TABLE && reader.NamespaceURI == Constant.WORD_NAMESPACE)
				{
					adjustLineHeightInTable = true;
				}
				else if (reader.IsStartElement() && reader.LocalName == OpenXmlNames.APPLY_BREAKING_RULES && reader.NamespaceURI == Constant.WORD_NAMESPACE)
				{
					applyBreakingRules = true;
				}
				else if (reader.IsStartElement() && reader.LocalName == OpenXmlNames.COMPATIBILITY_ENTRY && reader.NamespaceURI == Constant.WORD_NAMESPACE)
				{
					// The entry's own parse consumes its element. The check below then sees the
					// entry's name, not w:compat, and reading goes on.
					CompatibilityEntry entry = new CompatibilityEntry(reader);
					entires.Add(entry);
				}

				// Exit on the w:compat end tag, or at once if w:compat is empty.
				if (reader.LocalName == name && reader.NamespaceURI == Constant.WORD_NAMESPACE)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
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

			// Entries are cloned one by one, so the copy's list can be edited without touching
			// this one.
			foreach (CompatibilityEntry item in entires)
			{
				copy.entires.Add(item.Clone());
			}

			return copy;
		}

		public override string ToString()
		{
			// Flags are written in a fixed order, then the entries in list order. The output is
			// always a full w:compat element, even when it has no children.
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

			for (int i = 0; i < entires.Count; i++)
			{
				str = str + entires[i].ToString();
			}

			str = str + "</w:compat>";

			return str;
		}

		/// <summary>
		/// Returns true only for the exact lowercase string "false". Anything else, including null,
		/// gives false.
		/// </summary>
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

		/// <summary>
		/// Read-only reference to the live list; callers add or remove entries through it.
		/// </summary>
		public IList<CompatibilityEntry> Entires
		{
			get
			{
				return entires;
			}
		}
	}
}
