/*
 * A list of constraints that can be deep-copied through either interface and written as a
 * constrLst element, holding each item's constr output in list order.
 */
namespace Independentsoft.Office.Diagrams
{
	public class ConstraintList:System.Collections.Generic.List<Constraint>, IElement, ILayoutNodeElement
	{
		#region IElement Members

		IElement IElement.Clone()
		{
			return Clone();
		}

		#endregion
		#region ILayoutNodeElement Members

		ILayoutNodeElement ILayoutNodeElement.Clone()
		{
			return Clone();
		}

		#endregion

		/// <summary>
		/// Copies each item that is not null, so null entries are dropped and the copy can be
		/// shorter than the source.
		/// </summary>
		public ConstraintList Clone()
		{
			ConstraintList constraintList = new ConstraintList();

			for(int i = 0; i < this.Count; i++)
			{
				Constraint item = this[i];

				if(item != null)
				{
					constraintList.Add(item.Clone());
				}
			}

			return constraintList;
		}

		public override string ToString()
		{
			string xml = "<dgm:constrLst>";

			for(int i=0; i<this.Count; i++)
			{
				xml+=this[i].ToString();
			}

			xml += "</dgm:constrLst>";

			return xml;
		}
	}
}
