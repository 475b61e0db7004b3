/*
 * An abstract base that adds an Original string to the TrackChange members for numbering change
 * records. The numberingChange classes read and write it as w:original.
 */
using Independentsoft.Office;

namespace Independentsoft.Office.Word.Numbering
{
    public abstract class NumberingTrackChange : TrackChange
    {
        /// <summary>
        /// Null means ToString in the subclasses writes no w:original attribute.
        /// </summary>
        private string original = null;        
        
        protected NumberingTrackChange()
        {
        }

        public string Original
        {
            get
            {
                return original;
            }
            set
            {
                original = value;
            }
        }
    }
}
