/*
 * Holds a slide's timing data as two ordered lists, one of build elements and one of time nodes.
 * The lists can be filled by parsing a timing element from an InternalXmlReader, or by callers
 * through the exposed lists. Clone copies both lists, and ToString writes the time nodes first,
 * then the build elements. Parse walks the reader forward through the timing element, and each
 * child object is built from the reader's current position.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class SlideTiming
	{
		/// <summary>
		/// Starts empty in both constructors, and only Parse, Clone and callers holding the list
		/// add to it; order follows document order or insertion order.
		/// </summary>
		private IList<BuildElement> buildElementList = new List<BuildElement>();
		private IList<TimeNode> timeNodeList = new List<TimeNode>();

		/// <summary>
		/// Creates timing with two empty lists, which Clone relies on before it copies elements in.
		/// </summary>
		public SlideTiming()
		{
		}

		/// <summary>Gets build elements list.</summary>
		/// <value>The build element.</value>
		public IList<BuildElement> BuildElements
		{
			get
			{
				// Returns the live list, not a copy, so items a caller adds here are included by
				// Clone and ToString.
				return buildElementList;
			}
		}

		/// <summary>Gets time nodes list.</summary>
		/// <value>The t node list.</value>
		public IList<TimeNode> TimeNodes
		{
			get
			{
				// Returns the live list as well, so edits by callers change this object's state.
				return timeNodeList;
			}
		}

		/// <summary>
		/// Expects the reader to be on or inside a timing element in namespace P; on return the
		/// reader rests on that element's end tag, or on the element itself if it is empty.
		/// </summary>
		internal SlideTiming(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Reads forward until the closing or empty timing element is reached. Each list
			// element is handled when the reader is on its start tag, and any other node is
			// stepped over.
			while (true)
			{
				if (reader.XmlReader.LocalName == "bldLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
				{
					// For an empty bldLst start tag, IsEmptyElement is already true, so the loop
					// body never runs and no build element is added.
					while (!(reader.XmlReader.LocalName == "bldLst" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
					{
						// Each matching child is given the reader at its start tag. The end checks
						// below then run at whatever position that constructor leaves the reader.
						if (reader.XmlReader.LocalName == "bldDgm" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							BuildDiagram buildDiagram = new BuildDiagram(reader);
							buildElementList.Add(buildDiagram);
						}
						else if(reader.XmlReader.LocalName == "bldGraphic" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							BuildGraphic buildGraphic = new BuildGraphic(reader);
							buildElementList.Add(buildGraphic);
						}
						else if (reader.XmlReader.LocalName == "bldOleChart" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							BuildEmbeddedChart buildEmbeddedChart = new BuildEmbeddedChart(reader);
							buildElementList.Add(buildEmbeddedChart);
						}
						else if (reader.XmlReader.LocalName == "bldP" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							BuildParagraph buildParagraph = new BuildParagraph(reader);
							buildElementList.Add(buildParagraph);
						}

						// Stops on the list's end tag so the outer loop sees the closing bldLst
						// and reads past it; otherwise the reader advances one node and the names
						// are checked again.
						if (reader.XmlReader.LocalName == "bldLst" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
						{
							break;
						}
						else
						{
							reader.XmlReader.Read();
						}
					}
				}
				else if (reader.XmlReader.LocalName == "tnLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
				{
                    // Unlike the build list loop, this loop has no entry condition, so an empty
                    // tnLst still passes once through the name checks before the IsEmptyElement
                    // test breaks out.
                    while (true)
                    {
						// Elements in namespace P with these names each become a TimeNode subtype
						// and are appended in document order. Any other node falls through and is
						// read past below.
						if (reader.XmlReader.LocalName == "anim" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							Animation animation = new Animation(reader);
							timeNodeList.Add(animation);
						}
						else if (reader.XmlReader.LocalName == "animClr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							AnimationColorBehavior animationColorBehavior = new AnimationColorBehavior(reader);
							timeNodeList.Add(animationColorBehavior);
						}
						else if (reader.XmlReader.LocalName == "animEffect" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							AnimationEffect animationEffect = new AnimationEffect(reader);
							timeNodeList.Add(animationEffect);
						}
						else if (reader.XmlReader.LocalName == "animMotion" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							AnimationMotion animationMotion = new AnimationMotion(reader);
							timeNodeList.Add(animationMotion);
						}
						else if (reader.XmlReader.LocalName == "animRot" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							AnimationRotation animationRotation = new AnimationRotation(reader);
							timeNodeList.Add(animationRotation);
						}
						else if (reader.XmlReader.LocalName == "animScale" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							AnimationScale animationScale = new AnimationScale(reader);
							timeNodeList.Add(animationScale);
						}
						else if (reader.XmlReader.LocalName == "audio" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							Audio audio = new Audio(reader);
							timeNodeList.Add(audio);
						}
						else if (reader.XmlReader.LocalName == "cmd" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							Command command = new Command(reader);
							timeNodeList.Add(command);
						}
						else if (reader.XmlReader.LocalName == "excl" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							Exclusive exclusive = new Exclusive(reader);
							timeNodeList.Add(exclusive);
						}
						else if (reader.XmlReader.LocalName == "par" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							ParallelTimeNode parallelTimeNode = new ParallelTimeNode(reader);
							timeNodeList.Add(parallelTimeNode);
						}
						else if (reader.XmlReader.LocalName == "seq" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							SequenceTimeNode sequenceTimeNode = new SequenceTimeNode(reader);
							timeNodeList.Add(sequenceTimeNode);
						}
						else if (reader.XmlReader.LocalName == "set" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							SetTimeNodeBehavior setTimeNodeBehavior = new SetTimeNodeBehavior(reader);
							timeNodeList.Add(setTimeNodeBehavior);
						}
						else if (reader.XmlReader.LocalName == "video" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() == true)
						{
							Video video = new Video(reader);
							timeNodeList.Add(video);
						}

						// Both the end tag and an empty tnLst stop the loop with the reader still
						// on tnLst, and the outer loop then reads past it.
						if (reader.XmlReader.LocalName == "tnLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement)
						{
							break;
						}
						else if (reader.XmlReader.LocalName == "tnLst" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.IsEmptyElement == true))
						{
							break;
						}
						else
						{
							reader.XmlReader.Read();
						}
					}
				}
				
				// For an empty timing element such as one with no children, neither list branch
				// matches and this test ends parsing at once, leaving both lists empty.
				if ((reader.XmlReader.LocalName == "timing" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.LocalName == "timing" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		/// <summary>
		/// Builds new lists, so adding to or removing from the clone's lists does not change this
		/// object. Each item is whatever its own clone method returns, kept in the same order.
		/// </summary>
		public SlideTiming Clone()
		{
			SlideTiming slideTiming = new SlideTiming();

			foreach (BuildElement buildElement in buildElementList)
			{
				slideTiming.buildElementList.Add(buildElement.CloneBuildElement());
			}
			
			foreach (TimeNode timeNode in timeNodeList)
			{
				slideTiming.timeNodeList.Add(timeNode.CloneTimeNode());
			}

			return slideTiming;
		}

		/// <summary>
		/// Builds the XML text by appending each part's own ToString output, with the time nodes
		/// written before the build elements.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			// Each list's group is written only when that list has items. For example, with two
			// time nodes and no build elements, only the time node group and the final piece are
			// output.
			if (timeNodeList.Count > 0)
			{
				xml += "";

				for (int i = 0; i < timeNodeList.Count; i++)
				{
					xml += timeNodeList[i].ToString();
				}

				xml += "";
			}

			if (buildElementList.Count > 0)
			{
				xml += "";

				for (int i = 0; i < buildElementList.Count; i++)
				{
					xml += buildElementList[i].ToString();
				}

				xml += "";
			}

			// This closing piece is appended whether or not either list has items.
			xml += "";

			return xml;
		}
	}
}
