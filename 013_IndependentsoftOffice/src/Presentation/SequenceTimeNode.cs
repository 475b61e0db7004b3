/*
 * Reads a p:seq element from an InternalXmlReader into its attributes (concurrent, nextAction,
 * prevAction), common time node properties and two lists of TimeCondition objects. It can
 * deep-copy itself through Clone, which CloneTimeNode exposes to code holding a TimeNode. It
 * writes itself back as p:seq markup through ToString. Parse must start with the reader on the
 * p:seq start element and stops on its end, so the caller's reader is left there afterwards.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Defines a sequential collection of time nodes.
	/// </summary>
	public class SequenceTimeNode : TimeNode
	{
		/// <summary>
		/// Defaults to false, and ToString writes the concurrent attribute only when it is true, so
		/// a false value and a missing attribute produce the same markup.
		/// </summary>
		private bool concurrent;

		/// <summary>
		/// Starts as an empty instance so that ToString can call its ToString without a null check
		/// on nodes built through the public constructor; Parse replaces it when a cTn child is
		/// found.
		/// </summary>
		private CommonTimeNodeProperties commonTimeNodeProperties = new CommonTimeNodeProperties();
		private System.Collections.Generic.IList<TimeCondition> nextConditions = new List<TimeCondition>();
		private System.Collections.Generic.IList<TimeCondition> previousConditions = new List<TimeCondition>();
		/// <summary>
		/// None stands for an absent attribute: Parse keeps it when nextAction or prevAction is
		/// missing or empty, and ToString then omits the attribute.
		/// </summary>
		private NextActionType nextAction = NextActionType.None;
		private PreviousActionType previousAction = PreviousActionType.None;

		/// <summary>
		/// Initializes a new instance of the SequenceTimeNode class.
		/// </summary>
		public SequenceTimeNode()
		{
		}

		internal SequenceTimeNode(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// All three attributes are read before the loop because GetAttribute looks at the
			// current node, and the first Read would move the reader off the p:seq element.
			string concurrent = reader.XmlReader.GetAttribute("concurrent");
			string nextActionAttribute = reader.XmlReader.GetAttribute("nextAction");
			string previousAction = reader.XmlReader.GetAttribute("prevAction");

			// A missing or empty attribute leaves the field at its default of false.
			if (concurrent != null && concurrent.Length > 0)
			{
				this.concurrent = Independentsoft.Office.Util.ParseBoolean(concurrent);
			}

			if (nextActionAttribute != null && nextActionAttribute.Length > 0)
			{
				this.nextAction = Independentsoft.Office.EnumConverter.ParseNextActionType(nextActionAttribute);
			}

			if (previousAction != null && previousAction.Length > 0)
			{
				this.previousAction = Independentsoft.Office.EnumConverter.ParsePreviousActionType(previousAction);
			}

			// Moves through the seq content one node at a time; after a child parser returns, the
			// same pass still checks whether the current node ends the seq before reading on.
			while (true)
			{
				if (reader.XmlReader.LocalName == "cTn" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					commonTimeNodeProperties = new CommonTimeNodeProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "prevCondLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					while (true)
					{
						if (reader.XmlReader.LocalName == "cond" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							TimeCondition timeCondition = new TimeCondition(reader);
							nextConditions.Add(timeCondition);
						}
						else if (reader.XmlReader.LocalName == "prevCondLst" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}
				else if (reader.XmlReader.LocalName == "nextCondLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					while (true)
					{
						if (reader.XmlReader.LocalName == "cond" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							TimeCondition timeCondition = new TimeCondition(reader);
							previousConditions.Add(timeCondition);
						}
						else if (reader.XmlReader.LocalName == "nextCondLst" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}

				// Covers both the closing </p:seq> tag and a self-closing <p:seq/>, whose start
				// node reports IsEmptyElement; in the second case the loop ends on the first pass
				// without reading past the element.
				if (reader.XmlReader.LocalName == "seq" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Copies the SequenceTimeNode instance.
		/// </summary>
		/// <returns>New SequenceTimeNode instance.</returns>
		public SequenceTimeNode Clone()
		{
			// Deep copy: the properties object and each condition are cloned, so adding to or
			// changing the copy's lists leaves the original unchanged; the bool and the two enum
			// values are copied as values.
			SequenceTimeNode newSequenceTimeNode = new SequenceTimeNode();

			if (this.commonTimeNodeProperties != null)
			{
				newSequenceTimeNode.commonTimeNodeProperties = this.commonTimeNodeProperties.Clone();
			}

			foreach (TimeCondition timeCondition in nextConditions)
			{
				newSequenceTimeNode.nextConditions.Add(timeCondition.Clone());
			}

			foreach (TimeCondition timeCondition in previousConditions)
			{
				newSequenceTimeNode.previousConditions.Add(timeCondition.Clone());
			}

			newSequenceTimeNode.concurrent = this.concurrent;
			newSequenceTimeNode.nextAction = this.nextAction;
			newSequenceTimeNode.previousAction = this.previousAction;

			return newSequenceTimeNode;
		}

		/// <summary>
		/// Copies the TimeNode instance.
		/// </summary>
		/// <returns>New TimeNode instance.</returns>
		public override TimeNode CloneTimeNode()
		{
			// Gives code holding a TimeNode reference the same deep copy as the typed Clone.
			return Clone();
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>String representation of the value of this instance.</returns>
		public override string ToString()
		{
			string xml = "";

			// For example, concurrent true with both actions None gives the opening tag <p:seq
			// concurrent="1">, and all defaults give a bare <p:seq>.
			string concurrentAttribute = "";
			if (concurrent)
			{
				concurrentAttribute += " concurrent=\"1\"";
			}
			if (nextAction != NextActionType.None)
			{
				concurrentAttribute += " nextAction=\"" + Independentsoft.Office.EnumConverter.FormatNextActionType(nextAction) + "\"";
			}
			if (previousAction != PreviousActionType.None)
			{
				concurrentAttribute += " prevAction=\"" + Independentsoft.Office.EnumConverter.FormatPreviousActionType(previousAction) + "\"";
			}

			xml = "<p:seq" + concurrentAttribute + ">";

			string commonTimeNodeXml = commonTimeNodeProperties.ToString();
			// An empty result from the properties adds nothing to the markup.
			if (!String.IsNullOrEmpty(commonTimeNodeXml))
			{
				xml += commonTimeNodeXml;
			}

			// Each list wrapper is written only when its list has entries, so an empty list
			// produces no empty prevCondLst or nextCondLst element.
			if (previousConditions.Count > 0)
			{
				xml += "<p:prevCondLst>";
				for (int i = 0; i < previousConditions.Count; i++)
				{
					xml += previousConditions[i].ToString();
				}
				xml += "</p:prevCondLst>";
			}

			if (nextConditions.Count > 0)
			{
				xml += "<p:nextCondLst>";
				for (int i = 0; i < nextConditions.Count; i++)
				{
					xml += nextConditions[i].ToString();
				}
				xml += "</p:nextCondLst>";
			}

			xml += "</p:seq>";

			return xml;
		}

		/// <summary>
		/// Gets the common properties for time nodes.
		/// </summary>
		public CommonTimeNodeProperties CommonTimeNodeProperties
		{
			// Has no setter: callers change the properties in place on the returned object.
			get { return commonTimeNodeProperties; }
		}

		/// <summary>
		/// Gets collection of time conditions.
		/// </summary>
		public System.Collections.Generic.IList<TimeCondition> NextConditions
		{
			// Returns the live list, so conditions added through it appear in later ToString
			// output and in clones.
			get { return nextConditions; }
		}

		/// <summary>
		/// Gets collection of time conditions.
		/// </summary>
		public System.Collections.Generic.IList<TimeCondition> PreviousConditions
		{
			get { return previousConditions; }
		}

		/// <summary>
		/// Gets or sets the value of concurrent.
		/// </summary>
		public bool Concurrent
		{
			get
			{
				return concurrent;
			}
			set
			{
				concurrent = value;
			}
		}

		/// <summary>
		/// Gets or sets the next action.
		/// </summary>
		public NextActionType NextAction
		{
			get
			{
				return nextAction;
			}
			set
			{
				nextAction = value;
			}
		}

		/// <summary>
		/// Gets or sets the previous action.
		/// </summary>
		public PreviousActionType PreviousAction
		{
			get
			{
				return previousAction;
			}
			set
			{
				previousAction = value;
			}
		}
	}
}
