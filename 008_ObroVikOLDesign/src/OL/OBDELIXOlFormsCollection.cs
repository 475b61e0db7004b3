using System;
using System.Collections;

namespace ObroVik.OL
{
	/// <summary>
	/// The forms (pages) of a forms manager.
	/// </summary>
	public class OBDELIXOlFormsCollection : CollectionBase
	{
		public OBDELIXOlFormsCollectionItem this[int index]
		{
			get { return (OBDELIXOlFormsCollectionItem)List[index]; }
		}

		public int Add(OBDELIXOlFormsCollectionItem item)
		{
			return List.Add(item);
		}

		public void Remove(OBDELIXOlFormsCollectionItem item)
		{
			List.Remove(item);
		}
	}
}
