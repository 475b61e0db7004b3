/*
 * Converts node colors and object types between their enum values and the byte codes stored in
 * directory entry records. DirectoryEntry.Parse uses the FromByte methods, and
 * DirectoryEntry.GetBuffer uses the Byte methods.
 */
namespace Independentsoft.IO.StructuredStorage
{
	internal class HelperFunctions
	{
		internal static byte GetColorByte(ObjectColor color)
		{
			if(color == ObjectColor.Red)
			{
				return (byte)0;
			}
			
			return (byte)1;
		}
		
		/// <summary>
		/// Only 0 reads as Red, so any nonzero byte becomes Black, and GetColorByte writes Black
		/// back as 1.
		/// </summary>
		internal static ObjectColor GetColorFromByte(byte value)
		{
			if(value == 0)
			{
				return ObjectColor.Red;
			}
			
			return ObjectColor.Black;
		}
	
		internal static byte GetObjectTypeByte(ObjectType objectType)
		{
			ObjectType o = objectType;
	
			switch(o)
			{
				case ObjectType.RootDirectory:
					return 5;

				case ObjectType.Property:
					return 4;

				case ObjectType.LockBytes:
					return 3;

				case ObjectType.Stream:
					return 2;
					
				case ObjectType.Storage:
					return 1;
				
				default:
					return 0;
			}
		}
		
		/// <summary>
		/// Codes above 5 map to Empty, and GetObjectTypeByte writes Empty back as 0.
		/// </summary>
		internal static ObjectType GetObjectTypeFromByte(byte value)
		{
			byte o = value;

			switch(o)
			{
				case 5:
					return ObjectType.RootDirectory;

				case 4:
					return ObjectType.Property;

				case 3:
					return ObjectType.LockBytes;

				case 2:
					return ObjectType.Stream;
					
				case 1:
					return ObjectType.Storage;
				
				default:
					return ObjectType.Empty;
			}
		}	
	}
}
