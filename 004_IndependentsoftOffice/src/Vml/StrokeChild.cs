using System;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Formatting options for an element of a line drawn around a shape.
    /// </summary>
    public abstract class StrokeChild
    {
        /// <summary>
        /// This base type holds the same attributes as Stroke for a single edge. Its enum defaults
        /// are None, and a miterLimit of -1 means "not set".
        /// </summary>
        private string alternateImageReferenceLocation;
        private string color;
        private string alternatePatternColor;
        private string dashPattern;        
        private StrokeArrowType endArrow = StrokeArrowType.None; 
        private StrokeArrowLength endArrowLength = StrokeArrowLength.None;
        private StrokeArrowWidth endArrowWidth = StrokeArrowWidth.None;
        private StrokeEndCapType endCap = StrokeEndCapType.None;        
        private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;
        private FillType fillType = FillType.None;
        private bool forceDash;
        private string imageUrl;
        private bool imageAlignment;
        private ImageAspect imageAspectRatio = ImageAspect.None;
        private string imageSize;
        private bool insetBorderFromPath;
        private StrokeJoinStyle joinStyle = StrokeJoinStyle.None; 
        private StrokeLineStyle lineStyle = StrokeLineStyle.None;
        /// <summary>
        /// -1 is the "not set" sentinel, the same one Stroke uses.
        /// </summary>
        private double miterLimit = -1;
        /// <summary>
        /// False unless explicitly set, the same as Stroke.Display.
        /// </summary>
        private bool display;
        private string opacity;
        private string source;                
        private StrokeArrowType startArrow = StrokeArrowType.None; 
        private StrokeArrowLength startArrowLength = StrokeArrowLength.None;
        private StrokeArrowWidth startArrowWidth = StrokeArrowWidth.None;        
        private string title;
        private string weight;       

        /// <summary>
        /// Alternate image file to use
        /// </summary>
        public string AlternateImageReferenceLocation
        {
            get { return this.alternateImageReferenceLocation; }
            set { this.alternateImageReferenceLocation = value; }
        }

        /// <summary>
        /// Line color
        /// </summary>
        public string Color
        {
            get { return this.color; }
            set { this.color = value; }
        }

        /// <summary>
        /// Second line color for line patterns
        /// </summary>
        public string AlternatePatternColor
        {
            get { return this.alternatePatternColor; }
            set { this.alternatePatternColor = value; }
        }

        /// <summary>
        /// dash pattern used for the line
        /// </summary>
        public string DashPattern
        {
            get { return this.dashPattern; }
            set { this.dashPattern = value; }
        }
       
        /// <summary>
        /// Arrows at end
        /// </summary>
        public StrokeArrowType EndArrow
        {
            get { return this.endArrow; }
            set { this.endArrow = value; }
        }       

        /// <summary>
        /// Length of an arrow at the end
        /// </summary>
        public StrokeArrowLength EndArrowLength
        {
            get { return this.endArrowLength; }
            set { this.endArrowLength = value; }
        }

        /// <summary>
        /// Width of an arrow at the end
        /// </summary>
        public StrokeArrowWidth EndArrowWidth
        {
            get { return this.endArrowWidth; }
            set { this.endArrowWidth = value; }
        }

        /// <summary>
        /// The treatment to use for the ends of the line
        /// </summary>
        public StrokeEndCapType EndCap
        {
            get { return this.endCap; }
            set { this.endCap = value; }
        }

        /// <summary>
        /// Type of VML behavior.
        /// </summary>
        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return this.extensionHandlingBehavior; }
            set { this.extensionHandlingBehavior = value; }
        }

        /// <summary>
        /// Type of filling
        /// </summary>
        public FillType FillType
        {
            get { return this.fillType; }
            set { this.fillType = value; }
        }

        /// <summary>
        /// Dash line corners
        /// </summary>
        public bool ForceDash
        {
            get { return forceDash; }
            set { forceDash = value; }
        }

        /// <summary>
        /// Shows the location of the image or image information
        /// </summary>
        public string ImageUrl
        {
            get { return imageUrl; }
            set { imageUrl = value; }
        }

        /// <summary>
        /// Horizontal image location
        /// </summary>
        public bool ImageAlignment
        {
            get { return imageAlignment; }
            set { imageAlignment = value; }
        }

        /// <summary>
        /// Image aspect ratio
        /// </summary>
        public ImageAspect ImageAspectRatio
        {
            get { return imageAspectRatio; }
            set { imageAspectRatio = value; }
        }

        /// <summary>
        /// Specify the width and height of the original bitmap in fixed pixels
        /// </summary>
        public string ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; }
        }

        /// <summary>
        /// The outline border of the shape is reduced by half the width of the pen.
        /// </summary>
        public bool InsetBorderFromPath
        {
            get { return insetBorderFromPath; }
            set { insetBorderFromPath = value; }
        }

        /// <summary>
        /// Join Style
        /// </summary>
        public StrokeJoinStyle JoinStyle
        {
            get { return this.joinStyle; }
            set { this.joinStyle = value; }
        }

        /// <summary>
        /// Parallel lines
        /// </summary>
        public StrokeLineStyle LineStyle
        {
            get { return this.lineStyle; }
            set { this.lineStyle = value; }
        }

        /// <summary>
        /// Property that controls the miter join decision (to miter or bevel), as well as the “point” at which the comparison operation happens
        /// </summary>
        public double MiterLimit
        {
            // -1 means "not set". Keep this sentinel in line with Stroke so that copying values
            // between the two stays consistent.
            get { return this.miterLimit; }
            set { this.miterLimit = value; }
        }        

        /// <summary>
        /// Shows the specified stroke
        /// </summary>
        public bool Display
        {
            get { return this.display; }
            set { this.display = value; }
        }

        /// <summary>
        /// Stroke opacity
        /// </summary>
        public string Opacity
        {
            get { return this.opacity; }
            set { this.opacity = value; }
        }

        /// <summary>
        /// Image link
        /// </summary>
        public string Source
        {
            get { return this.source; }
            set { this.source = value; }
        }

    
        /// <summary>
        /// Type of arrow at the start of line
        /// </summary>
        public StrokeArrowType StartArrow
        {
            get { return this.startArrow; }
            set { this.startArrow = value; }
        }

        /// <summary>
        /// Length of arrow at start of stroke
        /// </summary>
        public StrokeArrowLength StartArrowLength
        {
            get { return this.startArrowLength; }
            set { this.startArrowLength = value; }
        }

        /// <summary>
        /// Width of arrow at start of line
        /// </summary>
        public StrokeArrowWidth StartArrowWidth
        {
            get { return this.startArrowWidth; }
            set { this.startArrowWidth = value; }
        }       

        /// <summary>
        /// Name of stroke file or description of stroke
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Outline width
        /// </summary>
        public string Weight
        {
            get { return weight; }
            set { weight = value; }
        }
    }
}
