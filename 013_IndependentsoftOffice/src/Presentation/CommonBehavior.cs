/*
 * Reads and writes the cBhvr element used in slide animation timing. It holds the behaviour's enum
 * and string attributes, a list of attribute names, a nested common time node and an optional
 * target. The internal constructor reads the element's own attributes first. It then walks the
 * child nodes up to the matching end tag and hands cTn and each target element to their own
 * constructors. ToString rebuilds the XML in a fixed order, leaving out enums equal to None and
 * strings that are null, and Clone copies each field and clones the time node and the target.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents common behavior of animated object.
	/// This is the common behavior of all animated objects. It includes a target attribute to define which attribute to animate.
	/// Through the CTCommonBehavior element the CTCommonTimeNode element is made public as well as other common behavior attributes that are not defined by the CTTimeNode element.
	/// </summary>
	public class CommonBehavior
	{
		/// <summary>
		/// Defaults to an empty array, so ToString writes no attrNameLst until names are parsed or
		/// set; the setter can replace it with null, and ToString and Clone both check for that.
		/// </summary>
		private Attribute[] attributes = new Attribute[0];
		/// <summary>
		/// Starts as an empty instance and has no setter; only a parsed cTn child or Clone replaces
		/// it, and ToString and Clone call into it without a null check.
		/// </summary>
		private CommonTimeNodeProperties commonTimeNodeProperties = new CommonTimeNodeProperties();
		/// <summary>
		/// Null until a tgtEl child is parsed or the setter is used; while it is null, no tgtEl is
		/// written.
		/// </summary>
		private Target target;
		/// <summary>
		/// The enum fields start at None, which ToString treats as unset and leaves out of the
		/// output.
		/// </summary>
		private BehaviorAccumulateType accumulate = BehaviorAccumulateType.None;
		private BehaviorAdditiveType additive = BehaviorAdditiveType.None;
		/// <summary>
		/// The string fields stay null when their attribute is absent; null leaves the attribute
		/// out on output, while an empty string is still written as an empty value.
		/// </summary>
		private string by;
		private string from;
		private BehaviorOverrideType behaviorOverride = BehaviorOverrideType.None;
		private string runtimeContext;
		private string to;
		private BehaviorTransformType transform = BehaviorTransformType.None;

		public CommonBehavior()
		{
		}

		/// <summary>
		/// Expects the reader to sit on the cBhvr start element, because Parse reads that element's
		/// attributes before moving; on return the reader rests on the cBhvr end tag, or on the
		/// element itself if it was empty.
		/// </summary>
		internal CommonBehavior(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			by = reader.XmlReader.GetAttribute("by");
			from = reader.XmlReader.GetAttribute("from");
			runtimeContext = reader.XmlReader.GetAttribute("rctx");
			to = reader.XmlReader.GetAttribute("to");

			// Each enum attribute is converted only when it is present and non-empty; otherwise
			// its field keeps None, so an empty accumulate="" is read the same as a missing one.
			string accumulateAttribute = reader.XmlReader.GetAttribute("accumulate");
			string additiveAttribute = reader.XmlReader.GetAttribute("additive");
			string overrideAttribute = reader.XmlReader.GetAttribute("override");
			string transformAttribute = reader.XmlReader.GetAttribute("transform");

			if (accumulateAttribute != null && accumulateAttribute.Length > 0)
			{
				accumulate = global::EnumConverter.ParseBehaviorAccumulateType(accumulateAttribute);
			}

			if (additiveAttribute != null && additiveAttribute.Length > 0)
			{
				additive = global::EnumConverter.ParseBehaviorAdditiveType(additiveAttribute);
			}

			if (overrideAttribute != null && overrideAttribute.Length > 0)
			{
				behaviorOverride = global::EnumConverter.ParseBehaviorOverrideType(overrideAttribute);
			}

			if (transformAttribute != null && transformAttribute.Length > 0)
			{
				transform = global::EnumConverter.ParseBehaviorTransformType(transformAttribute);
			}

			// Moves forward one node per pass until the closing cBhvr, or stops at once if cBhvr
			// is an empty element. Each child kind is handled in place, and the Read at the bottom
			// then steps past whatever end tag the child handler stopped on.
			while (true)
			{
				if (reader.XmlReader.LocalName == "attrNameLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					// Each attrName's text goes through AttributeNameParser, and empty or missing
					// text is skipped, so three names with one blank give a two-element array. The
					// finished array replaces any earlier list.
					IList<Attribute> attributeList = new List<Attribute>();

					while (true)
					{
						if (reader.XmlReader.LocalName == "attrName" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							string content = reader.ReadString();

							if (content != null && content.Length > 0)
							{
								attributeList.Add(global::AttributeNameParser.ParseAttribute(content));
							}
						}

						if (reader.XmlReader.LocalName == "attrNameLst" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}

					attributes = new Attribute[attributeList.Count];

					for (int i = 0; i < attributes.Length; i++)
					{
						attributes[i] = attributeList[i];
					}
				}
				else if (reader.XmlReader.LocalName == "cTn" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					// The nested constructor consumes the whole cTn subtree; a second cTn would
					// replace the first.
					commonTimeNodeProperties = new CommonTimeNodeProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "tgtEl" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					// Only one target is kept: if tgtEl holds several target children, the last
					// one read wins. An empty tgtEl leaves the target unchanged.
					while (true)
					{
						if (reader.XmlReader.LocalName == "inkTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							target = new InkTarget(reader);
						}
						else if (reader.XmlReader.LocalName == "spTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							target = new ShapeTarget(reader);
						}
						else if (reader.XmlReader.LocalName == "sldTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							target = new SlideTarget(reader);
						}
						else if (reader.XmlReader.LocalName == "sndTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							target = new SoundTarget(reader);
						}

						if (reader.XmlReader.LocalName == "tgtEl" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}

				if (reader.XmlReader.LocalName == "cBhvr" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public CommonBehavior Clone()
		{
			CommonBehavior clone = new CommonBehavior();

			// When attributes was set to null, the clone keeps its own empty array. Otherwise the
			// same array reference is assigned, so both instances share the elements until a
			// setter replaces one of them.
			if (this.attributes != null)
			{
				clone.attributes = this.attributes;
			}

			clone.commonTimeNodeProperties = this.commonTimeNodeProperties.Clone();

			if (this.target != null)
			{
				clone.target = this.target.CloneTarget();
			}

			clone.accumulate = this.accumulate;
			clone.additive = this.additive;
			clone.by = this.by;
			clone.from = this.from;
			clone.behaviorOverride = this.behaviorOverride;
			clone.runtimeContext = this.runtimeContext;
			clone.to = this.to;
			clone.transform = this.transform;

			return clone;
		}

		/// <summary>
		/// Attributes are emitted in the order additive, accumulate, transform, from, to, by, rctx,
		/// override, which is not the order Parse reads them, and the free-text values pass through
		/// Util.EncodeEscapeCharacters. For example, with only From set to "0" the output starts
		/// with &lt;p:cBhvr from="0"&gt;.
		/// </summary>
		public override string ToString()
		{
			string cBhvr = "";

			if (additive != BehaviorAdditiveType.None)
			{
				cBhvr += " additive=\"" + global::EnumConverter.FormatBehaviorAdditiveType(additive) + "\"";
			}

			if (accumulate != BehaviorAccumulateType.None)
			{
				cBhvr += " accumulate=\"" + global::EnumConverter.FormatBehaviorAccumulateType(accumulate) + "\"";
			}

			if (transform != BehaviorTransformType.None)
			{
				cBhvr += " transform=\"" + global::EnumConverter.FormatBehaviorTransformType(transform) + "\"";
			}

			if (from != null)
			{
				cBhvr += " from=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(from) + "\"";
			}

			if (to != null)
			{
				cBhvr += " to=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(to) + "\"";
			}

			if (by != null)
			{
				cBhvr += " by=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(by) + "\"";
			}

			if (runtimeContext != null)
			{
				cBhvr += " rctx=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(runtimeContext) + "\"";
			}

			if (behaviorOverride != BehaviorOverrideType.None)
			{
				cBhvr += " override=\"" + global::EnumConverter.FormatBehaviorOverrideType(behaviorOverride) + "\"";
			}

			// The element always gets separate start and end tags, even with no children, and the
			// children follow in the order cTn, tgtEl, attrNameLst.
			string xml = "<p:cBhvr" + cBhvr + ">";

			string tn = commonTimeNodeProperties.ToString();

			// The time node is left out whenever CommonTimeNodeProperties.IsEmpty judges its
			// serialized text empty.
			if (!CommonTimeNodeProperties.IsEmpty(tn))
			{
				xml += tn;
			}

			if (target != null)
			{
				xml += "<p:tgtEl>";
				xml += target.ToString();
				xml += "</p:tgtEl>";
			}

			if (attributes != null && attributes.Length > 0)
			{
				xml += "<p:attrNameLst>";

				for (int i = 0; i < attributes.Length; i++)
				{
					xml += "<p:attrName>" + global::PresentationEnumConverter.FormatAttribute(attributes[i]) + "</p:attrName>";
				}

				xml += "</p:attrNameLst>";
			}

			xml += "</p:cBhvr>";

			return xml;
		}

		public Attribute[] Attributes
		{
			get { return this.attributes; }
			set { this.attributes = value; }
		}

		/// <summary>
		/// Read-only, so callers change the time node through the returned instance rather than
		/// replacing it.
		/// </summary>
		public CommonTimeNodeProperties CommonTimeNodeProperties
		{
			get { return this.commonTimeNodeProperties; }
		}

		public Target Target
		{
			get { return this.target; }
			set { this.target = value; }
		}

		public BehaviorAccumulateType Accumulate
		{
			get { return this.accumulate; }
			set { this.accumulate = value; }
		}

		public BehaviorAdditiveType Additive
		{
			get { return this.additive; }
			set { this.additive = value; }
		}

		public string By
		{
			get { return this.by; }
			set { this.by = value; }
		}

		public string From
		{
			get { return this.from; }
			set { this.from = value; }
		}

		public BehaviorOverrideType Override
		{
			get { return this.behaviorOverride; }
			set { this.behaviorOverride = value; }
		}

		public string RuntimeContext
		{
			get { return this.runtimeContext; }
			set { this.runtimeContext = value; }
		}

		public string To
		{
			get { return this.to; }
			set { this.to = value; }
		}

		public BehaviorTransformType Transform
		{
			get { return this.transform; }
			set { this.transform = value; }
		}
	}
}
