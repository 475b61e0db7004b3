// The namespace-URI constants that the files call as Namespace, NamespaceConstants, OdfNamespace,
// Constants, Drawing.Namespace and (in CommonStyles) Uri. No file of the first commit holds the class;
// each member carries the URI that the literal strings of the same files use.
namespace Independentsoft.Office.Odf
{
    internal class Namespace
    {
        internal const string OFFICE = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
        internal const string Office = OFFICE;
        internal const string TEXT = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
        internal const string Text = TEXT;
        internal const string TextNamespace = TEXT;
        internal const string Style = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
        internal const string StyleNamespace = Style;
        internal const string XlinkStyleNamespace = Style;
        internal const string TABLE = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";
        internal const string DRAWING = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
        internal const string Drawing = DRAWING;
        internal const string Draw = DRAWING;
        internal const string FORM = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";
        internal const string Number = "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0";
        internal const string XlinkDataStyleNamespace = Number;
        internal const string Fo = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0";
        internal const string Svg = "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0";
        internal const string SvgCompatibility = Svg;
        internal const string SCRIPT = "urn:oasis:names:tc:opendocument:xmlns:script:1.0";
        internal const string CONFIG = "urn:oasis:names:tc:opendocument:xmlns:config:1.0";
        internal const string Meta = "urn:oasis:names:tc:opendocument:xmlns:meta:1.0";
        internal const string MetaNamespace = Meta;
        internal const string Dc = "http://purl.org/dc/elements/1.1/";
        internal const string XLINK = "http://www.w3.org/1999/xlink";
        internal const string XLinkNamespace = XLINK;
        internal const string XML = "http://www.w3.org/XML/1998/namespace";
        internal const string Xml = XML;
        internal const string Grddl = "http://www.w3.org/2003/g/data-view#";
        internal const string CALCEXT = "urn:org:documentfoundation:names:experimental:calc:xmlns:calcext:1.0";
        internal const string LibreLO = "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0";
        internal const string XlinkLibreOfficeNamespace = LibreLO;

        internal Namespace()
        {
        }
    }

    internal class NamespaceConstants : Namespace
    {
    }

    internal class OdfNamespace : Namespace
    {
    }

    /// <summary>
    /// The URIs above, plus the local names of the styles part.
    /// </summary>
    internal class Constants : Namespace
    {
        internal const string STYLES = "styles";
        internal const string AUTOMATIC_STYLES = "automatic-styles";
        internal const string MASTER_STYLES = "master-styles";
        internal const string FONT_DECLARATIONS = "font-face-decls";
        internal const string FONT_DECLARATION = "font-face";
        internal const string FILL_IMAGE = "fill-image";
        internal const string MARKER = "marker";
        internal const string STROKE_DASH = "stroke-dash";
        internal const string HATCH = "hatch";
        internal const string GRADIENT = "gradient";
        internal const string OPACITY = "opacity";
        internal const string LINEAR_GRADIENT = "linearGradient";
        internal const string RADIAL_GRADIENT = "radialGradient";
        internal const string DEFAULT_STYLE = "default-style";
        internal const string STYLE = "style";
        internal const string FAMILY = "family";
        internal const string NAME = "name";
        internal const string NUMBER_STYLE = "number-style";
        internal const string CURRENCY_STYLE = "currency-style";
        internal const string PERCENTAGE_STYLE = "percentage-style";
        internal const string DATE_STYLE = "date-style";
        internal const string TIME_STYLE = "time-style";
        internal const string BOOLEAN_STYLE = "boolean-style";
        internal const string TEXT_STYLE = "text-style";
        internal const string LIST_STYLE = "list-style";
        internal const string OUTLINE_STYLE = "outline-style";
        internal const string OUTLINE_LEVEL_STYLE = "outline-level-style";
        internal const string PAGE_LAYOUT = "page-layout";
        internal const string PAGE_LAYOUT_PROPERTIES = "page-layout-properties";
        internal const string NOTES_CONFIGURATION = "notes-configuration";
        internal const string LINE_NUMBERING_CONFIGURATION = "linenumbering-configuration";
        internal const string BIBLIOGRAPHY_CONFIGURATION = "bibliography-configuration";
    }
}

namespace Independentsoft.Office.Odf.Drawing
{
    internal class Namespace : Independentsoft.Office.Odf.Namespace
    {
    }
}

namespace Independentsoft.Office.Odf.Styles
{
    internal class Uri : Independentsoft.Office.Odf.Namespace
    {
    }
}
