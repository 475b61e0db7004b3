/*
 * Lists XML data types in mostly alphabetical order with implicit values, from AnyType at 0 to
 * UnsignedShort at 44, with None last at 45.
 */
using System;

namespace Independentsoft.Office.Spreadsheet.Tables
{
    /// <summary>
    /// Represents the list of XML data types.    
    /// </summary>
    public enum XmlDataType
    {
        AnyType,
        AnyUri,
        Base64EncodedBinary,
        Boolean,
        Byte,
        Date,
        DateTime,
        Decimal,
        Double,
        Duration,
        Entities,
        Entity,
        Float,
        GregorianDay,
        GregorianMonth,
        GregorianMonthDay,
        GregorianYear,
        GregorianYearMonth,
        HexBinary,
        ID,
        IDRef,
        IDRefs,
        Int,
        Integer,
        Language,
        Long,
        Name,
        /// <summary>
        /// NonColonizedName sits between Name and NegativeInteger, at 27, instead of with the other
        /// Non members; NonNegativeInteger and NonPositiveInteger come later, at 31 and 32.
        /// </summary>
        NonColonizedName,
        NegativeInteger,
        NMToken,
        NMTokens,
        NonNegativeInteger,
        NonPositiveInteger,
        NormalizedString,
        Notation,
        PositiveInteger,
        QualifiedName,
        Short,
        String,
        Time,
        Token,
        UnsignedByte,
        UnsignedInteger,
        UnsignedLong,
        UnsignedShort,
        None,
    }
}
