/*
 * Holds the value of a p:rtn trigger element as a TriggerRuntimeNode. Parsing reads a non-empty
 * val attribute and then advances the reader to the end of p:rtn. ToString writes val only when it
 * is not None, and Clone copies the one field.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class RuntimeNodeTriggerChoice
	{
		private TriggerRuntimeNode typeField = TriggerRuntimeNode.None;

		public RuntimeNodeTriggerChoice()
		{

		}

		internal RuntimeNodeTriggerChoice(InternalXmlReader b)
		{
			Parse(b);
		}

		private void Parse(InternalXmlReader reader)
		{
			string value = reader.XmlReader.GetAttribute("val");
			if ((value != null) && (value.Length > 0))
			{
				this.typeField = global::PresentationEnumConverter.ParseTriggerRuntimeNode(value);
			}
			// A self-closing p:rtn already meets the stop test, so the reader stays on it without
			// reading further.
			while(!(reader.XmlReader.LocalName == "rtn" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		public RuntimeNodeTriggerChoice Clone()
		{
			return new RuntimeNodeTriggerChoice
			{
				typeField = this.typeField
			};
		}

		public override string ToString()
		{
			string str = "";
			if (this.typeField != TriggerRuntimeNode.None)
			{
				str = str + " val=\"" + global::PresentationEnumConverter.FormatTriggerRuntimeNode(this.typeField) + "\"";
			}
			return ("<RuntimeNodeTriggerChoice" + str + " />");
		}

		public TriggerRuntimeNode Type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
			}
		}
	}
}
