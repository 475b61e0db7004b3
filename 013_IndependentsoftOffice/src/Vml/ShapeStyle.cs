/*
 * Holds the settings of a VML shape style attribute as typed fields and converts them to and from
 * the semicolon-separated "name:value" text form. The string constructor splits that text and
 * fills the matching fields, using VmlUtil parsers for the enumerated and flag values. ToString
 * writes the set fields back in its own fixed order, passing text through Validator.Escape and
 * enumerated values through VmlUtil formatters. Clone copies every field into a new instance.
 * "Unset" is null for text, None for enumerated values and false for flags, and those are exactly
 * the values ToString leaves out.
 */
using System;
using System.Linq;

namespace Independentsoft.Office.Vml {
	/// <summary>
	/// Represents style element.
	/// </summary>	
	public class ShapeStyle
	{
		/// <summary>
		/// Text along the bottom margin.
		/// </summary>	
		public string BottomMargin
		{
			// Like every text property here, the setter stores the value unchecked; assigning null
			// removes the margin-bottom entry from ToString output.
			get{ return bottomMargin; }
			set{ bottomMargin = value; }
		}

		/// <summary>
		/// Horizontal position relative to relative-to.
		/// </summary>	
		public HorizontalPosition HorizontalPosition
		{
			// Left at None, the default, ToString writes no mso-position-horizontal entry.
			get{ return horizontalPosition; }
			set{ horizontalPosition = value; }
		}

		/// <summary>
		/// Left position.
		/// </summary>	
		public string Left
		{
			// Stored as text, so units and sign are whatever the caller or the parsed style
			// supplied.
			get{ return left; }
			set{ left = value; }
		}

		/// <summary>
		/// Text along the left margin.
		/// </summary>	
		public string LeftMargin
		{
			get{ return leftMargin; }
			set{ leftMargin = value; }
		}

		/// <summary>
		/// Relative horizontal position.
		/// </summary>	
		public RelativeHorizontalPosition RelativeHorizontalPosition
		{
			// Parsed from and written as mso-position-horizontal-relative; None means the entry is
			// omitted.
			get{ return relativeHorizontalPosition; }
			set{ relativeHorizontalPosition = value; }
		}

		/// <summary>
		/// Vertical position relative to relative-to2.
		/// </summary>	
		public VerticalPosition VerticalPosition
		{
			// Written as mso-position-vertical only when not None.
			get{ return verticalPosition; }
			set{ verticalPosition = value; }
		}

		/// <summary>
		/// Relative vertical position.
		/// </summary>	
		public RelativeVerticalPosition RelativeVerticalPosition
		{
			// Written as mso-position-vertical-relative only when not None.
			get{ return relativeVerticalPosition; }
			set{ relativeVerticalPosition = value; }
		}

		/// <summary>
		/// Text along the right margin.
		/// </summary>	
		public string RightMargin
		{
			get{ return rightMargin; }
			set{ rightMargin = value; }
		}

		/// <summary>
		/// Top position.
		/// </summary>	
		public string Top
		{
			get{ return top; }
			set{ top = value; }
		}

		/// <summary>
		/// Text along the top margin.
		/// </summary>	
		public string TopMargin
		{
			get{ return topMargin; }
			set{ topMargin = value; }
		}

		/// <summary>
		/// Height.
		/// </summary>	
		public string Height
		{
			// Kept as text, with no numeric parsing or range check.
			get{ return height; }
			set{ height = value; }
		}

		/// <summary>
		/// Bottom wrap distance from text.
		/// </summary>	
		public string BottomWrapDistance
		{
			// Maps to mso-wrap-distance-bottom in both parsing and ToString.
			get{ return bottomWrapDistance; }
			set{ bottomWrapDistance = value; }
		}

		/// <summary>
		/// Left wrap distance from text.
		/// </summary>	
		public string LeftWrapDistance
		{
			get{ return leftWrapDistance; }
			set{ leftWrapDistance = value; }
		}

		/// <summary>
		/// Right wrap distance from text.
		/// </summary>	
		public string RightWrapDistance
		{
			get{ return rightWrapDistance; }
			set{ rightWrapDistance = value; }
		}

		/// <summary>
		/// Top wrap distance from text.
		/// </summary>	
		public string TopWrapDistance
		{
			get{ return topWrapDistance; }
			set{ topWrapDistance = value; }
		}

		/// <summary>
		/// Specifies whether the wrap has been edited.
		/// </summary>	
		public bool IsWrapEdited
		{
			// Setting false does not produce an explicit false entry: ToString writes
			// mso-wrap-edited only when this is true.
			get{ return isWrapEdited; }
			set{ isWrapEdited = value; }
		}

		/// <summary>
		/// Wrap style.
		/// </summary>	
		public WrapStyle WrapStyle
		{
			// Maps to mso-wrap-style; None means no entry.
			get{ return wrapStyle; }
			set{ wrapStyle = value; }
		}

		/// <summary>
		/// Type of positioning.
		/// </summary>	
		public Position Position
		{
			// ToString emits position first when it is not None.
			get{ return position; }
			set{ position = value; }
		}

		/// <summary>
		/// Rotation.
		/// </summary>	
		public string Rotation
		{
			// Kept as the raw text from the style or the caller; no angle arithmetic is done here.
			get{ return rotation; }
			set{ rotation = value; }
		}

		/// <summary>
		/// Visibility.
		/// </summary>	
		public Visibility Visibility
		{
			get{ return visibility; }
			set{ visibility = value; }
		}

		/// <summary>
		/// Width.
		/// </summary>	
		public string Width
		{
			get{ return width; }
			set{ width = value; }
		}

		/// <summary>
		/// Z-order position. Positive Z values are above the document text, and negative Z values are below.
		/// </summary>	
		public string ZIndex
		{
			// Stored as a string, so the sign rule in the summary is not checked by this class.
			get{ return zIndex; }
			set{ zIndex = value; }
		}

		/// <summary>
		/// Flip.
		/// </summary>	
		public Flip Flip
		{
			get{ return flip; }
			set{ flip = value; }
		}

		/// <summary>
		/// Text layout.
		/// </summary>	
		public TextDirection TextDirection
		{
			// Maps to the direction entry, not to a layout-flow entry.
			get{ return textDirection; }
			set{ textDirection = value; }
		}

		/// <summary>
		/// Line layout and width behavior during export and import.
		/// </summary>	
		public TextLayoutFlow TextLayoutFlow
		{
			// Maps to layout-flow.
			get{ return textLayoutFlow; }
			set{ textLayoutFlow = value; }
		}

		/// <summary>
		/// Behavior of text layout when the shape is rotated vertically 90 degrees or 270 degrees.
		/// </summary>	
		public AlternateTextDirection AlternateTextDirection
		{
			// Maps to the layout-flow-alt entry, which differs from the mso-layout-flow-alt entry
			// behind AlternateTextLayoutFlow.
			get{ return alternateTextDirection; }
			set{ alternateTextDirection = value; }
		}

		/// <summary>
		/// Specifies whether or not to fit shape exactly to containing text.
		/// </summary>	
		public bool FitShapeToText
		{
			// Written as fit-shape-to-text:t when true, and nothing when false.
			get{ return fitShapeToText; }
			set{ fitShapeToText = value; }
		}

		/// <summary>
		/// Specifies whether to shrink the text on overflow.
		/// </summary>	
		public bool FitTextToShape
		{
			// Parsed from and written as the shrinkfit entry.
			get{ return fitTextToShape; }
			set{ fitTextToShape = value; }
		}

		/// <summary>
		/// Alternate text layout flow.
		/// </summary>	
		public AlternateTextLayoutFlow AlternateTextLayoutFlow
		{
			// Maps to mso-layout-flow-alt.
			get{ return alternateTextLayoutFlow; }
			set{ alternateTextLayoutFlow = value; }
		}

		/// <summary>
		/// Next text box in the linked chain.
		/// </summary>	
		public string NextTextBox
		{
			// Held as text; the class does not resolve or check the referenced text box.
			get{ return nextTextBox; }
			set{ nextTextBox = value; }
		}

		/// <summary>
		/// Text Rotation.
		/// </summary>	
		public TextRotation TextRotation
		{
			get{ return textRotation; }
			set{ textRotation = value; }
		}

		/// <summary>
		/// Text Scale.
		/// </summary>	
		public string TextScale
		{
			// Held as unparsed text.
			get{ return textScale; }
			set{ textScale = value; }
		}

		/// <summary>
		/// Vertical text anchor.
		/// </summary>	
		public VerticalTextAnchor VerticalTextAnchor
		{
			// Maps to v-text-anchor.
			get{ return verticalTextAnchor; }
			set{ verticalTextAnchor = value; }
		}

		/// <summary>
		/// Font family.
		/// </summary>	
		public string FontFamily
		{
			get{ return fontFamily; }
			set{ fontFamily = value; }
		}

		/// <summary>
		/// font size.
		/// </summary>	
		public string FontSize
		{
			get{ return fontSize; }
			set{ fontSize = value; }
		}

		/// <summary>
		/// Text font style.
		/// </summary>	
		public FontStyle FontStyle
		{
			get{ return fontStyle; }
			set{ fontStyle = value; }
		}

		/// <summary>
		/// The font variant. This determines the font variant.
		/// </summary>	
		public FontVariant FontVariant
		{
			get{ return fontVariant; }
			set{ fontVariant = value; }
		}

		/// <summary>
		/// The font weight.
		/// </summary>	
		public FontWeight FontWeight
		{
			get{ return fontWeight; }
			set{ fontWeight = value; }
		}

		/// <summary>
		/// Specifies whether this text has a shadow or not.
		/// </summary>	
		public bool HasShadow
		{
			// Maps to mso-text-shadow, written only when true.
			get{ return hasShadow; }
			set{ hasShadow = value; }
		}

		/// <summary>
		/// Text decoration.
		/// </summary>	
		public TextDecoration TextDecoration
		{
			// Maps to text-decoration; None means no entry.
			get{ return textDecoration; }
			set{ textDecoration = value; }
		}

		/// <summary>
		/// Specifies whether to rotate letters.
		/// </summary>	
		public bool RotateLetters
		{
			get{ return rotateLetters; }
			set{ rotateLetters = value; }
		}

		/// <summary>
		/// Specifies whether or not all upper and lowercase letters will be the same height.
		/// </summary>	
		public bool SameLetterHeights
		{
			get{ return sameLetterHeights; }
			set{ sameLetterHeights = value; }
		}

		/// <summary>
		/// Specifies how text should be aligned within the shape.
		/// </summary>	
		public TextAlignment TextAlignment
		{
			// Maps to v-text-align, which ToString writes right after left and top.
			get{ return textAlignment; }
			set{ textAlignment = value; }
		}

		/// <summary>
		/// Specifies whether or not to allow character-by-character spacing adjustments.
		/// </summary>	
		public bool EnableKerning
		{
			get{ return enableKerning; }
			set{ enableKerning = value; }
		}

		/// <summary>
		/// Specifies if the aspect of the orientation of the text is reversed within the shape.
		/// </summary>	
		public bool IsReverse
		{
			get{ return isReverse; }
			set{ isReverse = value; }
		}

		/// <summary>
		/// Determines the mode of text spacing that shall be used.
		/// </summary>	
		public TextSpacingMode TextSpacingMode
		{
			// Kept apart from TextSpacing; the two use separate entries, v-text-spacing-mode and
			// v-text-spacing.
			get{ return textSpacingMode; }
			set{ textSpacingMode = value; }
		}

		/// <summary>
		/// Trims extra space, if any, that is needed to have the specified number of character spaces (not to exceed the actual number of characters specified). 
		/// </summary>	
		public string TextSpacing
		{
			get{ return textSpacing; }
			set{ textSpacing = value; }
		}

		/// <summary>
		/// Creates new object.
		/// </summary>	
		public ShapeStyle() {
		
		}

		/// <summary>
		/// Creates new object.
		/// </summary>	
		public ShapeStyle(string style) {

			// A null style leaves every field at its default, giving the same object as the
			// parameterless constructor.
			if (style != null)
			{
				// A trailing separator yields an empty last part: "left:1pt;" splits into
				// "left:1pt" and "", and the empty part has no colon, so the check below skips it.
				string[] styleArray = style.Split(';');

				foreach (string stylePart in styleArray)
				{
					// Only the first colon splits name from value, so "a:b:c" gives name "a" and
					// value "b:c".
					int index = stylePart.IndexOf(":");

					// Parts with no colon are dropped without error.
					if(index > -1)
					{
						string name = stylePart.Substring(0, index);
						string stylePartValue = stylePart.Substring(index + 1);

						// Trimming lets " left : 10pt " match "left" with value "10pt"; the name
						// comparison after that is exact and case-sensitive, so "Left" is ignored.
						name = name.Trim();
						stylePartValue = stylePartValue.Trim();

						// Each recognised name sets one field and unknown names are ignored. A
						// repeated name overwrites the earlier one: "top:1pt;top:2pt" leaves top
						// as "2pt".
						if(name == "flip")
						{
							// What an unrecognised value turns into is decided by the VmlUtil
							// parser, not here.
							flip = VmlUtil.ParseFlip(stylePartValue);
						}
						else if(name == "height")
						{
							// Text entries are stored as trimmed text with no further conversion.
							height = stylePartValue;
						}
						else if(name == "left")
						{
							left = stylePartValue;
						}
						else if(name == "margin-bottom")
						{
							bottomMargin = stylePartValue;
						}
						else if(name == "margin-left")
						{
							leftMargin = stylePartValue;
						}
						else if(name == "margin-right")
						{
							rightMargin = stylePartValue;
						}
						else if(name == "margin-top")
						{
							topMargin = stylePartValue;
						}
						else if(name == "mso-position-horizontal")
						{
							horizontalPosition = VmlUtil.ParseHorizontalPosition(stylePartValue);
						}
						else if (name == "mso-position-horizontal-relative")
						{
							relativeHorizontalPosition = VmlUtil.ParseRelativeHorizontalPosition(stylePartValue);
						}
						else if(name == "mso-position-vertical")
						{
							verticalPosition = VmlUtil.ParseVerticalPosition(stylePartValue);
						}
						else if(name == "mso-position-vertical-relative")
						{
							relativeVerticalPosition = VmlUtil.ParseRelativeVerticalPosition(stylePartValue);
						}
						else if(name == "mso-wrap-distance-bottom")
						{
							bottomWrapDistance = stylePartValue;
						}
						else if(name == "mso-wrap-distance-left")
						{
							leftWrapDistance = stylePartValue;
						}
						else if(name == "mso-wrap-distance-right")
						{
							rightWrapDistance = stylePartValue;
						}
						else if(name == "mso-wrap-distance-top")
						{
							topWrapDistance = stylePartValue;
						}
						else if(name == "mso-wrap-edited")
						{
							// Flag entries are read through VmlUtil.IsTrue, but ToString writes
							// them back only as "t".
							isWrapEdited = VmlUtil.IsTrue(stylePartValue);
						}
						else if(name == "mso-wrap-style")
						{
							wrapStyle = VmlUtil.ParseWrapStyle(stylePartValue);
						}
						else if(name == "position")
						{
							position = VmlUtil.ParsePosition(stylePartValue);
						}
						else if(name == "rotation")
						{
							rotation = stylePartValue;
						}
						else if(name == "top")
						{
							top = stylePartValue;
						}
						else if(name == "visibility")
						{
							visibility = VmlUtil.ParseVisibility(stylePartValue);
						}
						else if(name == "width")
						{
							width = stylePartValue;
						}
						else if(name == "z-index")
						{
							zIndex = stylePartValue;
						}
						else if(name == "direction")
						{
							textDirection = VmlUtil.ParseTextDirection(stylePartValue);
						}
						else if(name == "layout-flow")
						{
							textLayoutFlow = VmlUtil.ParseTextLayoutFlow(stylePartValue);
						}
						else if(name == "layout-flow-alt")
						{
							// layout-flow-alt fills alternateTextDirection, while
							// mso-layout-flow-alt further down fills alternateTextLayoutFlow.
							alternateTextDirection = VmlUtil.ParseAlternateTextDirection(stylePartValue);
						}
						else if(name == "fit-shape-to-text")
						{
							fitShapeToText = VmlUtil.IsTrue(stylePartValue);
						}
						else if(name == "shrinkfit")
						{
							fitTextToShape = VmlUtil.IsTrue(stylePartValue);
						}
						else if(name == "mso-layout-flow-alt")
						{
							alternateTextLayoutFlow = VmlUtil.ParseAlternateTextLayoutFlow(stylePartValue);
						}
						else if(name == "next-textbox")
						{
							nextTextBox = stylePartValue;
						}
						else if(name == "text-rotate")
						{
							textRotation = VmlUtil.ParseTextRotation(stylePartValue);
						}
						else if(name == "text-scale")
						{
							textScale = stylePartValue;
						}
						else if(name == "v-text-anchor")
						{
							verticalTextAnchor = VmlUtil.ParseVerticalTextAnchor(stylePartValue);
						}
						else if(name == "mso-text-shadow")
						{
							hasShadow = VmlUtil.IsTrue(stylePartValue);
						}
						else if(name == "text-decoration")
						{
							textDecoration = VmlUtil.ParseTextDecoration(stylePartValue);
						}
						else if(name == "v-rotate-letters")
						{
							rotateLetters = VmlUtil.IsTrue(stylePartValue);
						}
						else if(name == "v-same-letter-heights")
						{
							sameLetterHeights = VmlUtil.IsTrue(stylePartValue);
						}
						else if(name == "v-text-align")
						{
							textAlignment = VmlUtil.ParseTextAlignment(stylePartValue);
						}
						else if(name == "v-text-kern")
						{
							enableKerning = VmlUtil.IsTrue(stylePartValue);
						}
						else if(name == "v-text-reverse")
						{
							isReverse = VmlUtil.IsTrue(stylePartValue);
						}
						else if(name == "v-text-spacing-mode")
						{
							// Whole-name equality keeps this branch apart from v-text-spacing
							// below, even though one name is a prefix of the other.
							textSpacingMode = VmlUtil.ParseTextSpacingMode(stylePartValue);
						}
						else if(name == "v-text-spacing")
						{
							textSpacing = stylePartValue;
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a copy of this object.
		/// </summary>	
		public ShapeStyle Clone()
		{
			// Starts from a default instance, then overwrites all 47 fields, so nothing keeps its
			// default unless the source had it. When adding a field, also add it here, in the
			// string constructor and in ToString.
			ShapeStyle clone = new ShapeStyle();
			// The copy is field by field. Setting a property on the clone later only reassigns the
			// clone's own field.
			clone.alternateTextDirection = alternateTextDirection;
			clone.alternateTextLayoutFlow = alternateTextLayoutFlow;
			clone.bottomMargin = bottomMargin;
			clone.bottomWrapDistance = bottomWrapDistance;
			clone.enableKerning = enableKerning;
			clone.fitShapeToText = fitShapeToText;
			clone.fitTextToShape = fitTextToShape;
			clone.flip = flip;
			clone.fontFamily = fontFamily;
			clone.fontSize = fontSize;
			clone.fontStyle = fontStyle;
			clone.fontVariant = fontVariant;
			clone.fontWeight = fontWeight;
			clone.hasShadow = hasShadow;
			clone.height = height;
			clone.horizontalPosition = horizontalPosition;
			clone.isReverse = isReverse;
			clone.isWrapEdited = isWrapEdited;
			clone.left = left;
			clone.leftMargin = leftMargin;
			clone.leftWrapDistance = leftWrapDistance;
			clone.nextTextBox = nextTextBox;
			clone.position = position;
			clone.relativeHorizontalPosition = relativeHorizontalPosition;
			clone.relativeVerticalPosition = relativeVerticalPosition;
			clone.rightMargin = rightMargin;
			clone.rightWrapDistance = rightWrapDistance;
			clone.rotateLetters = rotateLetters;
			clone.rotation = rotation;
			clone.sameLetterHeights = sameLetterHeights;
			clone.textAlignment = textAlignment;
			clone.textDecoration = textDecoration;
			clone.textDirection = textDirection;
			clone.textLayoutFlow = textLayoutFlow;
			clone.textRotation = textRotation;
			clone.textScale = textScale;
			clone.textSpacing = textSpacing;
			clone.textSpacingMode = textSpacingMode;
			clone.top = top;
			clone.topMargin = topMargin;
			clone.topWrapDistance = topWrapDistance;
			clone.verticalPosition = verticalPosition;
			clone.verticalTextAnchor = verticalTextAnchor;
			clone.visibility = visibility;
			clone.width = width;
			clone.wrapStyle = wrapStyle;
			clone.zIndex = zIndex;
			return clone;
		}

		/// <summary>	
		/// Returns the style element attribute as a string.
		/// </summary>	
		public override string ToString()
		{
			// Each set field appends "name:value;" in the order of the checks below, not in the
			// order of the parsed input. For example, a style parsed from "top:1pt;left:2pt" gets
			// its left entry written before its top entry.
			string styleString = "";
			
			// Enumerated fields are skipped when None and formatted through the matching VmlUtil
			// ToString helper otherwise.
			if(position != Position.None)
			{
				styleString += "position:" + VmlUtil.PositionToString(position) + ";";
			}

			if (left != null)
			{
				// Text fields are skipped when null and passed through Validator.Escape otherwise.
				styleString += "left:" + Validator.Escape(left) + ";";
			}
			if (top != null)
			{
				styleString += "top:" + Validator.Escape(top) + ";";
			}
			// v-text-align is written here, ahead of flip and the margins, because of where this
			// check sits.
			if (textAlignment != TextAlignment.None)
			{
				styleString += "v-text-align" + ":" + VmlUtil.TextAlignmentToString(textAlignment) + ";";
			}
			if (flip != Flip.None)
			{
				styleString += "flip:" + VmlUtil.FlipToString(flip) + ";";
			}
			if (bottomMargin != null)
			{
				styleString += "margin-bottom:" + Validator.Escape(bottomMargin) + ";";
			}
			if (leftMargin != null)
			{
				styleString += "margin-left:" + Validator.Escape(leftMargin) + ";";
			}
			if (rightMargin != null)
			{
				styleString += "margin-right:" + Validator.Escape(rightMargin) + ";";
			}
			if (topMargin != null)
			{
				styleString += "margin-top:" + Validator.Escape(topMargin) + ";";
			}
			if (width != null)
			{
				styleString += "width:" + Validator.Escape(width) + ";";
			}
			if (height != null)
			{
				styleString += "height:" + Validator.Escape(height) + ";";
			}
			if (zIndex != null)
			{
				styleString += "z-index:" + Validator.Escape(zIndex) + ";";
			}
			if (rotation != null)
			{
				styleString += "rotation:" + Validator.Escape(rotation) + ";";
			}
			if (visibility != Visibility.None)
			{
				styleString += "visibility:" + VmlUtil.VisibilityToString(visibility) + ";";
			}
			if (horizontalPosition != HorizontalPosition.None)
			{
				styleString += "mso-position-horizontal:" + VmlUtil.HorizontalPositionToString(horizontalPosition) + ";";
			}
			if (relativeHorizontalPosition != RelativeHorizontalPosition.None)
			{
				styleString += "mso-position-horizontal-relative:" + VmlUtil.RelativeHorizontalPositionToString(relativeHorizontalPosition) + ";";
			}
			if (verticalPosition != VerticalPosition.None)
			{
				styleString += "mso-position-vertical:" + VmlUtil.VerticalPositionToString(verticalPosition) + ";";
			}
			if (relativeVerticalPosition != RelativeVerticalPosition.None)
			{
				styleString += "mso-position-vertical-relative:" + VmlUtil.RelativeVerticalPositionToString(relativeVerticalPosition) + ";";
			}
			if (bottomWrapDistance != null)
			{
				styleString += "mso-wrap-distance-bottom:" + Validator.Escape(bottomWrapDistance) + ";";
			}
			if (leftWrapDistance != null)
			{
				styleString += "mso-wrap-distance-left:" + Validator.Escape(leftWrapDistance) + ";";
			}
			if (rightWrapDistance != null)
			{
				styleString += "mso-wrap-distance-right:" + Validator.Escape(rightWrapDistance) + ";";
			}
			if (topWrapDistance != null)
			{
				styleString += "mso-wrap-distance-top:" + Validator.Escape(topWrapDistance) + ";";
			}
			// Flags are written only when true, always with the literal value "t". A parsed
			// "mso-wrap-edited:f" and the default both give no entry.
			if (isWrapEdited == true)
			{
				styleString += "mso-wrap-edited:t;";
			}
			if (wrapStyle != WrapStyle.None)
			{
				styleString += "mso-wrap-style:" + VmlUtil.WrapStyleToString(wrapStyle) + ";";
			}
			if (textDirection != TextDirection.None)
			{
				styleString += "direction:" + VmlUtil.TextDirectionToString(textDirection) + ";";
			}
			if (textLayoutFlow != TextLayoutFlow.None)
			{
				styleString += "layout-flow:" + VmlUtil.TextLayoutFlowToString(textLayoutFlow) + ";";
			}
			if (alternateTextDirection != AlternateTextDirection.None)
			{
				styleString += "layout-flow-alt:" + VmlUtil.AlternateTextDirectionToString(alternateTextDirection) + ";";
			}
			// fit-shape-to-text and shrinkfit are independent; both may appear in the output.
			if (fitShapeToText == true)
			{
				styleString += "fit-shape-to-text:t;";
			}
			if (fitTextToShape == true)
			{
				styleString += "shrinkfit:t;";
			}
			if (alternateTextLayoutFlow != AlternateTextLayoutFlow.None)
			{
				styleString += "mso-layout-flow-alt:" + VmlUtil.AlternateTextLayoutFlowToString(alternateTextLayoutFlow) + ";";
			}
			if (nextTextBox != null)
			{
				styleString += "next-textbox:" + Validator.Escape(nextTextBox) + ";";
			}
			if (textRotation != TextRotation.None)
			{
				styleString += "text-rotate:" + VmlUtil.TextRotationToString(textRotation) + ";";
			}
			if (textScale != null)
			{
				styleString += "text-scale:" + Validator.Escape(textScale) + ";";
			}
			if (verticalTextAnchor != VerticalTextAnchor.None)
			{
				styleString += "v-text-anchor:" + VmlUtil.VerticalTextAnchorToString(verticalTextAnchor) + ";";
			}
			if (hasShadow == true)
			{
				styleString += "mso-text-shadow:t;";
			}
			if (textDecoration != TextDecoration.None)
			{
				styleString += "text-decoration:" + VmlUtil.TextDecorationToString(textDecoration) + ";";
			}
			if (rotateLetters == true)
			{
				styleString += "v-rotate-letters:t;";
			}
			if (sameLetterHeights == true)
			{
				styleString += "v-same-letter-heights:t;";
			}
			if (enableKerning == true)
			{
				styleString += "v-text-kern:t;";
			}
			if (isReverse == true)
			{
				styleString += "v-text-reverse:t;";
			}
			if (textSpacingMode != TextSpacingMode.None)
			{
				styleString += "v-text-spacing-mode:" + VmlUtil.TextSpacingModeToString(textSpacingMode) + ";";
			}
			// Last entry in the fixed order.
			if (textSpacing != null)
			{
				styleString += "v-text-spacing:" + Validator.Escape(textSpacing) + ";";
			}

			// Removes the trailing separator, and any leading one. With only IsWrapEdited and
			// FitShapeToText set, "mso-wrap-edited:t;fit-shape-to-text:t;" becomes
			// "mso-wrap-edited:t;fit-shape-to-text:t". With nothing set, the result is an empty
			// string.
			styleString = styleString.Trim(';');
			
			return styleString;
		}

		/// <summary>
		/// Text fields start as null, which the ToString checks treat as unset.
		/// </summary>
		private string height;
		private string left;
		private string bottomMargin;
		private string leftMargin;
		private string rightMargin;
		private string topMargin;
		private string bottomWrapDistance;
		private string leftWrapDistance;
		private string rightWrapDistance;
		private string topWrapDistance;
		/// <summary>
		/// Flag fields start false, the state ToString leaves out.
		/// </summary>
		private bool isWrapEdited;
		private string rotation;
		private string top;
		private string width;
		private string zIndex;
		private bool fitShapeToText;
		private bool fitTextToShape;
		private string nextTextBox;
		private string textScale;
		private string fontFamily;
		private string fontSize;
		private bool hasShadow;
		private bool rotateLetters;
		private bool sameLetterHeights;
		private bool enableKerning;
		private bool isReverse;
		private string textSpacing;
		/// <summary>
		/// Enumerated fields start at None, the value ToString treats as unset and that VmlUtil
		/// parsers replace when a matching entry is read.
		/// </summary>
		private Independentsoft.Office.Vml.Flip flip = Independentsoft.Office.Vml.Flip.None;
		private Independentsoft.Office.Vml.HorizontalPosition horizontalPosition = Independentsoft.Office.Vml.HorizontalPosition.None;
		private Independentsoft.Office.Vml.RelativeHorizontalPosition relativeHorizontalPosition = Independentsoft.Office.Vml.RelativeHorizontalPosition.None;
		private Independentsoft.Office.Vml.VerticalPosition verticalPosition = Independentsoft.Office.Vml.VerticalPosition.None;
		private Independentsoft.Office.Vml.RelativeVerticalPosition relativeVerticalPosition = Independentsoft.Office.Vml.RelativeVerticalPosition.None;
		private Independentsoft.Office.Vml.WrapStyle wrapStyle = Independentsoft.Office.Vml.WrapStyle.None;
		private Independentsoft.Office.Vml.Position position = Independentsoft.Office.Vml.Position.None;
		private Independentsoft.Office.Vml.Visibility visibility = Independentsoft.Office.Vml.Visibility.None;
		private Independentsoft.Office.Vml.TextDirection textDirection = Independentsoft.Office.Vml.TextDirection.None;
		private Independentsoft.Office.Vml.TextLayoutFlow textLayoutFlow = Independentsoft.Office.Vml.TextLayoutFlow.None;
		private Independentsoft.Office.Vml.AlternateTextDirection alternateTextDirection = Independentsoft.Office.Vml.AlternateTextDirection.None;
		private Independentsoft.Office.Vml.AlternateTextLayoutFlow alternateTextLayoutFlow = Independentsoft.Office.Vml.AlternateTextLayoutFlow.None;
		private Independentsoft.Office.Vml.TextRotation textRotation = Independentsoft.Office.Vml.TextRotation.None;
		private Independentsoft.Office.Vml.VerticalTextAnchor verticalTextAnchor = Independentsoft.Office.Vml.VerticalTextAnchor.None;
		private Independentsoft.Office.Vml.FontStyle fontStyle = Independentsoft.Office.Vml.FontStyle.None;
		private Independentsoft.Office.Vml.FontVariant fontVariant = Independentsoft.Office.Vml.FontVariant.None;
		private Independentsoft.Office.Vml.FontWeight fontWeight = Independentsoft.Office.Vml.FontWeight.None;
		private Independentsoft.Office.Vml.TextDecoration textDecoration = Independentsoft.Office.Vml.TextDecoration.None;
		private Independentsoft.Office.Vml.TextAlignment textAlignment = Independentsoft.Office.Vml.TextAlignment.None;
		private Independentsoft.Office.Vml.TextSpacingMode textSpacingMode = Independentsoft.Office.Vml.TextSpacingMode.None;
	}
}
