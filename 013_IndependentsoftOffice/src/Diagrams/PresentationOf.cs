/*
 * Models a presOf layout element, whose data sits entirely in six list-valued attributes (axis,
 * cnt, hideLastTrans, ptType, st, step), each held as an array. The Reader constructor fills the
 * arrays through Enums list parsers and then skips to the element's end. Clone copies each array,
 * so the copy shares none with the source, and ToString writes a self-closing dgm:presOf
 * containing only the non-empty lists. The explicit IElement and ILayoutNodeElement Clone members
 * let the class be copied through either interface.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Diagrams;

public class PresentationOf : IElement, ILayoutNodeElement
{
	private AxisType[] axis;

	private int[] count;

	private bool[] hideLastTransition;

	private ElementType[] pointType;

	private int[] start;

	private int[] step;

	/// <summary>
	/// The array setters store the caller's array itself, so later changes to that array show in
	/// this object until Clone is used.
	/// </summary>
	public AxisType[] Axis
	{
		get
		{
			return axis;
		}
		set
		{
			axis = value;
		}
	}

	public int[] Count
	{
		get
		{
			return count;
		}
		set
		{
			count = value;
		}
	}

	public bool[] HideLastTransition
	{
		get
		{
			return hideLastTransition;
		}
		set
		{
			hideLastTransition = value;
		}
	}

	public ElementType[] PointType
	{
		get
		{
			return pointType;
		}
		set
		{
			pointType = value;
		}
	}

	public int[] Start
	{
		get
		{
			return start;
		}
		set
		{
			start = value;
		}
	}

	public int[] Step
	{
		get
		{
			return step;
		}
		set
		{
			step = value;
		}
	}

	public PresentationOf()
	{
	}

	internal PresentationOf(Reader reader)
	{
		Parse(reader);
	}

	/// <summary>
	/// Attributes are read before the loop, while the reader still sits on the presOf start tag,
	/// and a missing or empty attribute leaves its array null. The loop has no child handling: it
	/// reads forward until the presOf end tag, or stops at once on a self-closing presOf.
	/// </summary>
	private void Parse(Reader reader)
	{
		string localName = "presOf";
		string attribute = reader.XmlReader.GetAttribute("axis");
		string attribute2 = reader.XmlReader.GetAttribute("cnt");
		string attribute3 = reader.XmlReader.GetAttribute("hideLastTrans");
		string attribute4 = reader.XmlReader.GetAttribute("ptType");
		string attribute5 = reader.XmlReader.GetAttribute("st");
		string attribute6 = reader.XmlReader.GetAttribute("step");
		if (attribute != null && attribute.Length > 0)
		{
			axis = Enums.ParseAxes(attribute);
		}
		if (attribute2 != null && attribute2.Length > 0)
		{
			count = Enums.ParseInts(attribute2);
		}
		if (attribute3 != null && attribute3.Length > 0)
		{
			hideLastTransition = Enums.ParseBools(attribute3);
		}
		if (attribute4 != null && attribute4.Length > 0)
		{
			pointType = Enums.ParsePointTypes(attribute4);
		}
		if (attribute5 != null && attribute5.Length > 0)
		{
			start = Enums.ParseInts(attribute5);
		}
		if (attribute6 != null && attribute6.Length > 0)
		{
			step = Enums.ParseInts(attribute6);
		}
		while (true)
		{
			if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
			{
				break;
			}
			reader.XmlReader.Read();
		}
	}

	/// <summary>
	/// Array.Copy into a fresh array of the same length gives each list its own storage, and a null
	/// array stays null in the copy.
	/// </summary>
	public PresentationOf Clone()
	{
		PresentationOf presentationOf = new PresentationOf();
		if (axis != null)
		{
			presentationOf.axis = new AxisType[axis.Length];
			Array.Copy(axis, 0, presentationOf.axis, 0, axis.Length);
		}
		if (count != null)
		{
			presentationOf.count = new int[count.Length];
			Array.Copy(count, 0, presentationOf.count, 0, count.Length);
		}
		if (hideLastTransition != null)
		{
			presentationOf.hideLastTransition = new bool[hideLastTransition.Length];
			Array.Copy(hideLastTransition, 0, presentationOf.hideLastTransition, 0, hideLastTransition.Length);
		}
		if (pointType != null)
		{
			presentationOf.pointType = new ElementType[pointType.Length];
			Array.Copy(pointType, 0, presentationOf.pointType, 0, pointType.Length);
		}
		if (start != null)
		{
			presentationOf.start = new int[start.Length];
			Array.Copy(start, 0, presentationOf.start, 0, start.Length);
		}
		if (step != null)
		{
			presentationOf.step = new int[step.Length];
			Array.Copy(step, 0, presentationOf.step, 0, step.Length);
		}
		return presentationOf;
	}

	/// <summary>
	/// Both explicit implementations return the typed Clone, so a copy made through either
	/// interface is the same array-copying clone.
	/// </summary>
	IElement IElement.Clone()
	{
		return Clone();
	}

	ILayoutNodeElement ILayoutNodeElement.Clone()
	{
		return Clone();
	}

	public override string ToString()
	{
		string text = "";
		// A null array and an empty one are treated alike, so an empty list set through the
		// property produces no attribute.
		if (axis != null && axis.Length != 0)
		{
			text = text + " axis=\"" + Enums.ConvertAxesToString(axis) + "\"";
		}
		if (pointType != null && pointType.Length != 0)
		{
			text = text + " ptType=\"" + Enums.ConvertType(pointType) + "\"";
		}
		if (hideLastTransition != null && hideLastTransition.Length != 0)
		{
			text = text + " hideLastTrans=\"" + Enums.ConvertBoolToString(hideLastTransition) + "\"";
		}
		if (count != null && count.Length != 0)
		{
			text = text + " cnt=\"" + Enums.ConvertIntsToString(count) + "\"";
		}
		if (step != null && step.Length != 0)
		{
			text = text + " step=\"" + Enums.ConvertIntsToString(step) + "\"";
		}
		if (start != null && start.Length != 0)
		{
			text = text + " st=\"" + Enums.ConvertIntsToString(start) + "\"";
		}
		return "<dgm:presOf" + text + "/>";
	}
}
