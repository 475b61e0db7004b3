/*
 * Reads and writes the semicolon-separated "key:value" style text of a VML shape, holding each
 * recognized key in a typed field. The string constructor splits the text on semicolons and trims
 * each key and value. Free-form values such as sizes are kept as text, while keys with fixed
 * values go through VmlEnumUtil to become enum members or booleans; unknown keys and segments
 * without a colon are dropped. ToString walks a fixed list of keys and writes only the set ones
 * (non-null strings, enums other than None, true flags), so a parse-then-write round trip keeps
 * recognized values but can reorder them. Clone copies every field into a new instance, and the
 * public properties read and write those same fields directly.
 */
using System;

namespace Independentsoft.Office.Vml
{	
	public class ShapeStyle
	{
		/// <summary>
		/// Enum fields start at their None member and string fields start at null; both mean "not
		/// set", and ToString skips any field in that state, so an unset key never appears in the
		/// output.
		/// </summary>
		private Flip flip								= Flip.None;  
		private string height;   
		private string left;               
		private string bottomMargin; 
		private string leftMargin; 
		private string rightMargin; 
		private string topMargin;   
		private HorizontalPosition horizontalPosition	= HorizontalPosition.None;
		private RelativeHorizontalPosition relativeHorizontalPosition = RelativeHorizontalPosition.None;
		private VerticalPosition verticalPosition		= VerticalPosition.None;
		private RelativeVerticalPosition relativeVerticalPosition = RelativeVerticalPosition.None;
		/// <summary>
		/// Wrap distances, like the margins and the other string fields, keep the value text
		/// exactly as it was after trimming, such as "9pt"; no units are parsed or checked here.
		/// </summary>
		private string bottomWrapDistance;
		private string leftWrapDistance;
		private string rightWrapDistance;
		private string topWrapDistance;
		/// <summary>
		/// Boolean fields default to false and ToString writes only the true case, as "t", so a key
		/// that parses to false drops out of the output entirely.
		/// </summary>
		private bool isWrapEdited;
		private WrapStyle wrapStyle						= WrapStyle.None;     
		private Position position						= Position.None;     
		private string rotation;              
		private string top; 
		private Visibility visibility					= Visibility.None;   
		private string width; 
		private string zIndex;    
		private TextDirection textDirection				= TextDirection.None;
		private TextLayoutFlow textLayoutFlow			= TextLayoutFlow.None;
		private AlternateTextDirection alternateTextDirection = AlternateTextDirection.None;
		private bool fitShapeToText;
		private bool fitTextToShape;
		private AlternateTextLayoutFlow alternateTextLayoutFlow = AlternateTextLayoutFlow.None;
		private string nextTextBox;
		private TextRotation textRotation				= TextRotation.None;
		private string textScale;
		private VerticalTextAnchor verticalTextAnchor	= VerticalTextAnchor.None;
		private string fontFamily;
		private string fontSize;
		private FontStyle fontStyle						= FontStyle.None;
		private FontVariant fontVariant					= FontVariant.None;
		private FontWeight fontWeight					= FontWeight.None;
		private bool hasShadow;
		private TextDecoration textDecoration			= TextDecoration.None;
		private bool rotateLetters;
		private bool sameLetterHeights;
		private TextAlignment textAlignment				= TextAlignment.None;
		private bool enableKerning;
		private bool isReverse;
		private TextSpacingMode textSpacingMode			= TextSpacingMode.None;
		private string textSpacing; 
		
		/// <summary>
		/// Leaves every field unset, so ToString on a fresh instance returns an empty string; Clone
		/// builds its copy from this constructor before filling the fields in.
		/// </summary>
		public ShapeStyle()
		{

		}
        
		/// <summary>
		/// A null style leaves all fields unset because Parse returns at once; an empty string
		/// gives a single empty segment, which has no colon and is skipped.
		/// </summary>
		public ShapeStyle(string style)
		{
		    Parse(style);
		}
        
		/// <summary>
		/// Fills fields only for keys present in the text; every other field keeps its default,
		/// since this runs only from the constructor.
		/// </summary>
		private void Parse(string style)
		{
			// Without this guard, style.Split would throw a NullReferenceException.
			if(style == null)
			{
				return;
			}
			
			// A trailing or doubled ';' yields empty segments; for example,
			// "position:absolute;left:10pt;" gives three parts with the last one empty, and such
			// parts have no colon and fall through untouched.
			string[] styleArray = style.Split(new char[]{';'});
			
			for (int i = 0; i < styleArray.Length; i++ )
			{
				string part = styleArray[i];
				
				// Only the first colon splits the pair, so in "a:b:c" the key is "a" and the value
				// is "b:c".
				int indexOfColon = part.IndexOf(":");
                
				// Segments without a colon are dropped silently rather than reported.
				if(indexOfColon > -1)
				{
					string key = part.Substring(0, indexOfColon);
					string val = part.Substring(indexOfColon+1);
	                
					// Trimming lets " left : 10pt " match "left" and store "10pt". The comparisons
					// after this are exact and case-sensitive, so "Left" matches nothing and is
					// ignored.
					key  = key.Trim();
					val  = val.Trim();
	
					// Each key maps to one field, so a key that appears twice overwrites the
					// earlier value and the last occurrence wins. Keys that match no branch fall
					// off the end of the chain with no effect.
					if(key == "flip")
					{
						// Keys with a fixed set of values are converted to enum members by
						// VmlEnumUtil, while free-form keys such as height below store the trimmed
						// text unchanged.
						this.flip = VmlEnumUtil.ParseFlip(val);
					}
					else if (key == "height")
					{
						this.height = val;
					}
					else if (key == "left")
					{
						this.left = val;
					}
					else if (key == "margin-bottom")
					{
						this.bottomMargin = val;
					}
					else if (key == "margin-left")
					{
						this.leftMargin = val;
					}
					else if (key == "margin-right")
					{
						this.rightMargin = val;
					}
					else if (key == "margin-top")
					{
						this.topMargin = val;
					}
					else if (key == "mso-position-horizontal")
					{
						this.horizontalPosition = VmlEnumUtil.ParseHorizontalPosition(val);
					}
					else if (key == "mso-position-horizontal-relative")
					{
						this.relativeHorizontalPosition = VmlEnumUtil.ParseRelativeHorizontalPosition(val);
					}
					else if (key == "mso-position-vertical")
					{
						this.verticalPosition = VmlEnumUtil.ParseVerticalPosition(val);
					}
					else if (key == "mso-position-vertical-relative")
					{
						this.relativeVerticalPosition = VmlEnumUtil.ParseRelativeVerticalPosition(val);
					}
					else if (key == "mso-wrap-distance-bottom")
					{
						this.bottomWrapDistance = val;
					}
					else if (key == "mso-wrap-distance-left")
					{
						this.leftWrapDistance = val;
					}
					else if (key == "mso-wrap-distance-right")
					{
						this.rightWrapDistance = val;
					}
					else if (key == "mso-wrap-distance-top")
					{
						this.topWrapDistance = val;
					}
					else if (key == "mso-wrap-edited")
					{
						// Flag keys become bools through VmlEnumUtil.ParseTrueFalse; the same
						// helper handles every boolean key further down.
						this.isWrapEdited = VmlEnumUtil.ParseTrueFalse(val);
					}
					else if (key == "mso-wrap-style")
					{
						this.wrapStyle = VmlEnumUtil.ParseWrapStyle(val);
					}
					else if (key == "position")
					{
						this.position = VmlEnumUtil.ParsePosition(val);
					}
					else if (key == "rotation")
					{
						this.rotation = val;
					}
					else if (key == "top")
					{
						this.top = val;
					}
					else if (key == "visibility")
					{
						this.visibility = VmlEnumUtil.ParseVisibility(val);
					}
					else if (key == "width")
					{
						this.width = val;
					}
					else if (key == "z-index")
					{
						this.zIndex = val;
					}
					else if (key == "direction")
					{
						this.textDirection = VmlEnumUtil.ParseTextDirection(val);
					}
					else if (key == "layout-flow")
					{
						this.textLayoutFlow = VmlEnumUtil.ParseTextLayoutFlow(val);
					}
					else if (key == "mso-direction-alt")
					{
						this.alternateTextDirection = VmlEnumUtil.ParseAlternateTextDirection(val);
					}
					else if (key == "mso-fit-shape-to-text")
					{
						this.fitShapeToText = VmlEnumUtil.ParseTrueFalse(val);
					}
					else if (key == "mso-fit-text-to-shape")
					{
						this.fitTextToShape = VmlEnumUtil.ParseTrueFalse(val);
					}
					else if (key == "mso-layout-flow-alt")
					{
						this.alternateTextLayoutFlow = VmlEnumUtil.ParseAlternateTextLayoutFlow(val);
					}
					else if (key == "mso-next-textbox")
					{
						// The next-textbox value is kept as raw text, with no lookup of the box it
						// names.
						this.nextTextBox = val;
					}
					else if (key == "mso-rotate")
					{
						this.textRotation = VmlEnumUtil.ParseTextRotation(val);
					}
					else if (key == "mso-text-scale")
					{
						this.textScale = val;
					}
					else if (key == "v-text-anchor")
					{
						this.verticalTextAnchor = VmlEnumUtil.ParseVerticalTextAnchor(val);
					}
					else if (key == "font")
					{
					}
					else if (key == "mso-text-shadow")
					{
						this.hasShadow = VmlEnumUtil.ParseTrueFalse(val);
					}
					else if (key == "text-decoration")
					{
						this.textDecoration = VmlEnumUtil.ParseTextDecoration(val);
					}
					else if (key == "rotate-letters")
					{
						this.rotateLetters = VmlEnumUtil.ParseTrueFalse(val);
					}
					else if (key == "same-letter-heights")
					{
						this.sameLetterHeights = VmlEnumUtil.ParseTrueFalse(val);
					}
					else if (key == "text-align")
					{
						this.textAlignment = VmlEnumUtil.ParseTextAlignment(val);
					}
					else if (key == "text-kern")
					{
						this.enableKerning = VmlEnumUtil.ParseTrueFalse(val);
					}
					else if (key == "text-reverse")
					{
						this.isReverse = VmlEnumUtil.ParseTrueFalse(val);
					}
					else if (key == "text-spacing-mode")
					{
						this.textSpacingMode = VmlEnumUtil.ParseTextSpacingMode(val);
					}
					else if (key == "text-spacing")
					{
						this.textSpacing = val;
					}					
				}
			}
		}
        
		/// <summary>
		/// Copies each of the 47 fields one by one into a new instance. Enum and bool fields are
		/// value types and .NET strings are immutable, so changing the copy through its setters
		/// never alters the original. A newly added field must also be copied here, or clones will
		/// lose it.
		/// </summary>
		public ShapeStyle Clone()
		{
			ShapeStyle copy = new ShapeStyle();
            
			copy.alternateTextDirection		= this.alternateTextDirection;
			copy.alternateTextLayoutFlow	= this.alternateTextLayoutFlow;
			copy.bottomMargin				= this.bottomMargin;
			copy.bottomWrapDistance			= this.bottomWrapDistance;
			copy.enableKerning				= this.enableKerning;
			copy.fitShapeToText				= this.fitShapeToText;
			copy.fitTextToShape				= this.fitTextToShape;
			copy.flip						= this.flip;
			copy.fontFamily					= this.fontFamily;
			copy.fontSize					= this.fontSize;
			copy.fontStyle					= this.fontStyle;
			copy.fontVariant				= this.fontVariant;
			copy.fontWeight					= this.fontWeight;
			copy.hasShadow					= this.hasShadow;
			copy.height						= this.height;
			copy.horizontalPosition			= this.horizontalPosition;
			copy.isReverse					= this.isReverse;
			copy.isWrapEdited				= this.isWrapEdited;
			copy.left						= this.left;
			copy.leftMargin					= this.leftMargin;
			copy.leftWrapDistance			= this.leftWrapDistance;
			copy.nextTextBox				= this.nextTextBox;
			copy.position					= this.position;
			copy.relativeHorizontalPosition	= this.relativeHorizontalPosition;
			copy.relativeVerticalPosition	= this.relativeVerticalPosition;
			copy.rightMargin				= this.rightMargin;
			copy.rightWrapDistance			= this.rightWrapDistance;
			copy.rotateLetters				= this.rotateLetters;
			copy.rotation					= this.rotation;
			copy.sameLetterHeights			= this.sameLetterHeights;
			copy.textAlignment				= this.textAlignment;
			copy.textDecoration				= this.textDecoration;
			copy.textDirection				= this.textDirection;
			copy.textLayoutFlow				= this.textLayoutFlow;
			copy.textRotation				= this.textRotation;
			copy.textScale					= this.textScale;
			copy.textSpacing				= this.textSpacing;
			copy.textSpacingMode			= this.textSpacingMode;
			copy.top						= this.top;
			copy.topMargin					= this.topMargin;
			copy.topWrapDistance			= this.topWrapDistance;
			copy.verticalPosition			= this.verticalPosition;
			copy.verticalTextAnchor			= this.verticalTextAnchor;
			copy.visibility					= this.visibility;
			copy.width						= this.width;
			copy.wrapStyle					= this.wrapStyle;
			copy.zIndex						= this.zIndex;
            
			return copy;
		}
        
		/// <summary>
		/// Rebuilds the style text by appending "key:value;" for each set key in a fixed order and
		/// then trimming the separators. String values pass through Util.EncodeEscapeCharacters,
		/// enum values are turned back into text by the VmlEnumUtil overloads that take the enum,
		/// and true flags are written as "t". Output order does not depend on input order: parsing
		/// "top:5pt;left:3pt" and writing it back gives "left:3pt;top:5pt".
		/// </summary>
		public override string ToString()
		{
		    // Starts empty so that, with no key set, the method returns "" after the final Trim.
		    string value ="";
		    
			// Position, left and top are written first, ahead of text-align, flip and the margins,
			// and callers see that order whatever order the input used.
			if(this.position != Position.None)
			{
				value = value + "position:" + VmlEnumUtil.ParsePosition(this.position) + ";";
			}
			
			if(this.left != null)
			{
				// Only string-valued fields are encoded; enum text comes straight from
				// VmlEnumUtil.
				value = value + "left:" + Util.EncodeEscapeCharacters(this.left) + ";";
			}
			
			if(this.top != null)
			{
				value = value + "top:" + Util.EncodeEscapeCharacters(this.top) + ";";
			}
			
			if(this.textAlignment != TextAlignment.None)
			{
				value = value + "text-align:" + VmlEnumUtil.ParseTextAlignment(this.textAlignment) + ";";
			}
			
			if(this.flip != Flip.None)
			{
				value = value + "flip:" + VmlEnumUtil.ParseFlip(this.flip) + ";";
			}
			
			if(this.bottomMargin != null)
			{
				value = value + "margin-bottom:" + Util.EncodeEscapeCharacters(this.bottomMargin) + ";";
			}
			
			if(this.leftMargin != null)
			{
				value = value + "margin-left:" + Util.EncodeEscapeCharacters(this.leftMargin) + ";";
			}
			
			if(this.rightMargin != null)
			{
				value = value + "margin-right:" + Util.EncodeEscapeCharacters(this.rightMargin) + ";";
			}
			
			if(this.topMargin != null)
			{
				value = value + "margin-top:" + Util.EncodeEscapeCharacters(this.topMargin) + ";";
			}
            
			if(this.width != null)
			{
				value = value + "width:" + Util.EncodeEscapeCharacters(this.width) + ";";
			}
            
			if(this.height != null)
			{
				value = value + "height:" + Util.EncodeEscapeCharacters(this.height) + ";";
			}
            
			if(this.zIndex != null)
			{
				value = value + "z-index:" + Util.EncodeEscapeCharacters(this.zIndex) + ";";
			}
            
			if(this.rotation != null)
			{
				value = value + "rotation:" + Util.EncodeEscapeCharacters(this.rotation) + ";";
			}
			
			if(this.visibility != Visibility.None)
			{
				value = value + "visibility:" + VmlEnumUtil.ParseVisibility(this.visibility) + ";";
			}
			
			if(this.horizontalPosition != HorizontalPosition.None)
			{
				value = value + "mso-position-horizontal:" + VmlEnumUtil.ParseHorizontalPosition(this.horizontalPosition) + ";";
			}
			
			if(this.relativeHorizontalPosition != RelativeHorizontalPosition.None)
			{
				value = value + "mso-position-horizontal-relative:" + VmlEnumUtil.ParseRelativeHorizontalPosition(this.relativeHorizontalPosition) + ";";
			}
			
			if(this.verticalPosition != VerticalPosition.None)
			{
				value = value + "mso-position-vertical:" + VmlEnumUtil.ParseVerticalPosition(this.verticalPosition) + ";";
			}
			
			if(this.relativeVerticalPosition != RelativeVerticalPosition.None)
			{
				value = value + "mso-position-vertical-relative:" + VmlEnumUtil.ParseRelativeVerticalPosition(this.relativeVerticalPosition) + ";";
			}
			
			if(this.bottomWrapDistance != null)
			{
				value = value + "mso-wrap-distance-bottom:" + Util.EncodeEscapeCharacters(this.bottomWrapDistance) + ";";
			}
			
			if(this.leftWrapDistance != null)
			{
				value = value + "mso-wrap-distance-left:" + Util.EncodeEscapeCharacters(this.leftWrapDistance) + ";";
			}
			
			if(this.rightWrapDistance != null)
			{
				value = value + "mso-wrap-distance-right:" + Util.EncodeEscapeCharacters(this.rightWrapDistance) + ";";
			}
			
			if(this.topWrapDistance != null)
			{
				value = value + "mso-wrap-distance-top:" + Util.EncodeEscapeCharacters(this.topWrapDistance) + ";";
			}
			
			// Written as the literal "t" only when true; false produces nothing, so it cannot be
			// told apart from an absent key.
			if(this.isWrapEdited)
			{
				value = value + "mso-wrap-edited:t;";
			}
			
			if(this.wrapStyle != WrapStyle.None)
			{
				value = value + "mso-wrap-style:" + VmlEnumUtil.ParseWrapStyle(this.wrapStyle) + ";";
			}
			
			if(this.textDirection != TextDirection.None)
			{
				value = value + "direction:" + VmlEnumUtil.ParseTextDirection(this.textDirection) + ";";
			}
			
			if(this.textLayoutFlow != TextLayoutFlow.None)
			{
				value = value + "layout-flow:" + VmlEnumUtil.ParseTextLayoutFlow(this.textLayoutFlow) + ";";
			}
			
			if(this.alternateTextDirection != AlternateTextDirection.None)
			{
				value = value + "mso-direction-alt:" + VmlEnumUtil.ParseAlternateTextDirection(this.alternateTextDirection) + ";";
			}
			
			// Follows the same rule as mso-wrap-edited: the key is present only when the flag is
			// true.
			if(this.fitShapeToText)
			{
				value = value + "mso-fit-shape-to-text:t;";
			}
			
			if(this.fitTextToShape)
			{
				value = value + "mso-fit-text-to-shape:t;";
			}
			
			if(this.alternateTextLayoutFlow != AlternateTextLayoutFlow.None)
			{
				value = value + "mso-layout-flow-alt:" + VmlEnumUtil.ParseAlternateTextLayoutFlow(this.alternateTextLayoutFlow) + ";";
			}
			
			if(this.nextTextBox != null)
			{
				value = value + "mso-next-textbox:" + Util.EncodeEscapeCharacters(this.nextTextBox) + ";";
			}
			
			if(this.textRotation != TextRotation.None)
			{
				value = value + "mso-rotate:" + VmlEnumUtil.ParseTextRotation(this.textRotation) + ";";
			}
			
			if(this.textScale != null)
			{
				value = value + "mso-text-scale:" + Util.EncodeEscapeCharacters(this.textScale) + ";";
			}
			
			if(this.verticalTextAnchor != VerticalTextAnchor.None)
			{
				value = value + "v-text-anchor:" + VmlEnumUtil.ParseVerticalTextAnchor(this.verticalTextAnchor) + ";";
			}
			
			if(this.hasShadow)
			{
				value = value + "mso-text-shadow:t;";
			}
			
			if(this.textDecoration != TextDecoration.None)
			{
				value = value + "text-decoration:" + VmlEnumUtil.ParseTextDecoration(this.textDecoration) + ";";
			}
			
			if(this.rotateLetters)
			{
				value = value + "rotate-letters:t;";
			}
			
			if(this.sameLetterHeights)
			{
				value = value + "same-letter-heights:t;";
			}
			
			if(this.enableKerning)
			{
				value = value + "text-kern:t;";
			}
			
			if(this.isReverse)
			{
				value = value + "text-reverse:t;";
			}
			
			if(this.textSpacingMode != TextSpacingMode.None)
			{
				value = value + "text-spacing-mode:" + VmlEnumUtil.ParseTextSpacingMode(this.textSpacingMode) + ";";
			}
			
			// Text-spacing is the last key appended, so when it is set its ";" is the one the
			// final Trim strips.
			if(this.textSpacing != null)
			{
				value = value + "text-spacing:" + Util.EncodeEscapeCharacters(this.textSpacing) + ";";
			}

			// Trim removes ';' characters from both ends. Every pair begins with a key, so in
			// practice this drops the closing separator: "position:absolute;left:10pt;" becomes
			// "position:absolute;left:10pt".
			value = value.Trim(new char[]{';'});
            
			return value;
		}
		
		/// <summary>
		/// Each property reads or writes its field directly, with no validation. Setting an enum
		/// property to None or a string property to null makes ToString omit that key.
		/// </summary>
		public Flip Flip
		{
			get
			{
				return this.flip;
			}
			set
			{
				this.flip = value;
			}
		}
		
		/// <summary>
		/// Size values come back exactly as parsed, such as "100pt", and are not converted to
		/// numbers.
		/// </summary>
		public string Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}
		
		public string Left
		{
			get
			{
				return this.left;
			}
			set
			{
				this.left = value;
			}
		}
		
		public string BottomMargin
		{
			get
			{
				return this.bottomMargin;
			}
			set
			{
				this.bottomMargin = value;
			}
		}
		
		public string LeftMargin
		{
			get
			{
				return this.leftMargin;
			}
			set
			{
				this.leftMargin = value;
			}
		}
		
		public string RightMargin
		{
			get
			{
				return this.rightMargin;
			}
			set
			{
				this.rightMargin = value;
			}
		}
		
		public string TopMargin
		{
			get
			{
				return this.topMargin;
			}
			set
			{
				this.topMargin = value;
			}
		}
		
		public HorizontalPosition HorizontalPosition
		{
			get
			{
				return this.horizontalPosition;
			}
			set
			{
				this.horizontalPosition = value;
			}
		}
		
		public RelativeHorizontalPosition RelativeHorizontalPosition
		{
			get
			{
				return this.relativeHorizontalPosition;
			}
			set
			{
				this.relativeHorizontalPosition = value;
			}
		}
		
		public VerticalPosition VerticalPosition
		{
			get
			{
				return this.verticalPosition;
			}
			set
			{
				this.verticalPosition = value;
			}
		}
		
		public RelativeVerticalPosition RelativeVerticalPosition
		{
			get
			{
				return this.relativeVerticalPosition;
			}
			set
			{
				this.relativeVerticalPosition = value;
			}
		}
		
		public string BottomWrapDistance
		{
			get
			{
				return this.bottomWrapDistance;
			}
			set
			{
				this.bottomWrapDistance = value;
			}
		}
		
		public string LeftWrapDistance
		{
			get
			{
				return this.leftWrapDistance;
			}
			set
			{
				this.leftWrapDistance = value;
			}
		}
		
		public string RightWrapDistance
		{
			get
			{
				return this.rightWrapDistance;
			}
			set
			{
				this.rightWrapDistance = value;
			}
		}
		
		public string TopWrapDistance
		{
			get
			{
				return this.topWrapDistance;
			}
			set
			{
				this.topWrapDistance = value;
			}
		}
		
		/// <summary>
		/// Setting this to true adds "mso-wrap-edited:t" to the ToString output; false omits the
		/// key.
		/// </summary>
		public bool IsWrapEdited
		{
			get
			{
				return this.isWrapEdited;
			}
			set
			{
				this.isWrapEdited = value;
			}
		}
		
		public WrapStyle WrapStyle
		{
			get
			{
				return this.wrapStyle;
			}
			set
			{
				this.wrapStyle = value;
			}
		}
		
		/// <summary>
		/// When set, position is the first key ToString writes.
		/// </summary>
		public Position Position
		{
			get
			{
				return this.position;
			}
			set
			{
				this.position = value;
			}
		}
		
		public string Rotation
		{
			get
			{
				return this.rotation;
			}
			set
			{
				this.rotation = value;
			}
		}
		
		public string Top
		{
			get
			{
				return this.top;
			}
			set
			{
				this.top = value;
			}
		}
		
		public Visibility Visibility
		{
			get
			{
				return this.visibility;
			}
			set
			{
				this.visibility = value;
			}
		}
		
		public string Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}
		
		/// <summary>
		/// The z-index is held as text, so no numeric comparison or range check is applied to it.
		/// </summary>
		public string ZIndex
		{
			get
			{
				return this.zIndex;
			}
			set
			{
				this.zIndex = value;
			}
		}
		
		public TextDirection TextDirection
		{
			get
			{
				return this.textDirection;
			}
			set
			{
				this.textDirection = value;
			}
		}
		
		public TextLayoutFlow TextLayoutFlow
		{
			get
			{
				return this.textLayoutFlow;
			}
			set
			{
				this.textLayoutFlow = value;
			}
		}
		
		public AlternateTextDirection AlternateTextDirection
		{
			get
			{
				return this.alternateTextDirection;
			}
			set
			{
				this.alternateTextDirection = value;
			}
		}
		
		public bool FitShapeToText
		{
			get
			{
				return this.fitShapeToText;
			}
			set
			{
				this.fitShapeToText = value;
			}
		}
		
		public bool FitTextToShape
		{
			get
			{
				return this.fitTextToShape;
			}
			set
			{
				this.fitTextToShape = value;
			}
		}
		
		public AlternateTextLayoutFlow AlternateTextLayoutFlow
		{
			get
			{
				return this.alternateTextLayoutFlow;
			}
			set
			{
				this.alternateTextLayoutFlow = value;
			}
		}
		
		public string NextTextBox
		{
			get
			{
				return this.nextTextBox;
			}
			set
			{
				this.nextTextBox = value;
			}
		}
		
		public TextRotation TextRotation
		{
			get
			{
				return this.textRotation;
			}
			set
			{
				this.textRotation = value;
			}
		}
		
		public string TextScale
		{
			get
			{
				return this.textScale;
			}
			set
			{
				this.textScale = value;
			}
		}
		
		public VerticalTextAnchor VerticalTextAnchor
		{
			get
			{
				return this.verticalTextAnchor;
			}
			set
			{
				this.verticalTextAnchor = value;
			}
		}
		
		public string FontFamily
		{
			get
			{
				return this.fontFamily;
			}
			set
			{
				this.fontFamily = value;
			}
		}
		
		public string FontSize
		{
			get
			{
				return this.fontSize;
			}
			set
			{
				this.fontSize = value;
			}
		}
		
		public FontStyle FontStyle
		{
			get
			{
				return this.fontStyle;
			}
			set
			{
				this.fontStyle = value;
			}
		}
		
		public FontVariant FontVariant
		{
			get
			{
				return this.fontVariant;
			}
			set
			{
				this.fontVariant = value;
			}
		}
		
		public FontWeight FontWeight
		{
			get
			{
				return this.fontWeight;
			}
			set
			{
				this.fontWeight = value;
			}
		}
		
		/// <summary>
		/// True writes "mso-text-shadow:t"; false writes nothing.
		/// </summary>
		public bool HasShadow
		{
			get
			{
				return this.hasShadow;
			}
			set
			{
				this.hasShadow = value;
			}
		}
		
		public TextDecoration TextDecoration
		{
			get
			{
				return this.textDecoration;
			}
			set
			{
				this.textDecoration = value;
			}
		}
		
		public bool RotateLetters
		{
			get
			{
				return this.rotateLetters;
			}
			set
			{
				this.rotateLetters = value;
			}
		}
		
		public bool SameLetterHeights
		{
			get
			{
				return this.sameLetterHeights;
			}
			set
			{
				this.sameLetterHeights = value;
			}
		}
		
		/// <summary>
		/// Parsed from "text-align" and written right after top in ToString, not in the order of
		/// this property list.
		/// </summary>
		public TextAlignment TextAlignment
		{
			get
			{
				return this.textAlignment;
			}
			set
			{
				this.textAlignment = value;
			}
		}
		
		public bool EnableKerning
		{
			get
			{
				return this.enableKerning;
			}
			set
			{
				this.enableKerning = value;
			}
		}
		
		public bool IsReverse
		{
			get
			{
				return this.isReverse;
			}
			set
			{
				this.isReverse = value;
			}
		}
		
		public TextSpacingMode TextSpacingMode
		{
			get
			{
				return this.textSpacingMode;
			}
			set
			{
				this.textSpacingMode = value;
			}
		}
		
		/// <summary>
		/// Holds the text-spacing value as raw text; ToString writes it last when it is set.
		/// </summary>
		public string TextSpacing
		{
			get
			{
				return this.textSpacing;
			}
			set
			{
				this.textSpacing = value;
			}
		}
	}
}
