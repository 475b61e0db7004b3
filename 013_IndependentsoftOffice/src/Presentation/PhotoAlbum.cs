namespace Independentsoft.Office.Presentation
{
/// <summary>
/// Photo album settings, kept as attributes of a single self-closing photoAlbum element.
/// </summary>
public class PhotoAlbum
{
    private bool blackAndWhite;
    private bool showCaptions;
    private PhotoAlbumFrameShape frame = PhotoAlbumFrameShape.None;
    private PhotoAlbumLayout layout = PhotoAlbumLayout.None;

	/// <summary>
	/// Default constructor.
	/// </summary>
    public PhotoAlbum() : base()
	{
    }  
    
	internal PhotoAlbum(InternalXmlReader parser) : base()
	{
		Parse(parser);
    }  
    
    private void Parse(InternalXmlReader parser)
	{
		// Attributes must be read before the reader moves on, while it still sits on the start
		// element.
		string attr_blackAndWhite = parser.XmlReader.GetAttribute("bw");
		string attr_frame = parser.XmlReader.GetAttribute("frame");
		string attr_layout = parser.XmlReader.GetAttribute("layout");
		string attr_showCaptions = parser.XmlReader.GetAttribute("showCaptions");

		// A missing or empty attribute keeps the field default: false, or None for the enums.
		if(attr_blackAndWhite != null && attr_blackAndWhite.Length > 0)
		{
			blackAndWhite = Independentsoft.Office.Util.ParseBoolean(attr_blackAndWhite);
		}

		if(attr_frame != null && attr_frame.Length > 0)
		{
			frame = Independentsoft.Office.Presentation.SlideEnumConverter.ParsePhotoAlbumFrameShape(attr_frame);
		}

		if(attr_layout != null && attr_layout.Length > 0)
		{
			layout = Independentsoft.Office.Presentation.SlideEnumConverter.ParsePhotoAlbumLayout(attr_layout);
		}

		if(attr_showCaptions != null && attr_showCaptions.Length > 0)
		{
			showCaptions = Independentsoft.Office.Util.ParseBoolean(attr_showCaptions);
		}

		// Skips any content up to the closing photoAlbum tag so the caller resumes after this
		// element.
		while ((parser.XmlReader.LocalName != "photoAlbum" || parser.XmlReader.NamespaceURI != Namespace.P) && 
			  (parser.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement))
		{			
			parser.XmlReader.Read();
		}
	}  

    /// <summary>
    /// Creates a new PhotoAlbum object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new PhotoAlbum object that is a copy of this instance.</returns>
    public PhotoAlbum Clone()
	{
		// All four fields are value types, so the copy shares no state with this instance.
		return new PhotoAlbum(){blackAndWhite = blackAndWhite, frame = frame, layout = layout, showCaptions = showCaptions};
    }  
    
    /// <summary>
    /// Converts the value of the current PhotoAlbum object to its string equivalent.
    /// </summary>
    /// <returns>The string representation of the value of this instance.</returns>
    public override string ToString()
	{
 		// Attributes that hold their default value are left out, so a default album writes a bare
 		// photoAlbum element.
 		string @string = "";
	
		if(blackAndWhite)
		{
			@string += " bw=\"true\"";
		}
        
		if(showCaptions)
		{
			@string += " showCaptions=\"true\"";
		}        
		
		if(layout != PhotoAlbumLayout.None)
		{
			@string += " layout=\"" + Independentsoft.Office.Presentation.SlideEnumConverter.PhotoAlbumLayoutToString(layout) + "\"";
		}
        
		if(frame != PhotoAlbumFrameShape.None)
		{
			@string += " frame=\"" + Independentsoft.Office.Presentation.SlideEnumConverter.PhotoAlbumFrameShapeToString(frame) + "\"";
		}		
        
 		@string = "<p:photoAlbum" + @string + "/>";
		
		return @string;
    }  

    /// <summary>
    /// Gets or sets the black and white value.
    /// </summary>
    public bool BlackAndWhite
	{
		get
		{
			return blackAndWhite;
		}
		set
        {
            blackAndWhite = value;
        }
    }

    /// <summary>
    /// Gets or sets the frame value.
    /// </summary>
    public PhotoAlbumFrameShape Frame
	{
		get
		{
			return frame;
		}
		set
        {
            frame = value;
        }
    }

    /// <summary>
    /// Gets or sets the layout value.
    /// </summary>
    public PhotoAlbumLayout Layout
	{
		get
		{
			return layout;
		}
		set
        {
            layout = value;
        }
    }

    /// <summary>
    /// Gets or sets the show captions value.
    /// </summary>
    public bool ShowCaptions
	{
		get
		{
			return showCaptions;
		}
		set
        {
            showCaptions = value;
        }
    }
}
}
