/*
 * Stateless fill serialized as an empty grpFill element, so cloning only creates a new instance.
 */
namespace Independentsoft.Office.Drawing
{
    public class GroupFill : IFill
    {
        public GroupFill()
        {
        }

        public GroupFill Clone()
        {
            return new GroupFill();
        }

        /// <summary>
        /// Interface copies route to the typed Clone.
        /// </summary>
        IFill IFill.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {            
            return "<a:grpFill/>";
        }
    }
}
