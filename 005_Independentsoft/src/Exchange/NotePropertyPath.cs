using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// This class defines note properties.
	/// </summary>
	///<seealso cref="Independentsoft.Exchange.Note"/>
	public class NotePropertyPath : ItemPropertyPath
	{
		/// <summary>
		/// Gets or sets the width of a sticky note, in pixels.
		/// </summary>
		public static readonly CustomPropertyId Width = new CustomPropertyId(0x8B02, "Note", MapiPropertyType.Integer);
		/// <summary>
		/// Gets or sets the height of a sticky note, in pixel.
		/// </summary>
		public static readonly CustomPropertyId Height = new CustomPropertyId(0x8B03, "Note", MapiPropertyType.Integer);
		/// <summary>
		/// Gets or sets the screen position of the left corner of the sticky note, in pixel.
		/// </summary>
		public static readonly CustomPropertyId Left = new CustomPropertyId(0x8B04, "Note", MapiPropertyType.Integer);
		/// <summary>
		/// Gets or sets the screen position of the upper corner of the sticky note, in pixel.
		/// </summary>
		public static readonly CustomPropertyId Top = new CustomPropertyId(0x8B05, "Note", MapiPropertyType.Integer);
		/// <summary>
		/// Gets or sets value that specifies the sticky note color.
		/// </summary>
		public static readonly CustomPropertyId Color = new CustomPropertyId(0x8B00, "Note", MapiPropertyType.Integer);
		/// <summary>
		/// Gets list that contains the names of contacts to which the sticky note refers.
		/// </summary>
		public static readonly PropertyId Contacts = new PropertyId(0x853A, StandardPropertySet.Common, MapiPropertyType.StringArray);
		/// <summary>
		/// Gets or sets value that specifies the sticky note icon color.
		/// </summary>
		public static readonly PropertyTag IconColor = MapiPropertyTag.PR_ACTION;
		
		private static IList<PropertyPath> allPropertyPaths = new List<PropertyPath>();
		
		/// <summary>
		/// Builds the list once per type: all generic item properties first, then the seven note
		/// properties in a fixed order.
		/// </summary>
		static NotePropertyPath()
        {
			for (int i=0; i<ItemPropertyPath.AllPropertyPaths.Count; i++)
            {
				allPropertyPaths.Add(ItemPropertyPath.AllPropertyPaths[i]);
			}
			
			allPropertyPaths.Add(Width);
			allPropertyPaths.Add(Height);
			allPropertyPaths.Add(Left);
			allPropertyPaths.Add(Top);
			allPropertyPaths.Add(Color);
			allPropertyPaths.Add(Contacts);
			allPropertyPaths.Add(IconColor);
		}

        internal NotePropertyPath()
        {

        }
		
		/// <summary>
		/// Gets all available note properties.
		/// </summary>
		public static IList<PropertyPath> AllPropertyPaths
        {
			// Returns a fresh copy on each call so callers cannot change the shared list.
			get
			{
				IList<PropertyPath> list = new List<PropertyPath>();
				
				for (int i=0; i<allPropertyPaths.Count; i++)
                {
					list.Add(allPropertyPaths[i]);
				}
				
				return list;
			}
		}
	}
}
