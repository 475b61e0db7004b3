namespace Independentsoft.Office.Vml
{
	/// <summary>
    /// Represents an interface for vml elements. 
    /// <para>shape
    /// <br />group
    /// <br />rect
    /// <br />shapetype
    /// <br />roundrect
    /// <br />oval
    /// <br />line
    /// <br />polyline
    /// <br />curve
    /// <br />arc
    /// <br />image
    /// <br />path
    /// <br />formulas
    /// <br />handles
    /// <br />fill
    /// <br />stroke
    /// <br />shadow
    /// <br />textbox
    /// <br />textpath
    /// <br />imagedata
    /// <br />wrap
    /// <br />lock
    /// <br />complex
    /// <br />ink
    /// <br />ovalwrap
    /// <br />background
    /// <br />import
    /// <br />relationtable
    /// <br />diagram
    /// <br />clippath</para>
	/// </summary>
	public interface IVmlElement : IContentElement
	{
        /// <summary>
        /// Clone returns IVmlElement, not the concrete element type. Implementers return their own
        /// copy through this signature.
        /// </summary>
        IVmlElement Clone();
	}
}
