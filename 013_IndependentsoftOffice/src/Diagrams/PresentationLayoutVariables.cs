/*
 * Holds the layout variables of a diagram node as plain values: enum fields default to None,
 * counts to int.MinValue and flags to false, each meaning "not given". The Reader constructor
 * fills them from child elements that carry a val attribute, and Clone copies every field.
 * ToString writes back only the values that differ from those defaults, so a round trip drops
 * anything left at its default.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams;

public class PresentationLayoutVariables
{
	private AnimationLevel animationLevel = AnimationLevel.None;

	private OneByOneAnimation oneByOneAnimation = OneByOneAnimation.None;

	/// <summary>
	/// Defaults to false, and ToString emits bulletEnabled only when it is true, so an explicit
	/// false read from XML is written back as nothing.
	/// </summary>
	private bool showInsertBullet;

	/// <summary>
	/// int.MinValue is the unset marker. ToString writes chMax only when the value is greater than
	/// it, so 0 or a negative count is still written, while an untouched field is not.
	/// </summary>
	private int maximumChildrenCount = int.MinValue;

	private int preferredChildrenCount = int.MinValue;

	private Direction direction = Direction.None;

	private HierarchyBranchStyle hierarchyBranchStyle = HierarchyBranchStyle.None;

	private bool showOrganizationChartUserInterface;

	private ShapeResizeStyle shapeResizeStyle = ShapeResizeStyle.None;

	public AnimationLevel AnimationLevel
	{
		get
		{
			return animationLevel;
		}
		set
		{
			animationLevel = value;
		}
	}

	public OneByOneAnimation OneByOneAnimation
	{
		get
		{
			return oneByOneAnimation;
		}
		set
		{
			oneByOneAnimation = value;
		}
	}

	public bool ShowInsertBullet
	{
		get
		{
			return showInsertBullet;
		}
		set
		{
			showInsertBullet = value;
		}
	}

	public int MaximumChildrenCount
	{
		get
		{
			return maximumChildrenCount;
		}
		set
		{
			maximumChildrenCount = value;
		}
	}

	public int PreferredChildrenCount
	{
		get
		{
			return preferredChildrenCount;
		}
		set
		{
			preferredChildrenCount = value;
		}
	}

	public Direction Direction
	{
		get
		{
			return direction;
		}
		set
		{
			direction = value;
		}
	}

	public HierarchyBranchStyle HierarchyBranchStyle
	{
		get
		{
			return hierarchyBranchStyle;
		}
		set
		{
			hierarchyBranchStyle = value;
		}
	}

	public bool ShowOrganizationChartUserInterface
	{
		get
		{
			return showOrganizationChartUserInterface;
		}
		set
		{
			showOrganizationChartUserInterface = value;
		}
	}

	public ShapeResizeStyle ShapeResizeStyle
	{
		get
		{
			return shapeResizeStyle;
		}
		set
		{
			shapeResizeStyle = value;
		}
	}

	public PresentationLayoutVariables()
	{
	}

	internal PresentationLayoutVariables(Reader reader)
	{
		Parse(reader);
	}

	/// <summary>
	/// Reads forward from the current node until the end of a varLst element or a self-closing
	/// varLst. It matches each diagram-namespace child by local name and takes its val attribute.
	/// Children not listed here are passed over by the Read at the end of each pass, and a repeated
	/// child simply overwrites the earlier value.
	/// </summary>
	private void Parse(Reader reader)
	{
		string localName = "varLst";
		while (true)
		{
			if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "animLvl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				string attribute = reader.XmlReader.GetAttribute("val");
				// A missing or empty val leaves the field at its default, so <dgm:animLvl/>
				// changes nothing.
				if (attribute != null && attribute.Length > 0)
				{
					animationLevel = Enums.ParseAnimationLevel(attribute);
				}
			}
			else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "animOne" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				string attribute2 = reader.XmlReader.GetAttribute("val");
				if (attribute2 != null && attribute2.Length > 0)
				{
					oneByOneAnimation = Enums.ParseOneByOneAnimation(attribute2);
				}
			}
			else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bulletEnabled" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				string attribute3 = reader.XmlReader.GetAttribute("val");
				if (attribute3 != null && attribute3.Length > 0)
				{
					showInsertBullet = Enums.ParseBool(attribute3);
				}
			}
			else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "chMax" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				string attribute4 = reader.XmlReader.GetAttribute("val");
				// int.Parse throws FormatException on text such as "two" and OverflowException for
				// values outside the Int32 range, and the exception escapes the constructor. A
				// value of "4" yields 4.
				if (attribute4 != null && attribute4.Length > 0)
				{
					maximumChildrenCount = int.Parse(attribute4);
				}
			}
			else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "chPref" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				string attribute5 = reader.XmlReader.GetAttribute("val");
				if (attribute5 != null && attribute5.Length > 0)
				{
					preferredChildrenCount = int.Parse(attribute5);
				}
			}
			else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dir" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				string attribute6 = reader.XmlReader.GetAttribute("val");
				if (attribute6 != null && attribute6.Length > 0)
				{
					direction = Enums.ParseDirection(attribute6);
				}
			}
			else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hierBranch" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				string attribute7 = reader.XmlReader.GetAttribute("val");
				if (attribute7 != null && attribute7.Length > 0)
				{
					hierarchyBranchStyle = Enums.ParseHierarchyBranchStyle(attribute7);
				}
			}
			else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "orgChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				string attribute8 = reader.XmlReader.GetAttribute("val");
				if (attribute8 != null && attribute8.Length > 0)
				{
					showOrganizationChartUserInterface = Enums.ParseBool(attribute8);
				}
			}
			else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "resizeHandles" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				string attribute9 = reader.XmlReader.GetAttribute("val");
				if (attribute9 != null && attribute9.Length > 0)
				{
					shapeResizeStyle = Enums.ParseShapeResizeStyle(attribute9);
				}
			}
			// This check comes after the child tests, so a self-closing varLst, whose start
			// element matches none of them, ends the loop on the first pass without reading past
			// it.
			if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
			{
				break;
			}
			reader.XmlReader.Read();
		}
	}

	/// <summary>
	/// Every field is a value type, so this memberwise copy is fully independent of the source.
	/// </summary>
	public PresentationLayoutVariables Clone()
	{
		return new PresentationLayoutVariables
		{
			animationLevel = animationLevel,
			oneByOneAnimation = oneByOneAnimation,
			showInsertBullet = showInsertBullet,
			maximumChildrenCount = maximumChildrenCount,
			preferredChildrenCount = preferredChildrenCount,
			direction = direction,
			hierarchyBranchStyle = hierarchyBranchStyle,
			showOrganizationChartUserInterface = showOrganizationChartUserInterface,
			shapeResizeStyle = shapeResizeStyle
		};
	}

	/// <summary>
	/// Elements are written in a fixed order that differs from the order Parse checks them in.
	/// Parse accepts them in any order, so the sequence here only affects the output text.
	/// </summary>
	public override string ToString()
	{
		string text = "<dgm:presLayoutVars>";
		if (showOrganizationChartUserInterface)
		{
			// Boolean flags are written as val="1", and a false flag is omitted rather than
			// written as 0.
			text += "<dgm:orgChart val=\"1\"/>";
		}
		if (maximumChildrenCount > int.MinValue)
		{
			// For example, maximumChildrenCount = 3 appends <dgm:chMax val="3"/>, with the int
			// turned into text by string concatenation.
			text = text + "<dgm:chMax val=\"" + maximumChildrenCount + "\"/>";
		}
		if (preferredChildrenCount > int.MinValue)
		{
			text = text + "<dgm:chPref val=\"" + preferredChildrenCount + "\"/>";
		}
		if (showInsertBullet)
		{
			text += "<dgm:bulletEnabled val=\"1\"/>";
		}
		// Each enum is written only when it is not None, using the matching Enums converter for
		// the attribute text.
		if (direction != Direction.None)
		{
			text = text + "<dgm:dir val=\"" + Enums.ConvertDirectionToString(direction) + "\"/>";
		}
		if (hierarchyBranchStyle != HierarchyBranchStyle.None)
		{
			text = text + "<dgm:hierBranch val=\"" + Enums.ConvertHierarchyBranchStyleToString(hierarchyBranchStyle) + "\"/>";
		}
		if (oneByOneAnimation != OneByOneAnimation.None)
		{
			text = text + "<dgm:animOne val=\"" + Enums.ConvertOneByOneAnimationToString(oneByOneAnimation) + "\"/>";
		}
		if (animationLevel != AnimationLevel.None)
		{
			text = text + "<dgm:animLvl val=\"" + Enums.ConvertAnimationLevelToString(animationLevel) + "\"/>";
		}
		if (shapeResizeStyle != ShapeResizeStyle.None)
		{
			text = text + "<dgm:resizeHandles val=\"" + Enums.ConvertShapeResizeStyleToString(shapeResizeStyle) + "\"/>";
		}
		return text + "</dgm:presLayoutVars>";
	}
}
