using System;
using System.Text;
using System.Collections.Generic;
using Independentsoft;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a run-level content element that can be used to insert a break into a run element.
    /// </summary>
    /// <remarks>
    /// <para xml:lang="en-us">
    /// To view more complete descriptions, examples, open the Word Programmer's Reference installed with Visual Studio, and search for "Break, Page Break, Column Break, Line Feed, and Text Wrapping Break (break)".
    /// </para>
    /// </remarks>
    /// <seealso cref="Independentsoft.Office.Word.Run"/>
    public class Break : IRunContent, IContentElement
    {
        /// <summary>
        /// The default is the enum's zero value; ToString writes clear only when it differs from
        /// None.
        /// </summary>
        private BreakClear clear;
        /// <summary>
        /// Line is the default, and ToString omits the type attribute for it, so a plain line break
        /// is written as a bare w:br.
        /// </summary>
        private BreakType type = BreakType.Line;

        /// <summary>
        /// Initializes a new instance of the Break class.
        /// </summary>
        public Break()
        {

        }

        /// <summary>
        /// Initializes a new instance of the Break class using the specified break location.
        /// </summary>
        /// <param name="clear">The specified break location.</param>
        public Break(BreakClear clear)
        {
            this.clear = clear;
        }

        /// <summary>
        /// Initializes a new instance of the Break class using the specified break type.
        /// </summary>
        /// <param name="type">The specified break type.</param>
        public Break(BreakType type)
        {
            this.type = type;
        }

        /// <summary>
        /// Initializes a new instance of the Break class using the specified type and clear properties.
        /// </summary>
        /// <param name="type">The specified break type.</param>
        /// <param name="clear">The specified break location.</param>
        public Break(BreakType type, BreakClear clear)
        {
            this.type = type;
            this.clear = clear;
        }

        /// <summary>
        /// Returns the list of content elements of the current break.
        /// </summary>
        /// <returns>An empty list.</returns>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new Break object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Break object that is a copy of this instance.</returns>
        public Break Clone()
        {
            // Both values are enums, so this copy is complete and shares nothing.
            return new Break { clear = clear, type = type };
        }

        /// <summary>
        /// The explicit interface member lets the run code clone any content item through
        /// IRunContent while Break keeps its typed Clone.
        /// </summary>
        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current break.
        /// </summary>
        /// <returns>A string that represents the current break.</returns>
        public override string ToString()
        {
            string innerXml = "";

            // The order is fixed as type, then clear; the type is left out for Line and for None
            // (a w:br read without a type), which has no code.
            if (type != BreakType.Line && type != BreakType.None)
            {
                innerXml += " w:type=\"" + Utils.GetBreakTypeString(type) + "\"";
            }

            if (clear != BreakClear.None)
            {
                innerXml += " w:clear=\"" + Utils.GetBreakClearString(clear) + "\"";
            }

            // Both values are attributes of w:br, as Run reads them.
            return "<w:br" + innerXml + " />";
        }

        /// <summary>
        /// Gets or sets the location where the containing break will begin if it is a text-wrapping break.
        /// </summary>
        public BreakClear Clear
        {
            get
            {
                return clear;
            }
            set
            {
                clear = value;
            }
        }

        /// <summary>
        /// Gets or sets the break type for the current break.
        /// </summary>
        public BreakType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }
}
