/*
 * Makes a property grid show any collection value as the fixed text "(Folders)" instead of the
 * usual collection summary; every other conversion goes to CollectionConverter.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Globalization;


namespace ObroVik.OL.Design
{
	public class OBDELIXOlFolderNamesCollectionConverter : System.ComponentModel.CollectionConverter 
	{
		public OBDELIXOlFolderNamesCollectionConverter()
		{
		}

		public override Object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType) 
		{
			if (destinationType == typeof(string) && value is ICollection)
				return "(Folders)";
			return base.ConvertTo(context, culture, value, destinationType);
		}		
	}
}
