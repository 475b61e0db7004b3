/*
 * Holds the attribute values of a VML stroke as plain properties shared by the text box stroke
 * elements, which fill them from XML attributes and write them back out as markup. Each property
 * wraps its field with no checks, so any string, enum or number assigned is kept as given. Unset
 * state lives in the field defaults: null strings, None enum members, false flags and a miter
 * limit of -1.0. The subclasses' serializers skip any attribute still at its default.
 */
namespace Independentsoft.Office.Vml;

/// <summary>
/// Abstract, so only subclasses such as TextBoxBottomStroke and TextBoxInteriorStroke are created.
/// Both copy all 27 properties by hand in Clone, so a property added here must be added there too
/// or copies will lose it.
/// </summary>
public abstract class StrokeChild
{
	/// <summary>
	/// String fields start null, meaning absent. The parsers store null for a missing attribute and
	/// keep an empty attribute as an empty string. Serializers test only for null, so an empty
	/// value is written back as an empty attribute.
	/// </summary>
	private string alternateImageReferenceLocation;

	private string color;

	private string alternatePatternColor;

	private string dashPattern;

	/// <summary>
	/// Enum fields default to None, which stands both for a missing attribute and for one that is
	/// present but empty, because the parsers map either case to None.
	/// </summary>
	private StrokeArrowType endArrow = StrokeArrowType.None;

	private StrokeArrowLength endArrowLength = StrokeArrowLength.None;

	private StrokeArrowWidth endArrowWidth = StrokeArrowWidth.None;

	private StrokeEndCapType endCap = StrokeEndCapType.None;

	private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;

	private FillType fillType = FillType.None;

	/// <summary>
	/// Flags start false, and parsers leave them false when the attribute is missing or empty.
	/// </summary>
	private bool forceDash;

	private string imageUrl;

	private bool imageAlignment;

	private ImageAspect imageAspectRatio = ImageAspect.None;

	private string imageSize;

	private bool insetBorderFromPath;

	private StrokeJoinStyle joinStyle = StrokeJoinStyle.None;

	private StrokeLineStyle lineStyle = StrokeLineStyle.None;

	/// <summary>
	/// -1.0 marks "no miter limit". Serializers write the attribute only for values above -1.0, so
	/// a parsed -1 or lower is dropped on output just like a missing one.
	/// </summary>
	private double miterLimit = -1.0;

	private bool display;

	private string opacity;

	private string source;

	private StrokeArrowType startArrow = StrokeArrowType.None;

	private StrokeArrowLength startArrowLength = StrokeArrowLength.None;

	private StrokeArrowWidth startArrowWidth = StrokeArrowWidth.None;

	private string title;

	private string weight;

	public string AlternateImageReferenceLocation
	{
		get
		{
			return alternateImageReferenceLocation;
		}
		set
		{
			alternateImageReferenceLocation = value;
		}
	}

	public string Color
	{
		get
		{
			return color;
		}
		set
		{
			color = value;
		}
	}

	public string AlternatePatternColor
	{
		get
		{
			return alternatePatternColor;
		}
		set
		{
			alternatePatternColor = value;
		}
	}

	public string DashPattern
	{
		get
		{
			return dashPattern;
		}
		set
		{
			dashPattern = value;
		}
	}

	public StrokeArrowType EndArrow
	{
		get
		{
			return endArrow;
		}
		set
		{
			endArrow = value;
		}
	}

	public StrokeArrowLength EndArrowLength
	{
		get
		{
			return endArrowLength;
		}
		set
		{
			endArrowLength = value;
		}
	}

	public StrokeArrowWidth EndArrowWidth
	{
		get
		{
			return endArrowWidth;
		}
		set
		{
			endArrowWidth = value;
		}
	}

	public StrokeEndCapType EndCap
	{
		get
		{
			return endCap;
		}
		set
		{
			endCap = value;
		}
	}

	public ExtensionHandlingBehavior ExtensionHandlingBehavior
	{
		get
		{
			return extensionHandlingBehavior;
		}
		set
		{
			extensionHandlingBehavior = value;
		}
	}

	public FillType FillType
	{
		get
		{
			return fillType;
		}
		set
		{
			fillType = value;
		}
	}

	public bool ForceDash
	{
		get
		{
			return forceDash;
		}
		set
		{
			forceDash = value;
		}
	}

	public string ImageUrl
	{
		get
		{
			return imageUrl;
		}
		set
		{
			imageUrl = value;
		}
	}

	public bool ImageAlignment
	{
		get
		{
			return imageAlignment;
		}
		set
		{
			imageAlignment = value;
		}
	}

	public ImageAspect ImageAspectRatio
	{
		get
		{
			return imageAspectRatio;
		}
		set
		{
			imageAspectRatio = value;
		}
	}

	public string ImageSize
	{
		get
		{
			return imageSize;
		}
		set
		{
			imageSize = value;
		}
	}

	public bool InsetBorderFromPath
	{
		get
		{
			return insetBorderFromPath;
		}
		set
		{
			insetBorderFromPath = value;
		}
	}

	public StrokeJoinStyle JoinStyle
	{
		get
		{
			return joinStyle;
		}
		set
		{
			joinStyle = value;
		}
	}

	public StrokeLineStyle LineStyle
	{
		get
		{
			return lineStyle;
		}
		set
		{
			lineStyle = value;
		}
	}

	public double MiterLimit
	{
		get
		{
			return miterLimit;
		}
		set
		{
			miterLimit = value;
		}
	}

	public bool Display
	{
		get
		{
			return display;
		}
		set
		{
			display = value;
		}
	}

	public string Opacity
	{
		get
		{
			return opacity;
		}
		set
		{
			opacity = value;
		}
	}

	public string Source
	{
		get
		{
			return source;
		}
		set
		{
			source = value;
		}
	}

	public StrokeArrowType StartArrow
	{
		get
		{
			return startArrow;
		}
		set
		{
			startArrow = value;
		}
	}

	public StrokeArrowLength StartArrowLength
	{
		get
		{
			return startArrowLength;
		}
		set
		{
			startArrowLength = value;
		}
	}

	public StrokeArrowWidth StartArrowWidth
	{
		get
		{
			return startArrowWidth;
		}
		set
		{
			startArrowWidth = value;
		}
	}

	public string Title
	{
		get
		{
			return title;
		}
		set
		{
			title = value;
		}
	}

	public string Weight
	{
		get
		{
			return weight;
		}
		set
		{
			weight = value;
		}
	}
}
