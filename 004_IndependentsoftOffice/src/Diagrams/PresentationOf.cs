/*
 * Holds the list-valued attributes of a diagram presOf element as arrays. It fills them from the
 * reader's current element and writes them back as a self-closing dgm:presOf tag. The public
 * constructor leaves every array null, which means the attribute is absent. Clone copies each
 * array, while the properties hand out and accept the arrays themselves.
 */
using System;

namespace Independentsoft.Office.Diagrams
{
	public class PresentationOf : IElement, ILayoutNodeElement
	{
		/// <summary>
		/// Each array is null when its attribute was missing or empty; otherwise it holds the
		/// values DiagramsEnumUtil converted from that one attribute.
		/// </summary>
		private AxisType[] axis;	
		private int[] count;
		private bool[] hideLastTransition;
		private ElementType[] pointType;
		/// <summary>
		/// Filled from the st attribute, while step below comes from the step attribute.
		/// </summary>
		private int[] start;
		private int[] step;

		public PresentationOf()
		{
		}

		internal PresentationOf(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startTag = "presOf";

			// All attributes are read first, while the reader still sits on the presOf start tag;
			// once the loop below moves the reader, GetAttribute would look at another node.
			string axisAttribute = reader.XmlReader.GetAttribute("axis");
			string countAttribute = reader.XmlReader.GetAttribute("cnt");	
			string hideLastTransAttribute = reader.XmlReader.GetAttribute("hideLastTrans");
			string pointTypeAttribute = reader.XmlReader.GetAttribute("ptType");	
			string stepAttribute = reader.XmlReader.GetAttribute("st");	
			string stepSizeAttribute = reader.XmlReader.GetAttribute("step");	

			// An empty attribute is treated like a missing one, so the field stays null and
			// ToString leaves it out.
			if (axisAttribute != null && axisAttribute.Length > 0)
			{
				axis = DiagramsEnumUtil.ParseAxisTypes(axisAttribute);
			}	

			if (countAttribute != null && countAttribute.Length > 0)
			{
				count = DiagramsEnumUtil.ParseInts(countAttribute);
			}

			if (hideLastTransAttribute != null && hideLastTransAttribute.Length > 0)
			{
				hideLastTransition = DiagramsEnumUtil.ParseBooleans(hideLastTransAttribute);
			}	

			if (pointTypeAttribute != null && pointTypeAttribute.Length > 0)
			{
				pointType = DiagramsEnumUtil.ParseElementTypes(pointTypeAttribute);
			}

			if (stepAttribute != null && stepAttribute.Length > 0)
			{
				start = DiagramsEnumUtil.ParseInts(stepAttribute);
			}

			if (stepSizeAttribute != null && stepSizeAttribute.Length > 0)
			{
				step = DiagramsEnumUtil.ParseInts(stepSizeAttribute);
			}

			// Skips any child content and stops on the presOf end tag, or on the start tag itself
			// when presOf is self-closing, leaving the reader on that node rather than past it.
			while (true)
			{
				if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Each non-null array is copied into a new array of the same length, so changing an
		/// element of the clone does not reach this instance; null arrays stay null.
		/// </summary>
		public PresentationOf Clone()
		{
			PresentationOf presentationOf = new PresentationOf();

			if (axis != null)
			{
				presentationOf.axis = new AxisType[axis.Length];
				Array.Copy(axis, presentationOf.axis, axis.Length);
			}

			if (this.count != null)
			{
				presentationOf.count = new int[this.count.Length];
				Array.Copy(this.count, presentationOf.count, this.count.Length);
			}

			if (hideLastTransition != null)
			{
				presentationOf.hideLastTransition = new bool[hideLastTransition.Length];
				Array.Copy(hideLastTransition, presentationOf.hideLastTransition, hideLastTransition.Length);
			}

			if (pointType != null)
			{
				presentationOf.pointType = new ElementType[pointType.Length];
				Array.Copy(pointType, presentationOf.pointType, pointType.Length);
			}

			if (this.start != null)
			{
				presentationOf.start = new int[this.start.Length];
				Array.Copy(this.start, presentationOf.start, this.start.Length);
			}

			if (this.step != null)
			{
				presentationOf.step = new int[this.step.Length];
				Array.Copy(this.step, presentationOf.step, this.step.Length);
			}

			return presentationOf;
		}

		IElement IElement.Clone()
		{
			return Clone();
		}

		ILayoutNodeElement ILayoutNodeElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Attributes go out in the order axis, ptType, hideLastTrans, st, cnt, step, each only
		/// when its array has at least one item; with nothing set the result is just
		/// &lt;dgm:presOf/&gt;.
		/// </summary>
		public override string ToString()
		{
			string body = "";

            if (axis != null && axis.Length > 0)
            {
                body += " axis=\"" + DiagramsEnumUtil.ParseAxisTypes(axis) + "\"";
            }

            if (pointType != null && pointType.Length > 0)
            {
                body += " ptType=\"" + DiagramsEnumUtil.ParseElementTypes(pointType) + "\"";
            }

            if (hideLastTransition != null && hideLastTransition.Length > 0)
            {
                body += " hideLastTrans=\"" + DiagramsEnumUtil.ParseBooleans(hideLastTransition) + "\"";
            }

            if (start != null && start.Length > 0)
            {
                body += " st=\"" + DiagramsEnumUtil.ParseInts(start) + "\"";
            }

            if (count != null && count.Length > 0)
			{
				body += " cnt=\"" + DiagramsEnumUtil.ParseInts(count) + "\"";
			}

            if (step != null && step.Length > 0)
            {
                body += " step=\"" + DiagramsEnumUtil.ParseInts(step) + "\"";
			}

			return "<dgm:presOf" + body + "/>";
		}

        /// <summary>
        /// Getters and setters pass the array reference without copying, so changing an element of
        /// a returned array changes this object.
        /// </summary>
        public AxisType[] Axis
        {
            get { return axis; }
            set { axis = value; }
        }

        public int[] Count
        {
            get { return count; }
            set { count = value; }
        }

        public bool[] HideLastTransition
        {
            get { return hideLastTransition; }
            set { hideLastTransition = value; }
        }

        public ElementType[] PointType
        {
            get { return pointType; }
            set { pointType = value; }
        }

        public int[] Start
        {
            get { return start; }
            set { start = value; }
        }

        public int[] Step
        {
            get { return step; }
            set { step = value; }
        }
    }
}
