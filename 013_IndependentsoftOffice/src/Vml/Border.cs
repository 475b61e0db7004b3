/*
 * Abstract base for border elements that holds their shared type, width and shadow settings; Width
 * starts at -1 and Type at None to mark them as unset.
 */
using System; 








namespace Independentsoft.Office.Vml
{
    public abstract class Border
    {
        private BorderType type = Vml.BorderType.None;
        private int width = -1;
        private bool hasShadow = false;

        public BorderType Type
        {
            get { return type;      }
            set { this.type = value; }
        }

        public bool HasShadow
        {
            get { return hasShadow;      }
            set { this.hasShadow = value; }
        }

        public int Width
        {
            get { return width;      }
            set { this.width = value; }
        }

        protected Border()
        {
        }
    }
}
