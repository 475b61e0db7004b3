using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents the type of behavior that causes many attributes of the shape to be set at the same time. 
	/// </summary>
	public class SetTimeNodeBehavior : TimeNode
	{
		private CommonBehavior commonBehavior;
		private ITimeAnimationValue value;

		/// <summary>
		/// Initializes a new instance of the SetTimeNodeBehavior class. 
		/// </summary>
		public SetTimeNodeBehavior()
		{
		}

		internal SetTimeNodeBehavior(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads until the end of set, or stops at once if set is an empty element.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			while (true)
			{
				if (reader.XmlReader.LocalName == "cBhvr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					commonBehavior = new CommonBehavior(reader);
				}
				else if (reader.XmlReader.LocalName == "to" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					// Reads the value inside to; each value element replaces the one before, so
					// when several are present the last one is kept.
					while (true)
					{
						if (reader.XmlReader.LocalName == "boolVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							value = new BooleanValue(reader);
						}
						else if (reader.XmlReader.LocalName == "clrVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							value = new ColorValue(reader);
						}
						else if (reader.XmlReader.LocalName == "fltVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							value = new FloatValue(reader);
						}
						else if (reader.XmlReader.LocalName == "intVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							value = new IntegerValue(reader);
						}
						else if (reader.XmlReader.LocalName == "strVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							value = new StringValue(reader);
						}
						else if (reader.XmlReader.LocalName == "to" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}

				// Checked after the to block has run, so the loop stops at the end of set and not
				// at the end of to.
				if (reader.XmlReader.LocalName == "set" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Copies the SetTimeNodeBehavior instance.
		/// </summary>
		/// <returns>New SetTimeNodeBehavior instance.</returns>
		public SetTimeNodeBehavior Clone()
		{
			// Deep copy: the common behavior and the value are cloned when present, and null stays
			// null.
			SetTimeNodeBehavior newSetTimeNodeBehavior = new SetTimeNodeBehavior();

			if (this.commonBehavior != null)
			{
				newSetTimeNodeBehavior.commonBehavior = this.commonBehavior.Clone();
			}

			if (this.value != null)
			{
				newSetTimeNodeBehavior.value = this.value.CloneITimeAnimationValue();
			}

			return newSetTimeNodeBehavior;
		}

		/// <summary>
		/// Copies the TimeNode instance.
		/// </summary>
		/// <returns>New TimeNode instance.</returns>
		public override TimeNode CloneTimeNode()
		{
			return Clone();
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>String representation of the value of this instance.</returns>
		public override string ToString()
		{
			// The common behavior comes first, then the to element, which is written only when a
			// value is set.
			string xml = "<p:set>";
			if (commonBehavior != null)
			{
				xml += commonBehavior.ToString();
			}

			if (value != null)
			{
				xml += "<p:to>";
				xml += value.ToString();
				xml += "</p:to>";
			}

			xml += "</p:set>";

			return xml;
		}

		/// <summary>
		/// Gets or sets value of CommonBehavior.
		/// </summary>
		public CommonBehavior CommonBehavior
		{
			get { return commonBehavior; }
			set { commonBehavior = value; }
		}

		/// <summary>
		/// Gets or sets the value of type ITimeAnimationValue.
		/// </summary>
		public ITimeAnimationValue To
		{
			get { return value; }
			set { this.value = value; }
		}
	}
}
