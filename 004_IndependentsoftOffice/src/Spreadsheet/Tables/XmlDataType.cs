/*
 * XML data types for table columns, named after the XML Schema built-ins (base64Binary as
 * Base64EncodedBinary, gYear as GregorianYear); by position AnyType is 0 and None is 45.
 */
namespace Independentsoft.Office.Spreadsheet.Tables
{
	public enum XmlDataType
	{
		 AnyType, AnyUri, Base64EncodedBinary, Boolean, Byte, Date, DateTime, Decimal, Double, Duration, Entities, Entity, Float, GregorianDay, GregorianMonth, GregorianMonthDay, GregorianYear, GregorianYearMonth, HexBinary, ID, IDRef, IDRefs, Int, Integer, Language, Long, Name, NonColonizedName, NegativeInteger, NMToken, NMTokens, NonNegativeInteger, NonPositiveInteger, NormalizedString, Notation, PositiveInteger, QualifiedName, Short, String, Time, Token, UnsignedByte, UnsignedInteger, UnsignedLong, UnsignedShort, None 
	}
}
