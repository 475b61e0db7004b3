/*
 * Converts the inspector mode flags to and from semicolon-separated text in the same way as the
 * item types converter, with only two names, Read and Compose, and with base TypeConverter
 * fallbacks for other types.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ObroVik.OL.Design
{
	public class OBDELIXOlInspectorModeConvertor : System.ComponentModel.TypeConverter 
	{
		/// <summary>
		/// Returns true for any type; only string destinations are handled by ConvertTo here.
		/// </summary>
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
		{
			return true;
		}
		public override Object ConvertTo(System.ComponentModel.ITypeDescriptorContext context,CultureInfo culture,Object value,Type destinationType)
		{
			if (destinationType == typeof(string)) 
			{
				// The value to convert is taken from the value argument.
				Int32 t = Convert.ToInt32(value, CultureInfo.InvariantCulture);
				// When both flag tests pass, the result is Read;Compose after the final semicolon
				// is dropped; when neither passes, it is Unknown.
				string s = ((t & (int)OBDELIXOlInspectorMode.oimRead) == (int)OBDELIXOlInspectorMode.oimRead ? "Read;" : "") + 
					((t & (int)OBDELIXOlInspectorMode.oimCompose) == (int)OBDELIXOlInspectorMode.oimCompose ? "Compose;" : "");
					

				if(s.Length > 0)
				{
					if(s[s.Length - 1] == ';')
					{
						s = s.Remove(s.Length -1,1);
					}
				}
				else
				{
					s = "Unknown";
				}

				return s;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
		{
			return true;
		}
		public override Object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context,CultureInfo culture,Object value)
		{
			if (value is string) 
			{
				// Each trimmed token is matched through CompareOBDELIXStrings, and unmatched
				// tokens are skipped, so the result holds only the Read and Compose flags named in
				// the text.
				OBDELIXOlInspectorMode t = (OBDELIXOlInspectorMode)0;
				string[] ss =  ((string)value).Split(';');
				if(ss.Length > 0)
				{
					for(int i = 0; i < ss.Length; i++)
					{
						if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "READ"))
						{
							t |= OBDELIXOlInspectorMode.oimRead;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "COMPOSE"))
						{
							t |= OBDELIXOlInspectorMode.oimCompose;
						}
					}
				}
				return t;
			}
			// Input that is not a string goes to the base TypeConverter.
			return base.ConvertFrom(context, culture, value);
		}
	}
}
