/*
 * Three workbook model classes hold optional attribute values and write themselves back out as
 * markup through ToString. DataValidations and DefinedName can also be built from a
 * SpreadsheetReader that is positioned on their start element. Each reads its attributes from that
 * node first, then advances the shared reader until it reaches its own end tag (or finds the
 * element empty) in the spreadsheet namespace, leaving the reader there for the caller. Unset
 * values are marked by sentinels: int.MinValue, -1, a None enum member, null strings or false
 * flags. ToString writes an attribute only when its value differs from that sentinel, and Clone
 * copies every field into a fresh instance.
 */
namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Holds a list of DataValidation entries plus three container-level settings; Items returns
	/// the live list, so callers add and remove entries directly.
	/// </summary>
	public class DataValidations
	{
		private bool disablePrompts;
		private System.Collections.Generic.IList<Independentsoft.Office.Spreadsheet.DataValidation> items = new System.Collections.Generic.List<Independentsoft.Office.Spreadsheet.DataValidation>();
		/// <summary>
		/// int.MinValue marks the coordinate as absent; because ToString tests for values greater
		/// than int.MinValue, an explicit int.MinValue can never be written.
		/// </summary>
		private int topLeftCornerX = int.MinValue;
		private int topLeftCornerY = int.MinValue;

		public DataValidations() { }

		/// <summary>
		/// The reader must already sit on the container's start tag, because Parse reads attributes
		/// from the current node before it advances.
		/// </summary>
		internal DataValidations(SpreadsheetReader context)
		{
			Parse(context);
		}

		private void Parse(SpreadsheetReader context)
		{
			string elementName = StringTable.Get(75170);

			string disablePromptsValue = context.Reader.GetAttribute(StringTable.Get(75186));
			string topLeftCornerXValue = context.Reader.GetAttribute(StringTable.Get(76575));
			string topLeftCornerYValue = context.Reader.GetAttribute(StringTable.Get(76567));

			// Missing or empty attributes keep the defaults (false and int.MinValue), so input
			// without them produces output without them.
			if (disablePromptsValue != null && disablePromptsValue.Length > 0)
			{
				disablePrompts = Converter.ParseBoolean(disablePromptsValue);
			}

			if (topLeftCornerXValue != null && topLeftCornerXValue.Length > 0)
			{
				// int.Parse uses the current culture and throws on non-integer text such as "1.5",
				// which aborts the whole read.
				topLeftCornerX = int.Parse(topLeftCornerXValue);
			}

			if (topLeftCornerYValue != null && topLeftCornerYValue.Length > 0)
			{
				topLeftCornerY = int.Parse(topLeftCornerYValue);
			}

			// Each pass handles a child start tag, then checks for the closing condition, and only
			// then advances; checking before Read lets a self-closing container stop on its first
			// pass without consuming the next node.
			while (true)
			{
				// Only spreadsheet-namespace elements with the expected child name become items;
				// any other node is stepped over by the Read at the bottom of the loop.
				if (context.Reader.IsStartElement() && context.Reader.LocalName == StringTable.Get(75579) && context.Reader.NamespaceURI == Util.SpreadsheetNamespace)
				{
					Independentsoft.Office.Spreadsheet.DataValidation dataValidation = new Independentsoft.Office.Spreadsheet.DataValidation(context);
					items.Add(dataValidation);
				}

				// The container's own non-empty start tag matches the name and namespace too, so
				// the EndElement or IsEmptyElement test is what keeps the loop from stopping on
				// that first node.
				if (context.Reader.LocalName == elementName && context.Reader.NamespaceURI == Util.SpreadsheetNamespace && (context.Reader.NodeType == System.Xml.XmlNodeType.EndElement || context.Reader.IsEmptyElement))
				{
					break;
				}

				context.Reader.Read();
			}
		}

		/// <summary>
		/// Each item is copied through DataValidation.Clone into a new list, so adding to or
		/// removing from the clone's Items leaves the original list unchanged.
		/// </summary>
		public DataValidations Clone()
		{
			DataValidations clone = new DataValidations();

			foreach (Independentsoft.Office.Spreadsheet.DataValidation item in items)
			{
				clone.items.Add(item.Clone());
			}

			clone.disablePrompts = disablePrompts;
			clone.topLeftCornerX = topLeftCornerX;
			clone.topLeftCornerY = topLeftCornerY;

			return clone;
		}

		public bool DisablePrompts { get { return disablePrompts; } set { disablePrompts = value; } }
		public System.Collections.Generic.IList<Independentsoft.Office.Spreadsheet.DataValidation> Items { get { return items; } }
		public int TopLeftCornerX { get { return topLeftCornerX; } set { topLeftCornerX = value; } }
		public int TopLeftCornerY { get { return topLeftCornerY; } set { topLeftCornerY = value; } }

		public override string ToString()
		{
			string attributes = "";

			// An empty list writes no count attribute; with three items the count fragment carries
			// "3".
			if (items.Count > 0)
			{
				attributes = attributes + StringTable.Get(75139) + items.Count.ToString() + StringTable.Get(24950);
			}

			if (disablePrompts)
			{
				attributes += StringTable.Get(75162);
			}

			if (topLeftCornerX > int.MinValue)
			{
				attributes += StringTable.Get(75118);
			}

			if (topLeftCornerY > int.MinValue)
			{
				attributes += StringTable.Get(75129);
			}

			// Child markup follows the opening tag in list order, then the closing tag; an empty
			// list still yields both tags.
			string xml = StringTable.Get(75124) + attributes + StringTable.Get(32431);

			for (int i = 0; i < items.Count; i++)
			{
				xml += items[i].ToString();
			}

			xml += StringTable.Get(75099);

			return xml;
		}
	}
	/// <summary>
	/// A date grouping value whose numeric parts default to -1, meaning unset; no reading
	/// constructor is shown, so instances are filled through the setters.
	/// </summary>
	public class DateGroupItem
	{
		private Independentsoft.Office.Spreadsheet.DateTimeGrouping dateTimeGrouping = Independentsoft.Office.Spreadsheet.DateTimeGrouping.None;
		private int day = -1;
		private int hour = -1;
		private int minute = -1;
		private int month = -1;
		private int second = -1;
		private int year = -1;

		public DateGroupItem() { }
		public Independentsoft.Office.Spreadsheet.DateGroupItem Clone()
		{
			return new Independentsoft.Office.Spreadsheet.DateGroupItem() { dateTimeGrouping = dateTimeGrouping, day = day, hour = hour, minute = minute, month = month, second = second, year = year };
		}
		public Independentsoft.Office.Spreadsheet.DateTimeGrouping DateTimeGrouping { get { return dateTimeGrouping; } set { dateTimeGrouping = value; } }
		public int Day { get { return day; } set { day = value; } }
		public int Hour { get { return hour; } set { hour = value; } }
		public int Minute { get { return minute; } set { minute = value; } }
		public int Month { get { return month; } set { month = value; } }
		public int Second { get { return second; } set { second = value; } }
		public override string ToString()
		{
			string attributes = "";

			if (dateTimeGrouping != Independentsoft.Office.Spreadsheet.DateTimeGrouping.None)
			{
				attributes = attributes + StringTable.Get(75048) + Converter.DateTimeGroupingToString(dateTimeGrouping) + StringTable.Get(24950);
			}

			// The test is greater than -1, so zero is written (day = 0 gives an attribute holding
			// "0"), while -1 or any other negative value is omitted. No upper bound is checked, so
			// month = 13 is written as is.
			if (day > -1)
			{
				attributes = attributes + StringTable.Get(75068) + day.ToString() + StringTable.Get(24950);
			}

			if (hour > -1)
			{
				attributes = attributes + StringTable.Get(75061) + hour.ToString() + StringTable.Get(24950);
			}

			if (minute > -1)
			{
				attributes = attributes + StringTable.Get(75021) + minute.ToString() + StringTable.Get(24950);
			}

			if (month > -1)
			{
				attributes = attributes + StringTable.Get(75035) + month.ToString() + StringTable.Get(24950);
			}

			if (second > -1)
			{
				attributes = attributes + StringTable.Get(75026) + second.ToString() + StringTable.Get(24950);
			}

			if (year > -1)
			{
				attributes = attributes + StringTable.Get(74472) + year.ToString() + StringTable.Get(24950);
			}

			// Attributes come out in the fixed order grouping, day, hour, minute, month, second,
			// year, whatever order they were set in; the element has no child content.
			return StringTable.Get(74464) + attributes + StringTable.Get(24870);
		}
		public int Year { get { return year; } set { year = value; } }
	}
	/// <summary>
	/// Holds a name, several optional text fields, a set of flags, a function group category, a
	/// sheet index and a text body that ToString writes as the element's content.
	/// </summary>
	public class DefinedName
	{
		private string comment;
		private string customMenuText;
		private string description;
		private bool isFunction;
		private string help;
		private bool isHidden;
		private string name;
		private bool publishToServer;
		private string shortcutKey;
		private string statusBar;
		private bool isProcedure;
		private bool isWorkbookParameter;
		private bool isExternalFunction;
		private string body;
		private Independentsoft.Office.Spreadsheet.FunctionGroupCategory functionGroup = Independentsoft.Office.Spreadsheet.FunctionGroupCategory.None;
		/// <summary>
		/// -1 means no sheet index; any value above -1, including 0, is written.
		/// </summary>
		private int localSheetID = -1;

		public DefinedName() { }
		/// <summary>
		/// Only the name is set; every other field keeps its sentinel, so ToString emits just the
		/// name attribute and an empty body.
		/// </summary>
		public DefinedName(string name) { this.name = name; }

		internal DefinedName(SpreadsheetReader context)
		{
			Parse(context);
		}

		private void Parse(SpreadsheetReader context)
		{
			string elementName = StringTable.Get(74481);

			string commentValue = context.Reader.GetAttribute(StringTable.Get(30238));
			string customMenuTextValue = context.Reader.GetAttribute(StringTable.Get(74445));
			string descriptionValue = context.Reader.GetAttribute(StringTable.Get(26697));
			string isFunctionValue = context.Reader.GetAttribute(StringTable.Get(75769));
			string functionGroupValue = context.Reader.GetAttribute(StringTable.Get(74458));
			string helpValue = context.Reader.GetAttribute(StringTable.Get(74410));
			string isHiddenValue = context.Reader.GetAttribute(StringTable.Get(48441));
			string localSheetIDValue = context.Reader.GetAttribute(StringTable.Get(74413));
			string nameValue = context.Reader.GetAttribute(StringTable.Get(28655));
			string publishToServerValue = context.Reader.GetAttribute(StringTable.Get(74424));
			string shortcutKeyValue = context.Reader.GetAttribute(StringTable.Get(74376));
			string statusBarValue = context.Reader.GetAttribute(StringTable.Get(74372));
			string isProcedureValue = context.Reader.GetAttribute(StringTable.Get(74386));
			string isWorkbookParameterValue = context.Reader.GetAttribute(StringTable.Get(74350));
			string isExternalFunctionValue = context.Reader.GetAttribute(StringTable.Get(74364));

			// Text attributes are stored whenever present, even when empty, while flags and
			// numbers also need nonzero length. An empty text attribute therefore becomes "" and
			// is written back, but a missing one stays null and is omitted.
			if (commentValue != null)
			{
				comment = commentValue;
			}

			if (customMenuTextValue != null)
			{
				customMenuText = customMenuTextValue;
			}

			if (descriptionValue != null)
			{
				description = descriptionValue;
			}

			if (isFunctionValue != null && isFunctionValue.Length > 0)
			{
				isFunction = Converter.ParseBoolean(isFunctionValue);
			}

			if (functionGroupValue != null && functionGroupValue.Length > 0)
			{
				functionGroup = Converter.ParseFunctionGroupCategory(functionGroupValue);
			}

			if (helpValue != null)
			{
				help = helpValue;
			}

			if (isHiddenValue != null && isHiddenValue.Length > 0)
			{
				isHidden = Converter.ParseBoolean(isHiddenValue);
			}

			if (localSheetIDValue != null && localSheetIDValue.Length > 0)
			{
				// int.Parse throws on non-integer text, which ends the read with an exception.
				localSheetID = int.Parse(localSheetIDValue);
			}

			if (nameValue != null)
			{
				name = nameValue;
			}

			if (publishToServerValue != null && publishToServerValue.Length > 0)
			{
				publishToServer = Converter.ParseBoolean(publishToServerValue);
			}

			if (shortcutKeyValue != null)
			{
				shortcutKey = shortcutKeyValue;
			}

			if (statusBarValue != null)
			{
				statusBar = statusBarValue;
			}

			if (isProcedureValue != null && isProcedureValue.Length > 0)
			{
				isProcedure = Converter.ParseBoolean(isProcedureValue);
			}

			if (isWorkbookParameterValue != null && isWorkbookParameterValue.Length > 0)
			{
				isWorkbookParameter = Converter.ParseBoolean(isWorkbookParameterValue);
			}

			if (isExternalFunctionValue != null && isExternalFunctionValue.Length > 0)
			{
				isExternalFunction = Converter.ParseBoolean(isExternalFunctionValue);
			}

			// The body is read only after every attribute, since attributes can only be taken
			// while the reader is still on the start tag.
			body = context.ReadElementText();

			// Advances node by node until this element's end tag, or an empty element of the same
			// name, is reached in the spreadsheet namespace.
			while (true)
			{
				if (context.Reader.LocalName == elementName && context.Reader.NamespaceURI == Util.SpreadsheetNamespace && (context.Reader.NodeType == System.Xml.XmlNodeType.EndElement || context.Reader.IsEmptyElement))
				{
					break;
				}

				context.Reader.Read();
			}
		}

		/// <summary>
		/// The string fields share references with the original, which is harmless because strings
		/// are immutable; all value fields are copied.
		/// </summary>
		public Independentsoft.Office.Spreadsheet.DefinedName Clone()
		{
			return new Independentsoft.Office.Spreadsheet.DefinedName() { comment = comment, customMenuText = customMenuText, description = description, isFunction = isFunction, functionGroup = functionGroup, help = help, isHidden = isHidden, localSheetID = localSheetID, name = name, publishToServer = publishToServer, shortcutKey = shortcutKey, statusBar = statusBar, isProcedure = isProcedure, isWorkbookParameter = isWorkbookParameter, isExternalFunction = isExternalFunction, body = body };
		}
		public string Comment { get { return comment; } set { comment = value; } }
		public string Body { get { return body; } set { body = value; } }
		public string CustomMenuText { get { return customMenuText; } set { customMenuText = value; } }
		public string Description { get { return description; } set { description = value; } }
		public Independentsoft.Office.Spreadsheet.FunctionGroupCategory FunctionGroup { get { return functionGroup; } set { functionGroup = value; } }
		public string Help { get { return help; } set { help = value; } }
		public bool IsExternalFunction { get { return isExternalFunction; } set { isExternalFunction = value; } }
		public bool IsFunction { get { return isFunction; } set { isFunction = value; } }
		public bool IsHidden { get { return isHidden; } set { isHidden = value; } }
		public bool IsProcedure { get { return isProcedure; } set { isProcedure = value; } }
		public bool IsWorkbookParameter { get { return isWorkbookParameter; } set { isWorkbookParameter = value; } }
		public int LocalSheetID { get { return localSheetID; } set { localSheetID = value; } }
		public string Name { get { return name; } set { name = value; } }
		public bool PublishToServer { get { return publishToServer; } set { publishToServer = value; } }
		public string ShortcutKey { get { return shortcutKey; } set { shortcutKey = value; } }
		public string StatusBar { get { return statusBar; } set { statusBar = value; } }
		public override string ToString()
		{
			string attributes = "";

			// Text values are passed through Util.EncodeEscapeCharacters before being placed
			// inside the attribute delimiters, null fields are skipped, and the output order is
			// fixed here, not by the input order.
			if (name != null)
			{
				attributes = attributes + StringTable.Get(82107) + Util.EncodeEscapeCharacters(name) + StringTable.Get(24950);
			}

			if (comment != null)
			{
				attributes = attributes + StringTable.Get(74352) + Util.EncodeEscapeCharacters(comment) + StringTable.Get(24950);
			}

			if (customMenuText != null)
			{
				attributes = attributes + StringTable.Get(74317) + Util.EncodeEscapeCharacters(customMenuText) + StringTable.Get(24950);
			}

			if (description != null)
			{
				attributes = attributes + StringTable.Get(74335) + Util.EncodeEscapeCharacters(description) + StringTable.Get(24950);
			}

			if (help != null)
			{
				attributes = attributes + StringTable.Get(74280) + Util.EncodeEscapeCharacters(help) + StringTable.Get(24950);
			}

			if (statusBar != null)
			{
				attributes = attributes + StringTable.Get(74272) + Util.EncodeEscapeCharacters(statusBar) + StringTable.Get(24950);
			}

			if (localSheetID > -1)
			{
				attributes = attributes + StringTable.Get(74291) + localSheetID.ToString() + StringTable.Get(24950);
			}

			// Flags add a fixed fragment only when true; a false flag writes nothing, so a false
			// value and a missing attribute produce the same output.
			if (isHidden)
			{
				attributes += StringTable.Get(83459);
			}

			if (isFunction)
			{
				attributes += StringTable.Get(74243);
			}

			if (isProcedure)
			{
				attributes += StringTable.Get(74269);
			}

			if (isExternalFunction)
			{
				attributes += StringTable.Get(74732);
			}

			if (functionGroup != Independentsoft.Office.Spreadsheet.FunctionGroupCategory.None)
			{
				attributes = attributes + StringTable.Get(74747) + Converter.FunctionGroupCategoryToString(functionGroup) + StringTable.Get(24950);
			}

			if (shortcutKey != null)
			{
				attributes = attributes + StringTable.Get(74696) + shortcutKey + StringTable.Get(24950);
			}

			if (publishToServer)
			{
				attributes += StringTable.Get(74713);
			}

			if (isWorkbookParameter)
			{
				attributes += StringTable.Get(74668);
			}

			// The body goes between the opening and closing tags after escaping; a null body gives
			// an element with nothing between the tags.
			string xml = StringTable.Get(74677) + attributes + StringTable.Get(32431);

			if (body != null)
			{
				xml += Util.EncodeEscapeCharacters(body);
			}

			xml += StringTable.Get(74624);

			return xml;
		}
	}
}
