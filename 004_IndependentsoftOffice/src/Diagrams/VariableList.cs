/*
 * Models the diagram varLst element: layout flags and limits such as animation level, one-by-one
 * animation, the bullet and org-chart switches, child counts, direction, hierarchy branching and
 * resize handles. The internal constructor walks the reader forward until the closing varLst tag
 * in the diagram namespace. It turns the val attribute of each recognized child into a field
 * through DiagramsEnumUtil or int.Parse. Each field keeps a sentinel (false, int.MinValue or an
 * enum's None) that means "not set", and ToString writes only the fields that differ from it.
 * Clone copies every field, including the flag that remembers an empty dir element.
 */
using System;
using System.Xml;


namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// An element of type is made up of a set of child elements, one for each item in the variable list.
	/// </summary>
	public class VariableList : ILayoutNodeElement
	{
		/// <summary>
		/// The two boolean switches are written only when true, as val="1", so false and "absent"
		/// produce the same output.
		/// </summary>
		private bool showInsertBullet;
		/// <summary>
		/// Set whenever a dir element is read, even one without val, so ToString can write an empty
		/// &lt;dgm:dir/&gt; while direction stays None.
		/// </summary>
		private bool directionPresent;
		private bool showOrganizationChartUserInterface;
		private AnimationLevel animationLevel =  AnimationLevel.None;
		private OneByOneAnimation oneByOneAnimation = OneByOneAnimation.None;
		/// <summary>
		/// int.MinValue stands for "not set" for both child counts; ToString writes any larger
		/// value, including 0 and negatives.
		/// </summary>
		private int maximumChildrenCount =  int.MinValue;
		private int preferredChildrenCount = int.MinValue;
		private Direction direction = Direction.None;
		private HierarchyBranchStyle hierarchyBranchStyle = HierarchyBranchStyle.None;
		private ShapeResizeStyle shapeResizeStyle = ShapeResizeStyle.None;

		public VariableList()
		{
		}

		/// <summary>
		/// Used when reading; Parse stops on the varLst end tag or on a self-closing varLst
		/// element.
		/// </summary>
		internal VariableList(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each pass handles the current node if it is a recognized child start tag, then stops at
		/// the varLst end or empty element, or else moves on with Read. A child that appears twice
		/// overwrites the earlier value. A child whose val is missing or empty leaves its field at
		/// the sentinel.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endKey = "varLst";

			while (true)
			{
				if (reader.XmlReader.IsStartElement() &&
					reader.XmlReader.LocalName == "animLvl" &&
					reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						animationLevel = DiagramsEnumUtil.ParseAnimationLevel(aval);
					}
				}
				else if (reader.XmlReader.IsStartElement() &&
						reader.XmlReader.LocalName == "animOne" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						oneByOneAnimation = DiagramsEnumUtil.ParseOneByOneAnimation(aval);
					}
				}

				else if (reader.XmlReader.IsStartElement() &&
						reader.XmlReader.LocalName == "bulletEnabled" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						// DiagramsEnumUtil.ParseBoolean converts the text; a false result leaves
						// the field false, which is the same as having no element.
						showInsertBullet = DiagramsEnumUtil.ParseBoolean(aval);
					}
				}

				else if (reader.XmlReader.IsStartElement() &&
						reader.XmlReader.LocalName == "chMax" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						// int.Parse throws on text that is not an integer, so a bad chMax ends the
						// parse with an exception.
						maximumChildrenCount = int.Parse(aval);
					}
				}

				else if (reader.XmlReader.IsStartElement() &&
						reader.XmlReader.LocalName == "chPref" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						preferredChildrenCount = int.Parse(aval);
					}
				}

				else if (reader.XmlReader.IsStartElement() &&
						reader.XmlReader.LocalName == "dir" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					// Recorded before the val check so that a dir element with no val is still
					// remembered.
					directionPresent = true;
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						direction = DiagramsEnumUtil.ParseDirection(aval);
					}
				}

				else if (reader.XmlReader.IsStartElement() &&
						reader.XmlReader.LocalName == "hierBranch" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						hierarchyBranchStyle = DiagramsEnumUtil.ParseHierarchyBranchStyle(aval);
					}
				}

				else if (reader.XmlReader.IsStartElement() &&
						reader.XmlReader.LocalName == "orgChart" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						showOrganizationChartUserInterface = DiagramsEnumUtil.ParseBoolean(aval);
					}
				}

				else if (reader.XmlReader.IsStartElement() &&
						reader.XmlReader.LocalName == "resizeHandles" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						shapeResizeStyle = DiagramsEnumUtil.ParseShapeResizeStyle(aval);
					}
				}

				// Runs after the child checks on every pass, so with a self-closing <dgm:varLst/>
				// the loop ends without calling Read.
				if (reader.XmlReader.LocalName == endKey &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" &&
						(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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
		/// Every field is a value type, so a field-by-field copy gives a fully independent
		/// instance.
		/// </summary>
		public VariableList Clone()
		{
			VariableList variableList = new VariableList();

			variableList.animationLevel = animationLevel;
			variableList.oneByOneAnimation = oneByOneAnimation;
			variableList.showInsertBullet = showInsertBullet;
			variableList.maximumChildrenCount = maximumChildrenCount;			
			variableList.preferredChildrenCount = preferredChildrenCount;
			variableList.direction = direction;
			variableList.directionPresent = directionPresent;
			variableList.hierarchyBranchStyle = hierarchyBranchStyle;
			variableList.showOrganizationChartUserInterface = showOrganizationChartUserInterface;
			variableList.shapeResizeStyle = shapeResizeStyle;

			return variableList;
		}

		/// <summary>
		/// An explicit interface implementation, so code holding an ILayoutNodeElement gets a
		/// VariableList copy.
		/// </summary>
		ILayoutNodeElement ILayoutNodeElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Writes the children in a fixed order (orgChart, chMax, chPref, bulletEnabled, dir,
		/// hierBranch, animOne, animLvl, resizeHandles), whatever order they were read in. With
		/// nothing set the result is just &lt;dgm:varLst&gt;&lt;/dgm:varLst&gt;.
		/// </summary>
		public override string ToString()
		{
			string text = "<dgm:varLst>";

			if(showOrganizationChartUserInterface)
			{
				text += "<dgm:orgChart val=\"1\"/>";
			}

			// Example: a MaximumChildrenCount of 0 writes <dgm:chMax val="0"/>, and the default
			// int.MinValue writes nothing.
			if (maximumChildrenCount > Int32.MinValue)
			{
				text += "<dgm:chMax val=\"" + maximumChildrenCount.ToString() + "\"/>";
			}

			if (preferredChildrenCount > Int32.MinValue)
			{
				text += "<dgm:chPref val=\"" + preferredChildrenCount.ToString() + "\"/>";
			}

			if (showInsertBullet)
			{
				text += "<dgm:bulletEnabled val=\"1\"/>";
			}

			if(direction != Direction.None)
			{
				// A real direction takes precedence over the presence flag; directionPresent
				// decides whether an empty dir is written only when direction is None.
				text += "<dgm:dir val=\"" + DiagramsEnumUtil.ParseDirection(direction) + "\"/>";
			}
			else if(directionPresent)
			{
				// Setting Direction back to None through the property does not clear
				// directionPresent, so a list read with a dir element still writes this empty tag.
				text += "<dgm:dir/>";
			}

			if (hierarchyBranchStyle != HierarchyBranchStyle.None)
			{
				text += "<dgm:hierBranch val=\"" + DiagramsEnumUtil.ParseHierarchyBranchStyle(hierarchyBranchStyle) + "\"/>";
			}

			if (oneByOneAnimation != OneByOneAnimation.None)
			{
				text += "<dgm:animOne val=\"" + DiagramsEnumUtil.ParseOneByOneAnimation(oneByOneAnimation) + "\"/>";
			}

			if (animationLevel != AnimationLevel.None)
			{
				text += "<dgm:animLvl val=\"" + DiagramsEnumUtil.ParseAnimationLevel(animationLevel) + "\"/>";
			}

			if (shapeResizeStyle != ShapeResizeStyle.None)
			{
				text += "<dgm:resizeHandles val=\"" + DiagramsEnumUtil.ParseShapeResizeStyle(shapeResizeStyle) + "\"/>";
			}

			text += "</dgm:varLst>";

			return text;
		}

		/// <summary>
		/// Gets or sets the level of animation.
		/// </summary>
		public AnimationLevel AnimationLevel
		{
			get { return animationLevel; }
			set { animationLevel = value; }
		}

		/// <summary>
		/// Gets or sets the animation style.
		/// </summary>
		public OneByOneAnimation OneByOneAnimation
		{
			get { return oneByOneAnimation; }
			set { oneByOneAnimation = value; }
		}

		/// <summary>
		/// Gets or sets indicates whether the ability to add new text items with 1-bullet spacing sholud be displayed.
		/// </summary>
		public bool ShowInsertBullet
		{
			get { return showInsertBullet; }
			set { showInsertBullet = value; }
		}

		/// <summary>
		/// Gets or sets the maximum number of children.
		/// </summary>
		public int MaximumChildrenCount
		{
			get { return maximumChildrenCount; }
			set { maximumChildrenCount = value; }
		}

		/// <summary>
		/// Gets or sets the prefered or default number of children.
		/// </summary>
		public int PreferredChildrenCount
		{
			get { return preferredChildrenCount; }
			set { preferredChildrenCount = value; }
		}

		/// <summary>
		/// Gets or sets the diagram flow.
		/// </summary>
		public Direction Direction
		{
			get { return direction; }
			set { direction = value; }
		}

		/// <summary>
		/// Gets or sets the type of hierarchy branching layout.
		/// </summary>
		public HierarchyBranchStyle HierarchyBranchStyle
		{
			get { return hierarchyBranchStyle; }
			set { hierarchyBranchStyle = value; }
		}

		/// <summary>
		/// Gets or sets the up/down arrows for promoting or demoting text when in ORG chart mode.
		/// </summary>
		public bool ShowOrganizationChartUserInterface
		{
			get { return showOrganizationChartUserInterface; }
			set { showOrganizationChartUserInterface = value; }
		}

		/// <summary>
		/// Gets or sets the method how shape is resized during scaling.
		/// </summary>
		public ShapeResizeStyle ShapeResizeStyle
		{
			get { return shapeResizeStyle; }
			set { shapeResizeStyle = value; }
		}
	}
}
