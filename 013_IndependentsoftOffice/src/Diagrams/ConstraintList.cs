/*
 * A list of layout constraints that serializes as dgm:constrLst and can be cloned through either
 * IElement or ILayoutNodeElement. Both interface methods hand back the typed Clone.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    public class ConstraintList : List<Constraint>, IElement, ILayoutNodeElement
    {
        IElement IElement.Clone()
        {
            return this.Clone();
        }

        ILayoutNodeElement ILayoutNodeElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Null entries are skipped, so the copy can hold fewer items than this list. Each
        /// remaining constraint is copied with Constraint.Clone.
        /// </summary>
        public ConstraintList Clone()
        {
            ConstraintList constraintList = new ConstraintList();

            for (int i = 0; i < this.Count; i++)
            {
                Constraint constraint = this[i];

                if (constraint != null)
                {
                    constraintList.Add(constraint.Clone());
                }
            }

            return constraintList;
        }

        public override string ToString()
        {
            // Items are written in list order between the constrLst tags.
            string xml = "<dgm:constrLst>";

            for (int i = 0; i < this.Count; i++)
            {
                xml += this[i].ToString();
            }

            xml += "</dgm:constrLst>";

            return xml;
        }
    }
}
