namespace Independentsoft.Graph
{
    /// <summary>
    /// Defines the value and expected pattern of the property. You must expand this object to retrieve the Value if this object is included in the response.
    /// </summary>
    public enum ExtendedPropertyType
    {
        /// <summary>
        /// The value is formatted as a string representing the time in GMT, for example, "20160820F2B60000". The value is always 16 characters long divided into three logical parts. The first part represents the date, for example, "20160820". The second part represents the time in hex by using the eight most significant bits. The value is "F2". The last part represents time in hex by using the eight least significant bits. The value is "B6".
        /// </summary>
        ApplicationTime,

        /// <summary>
        /// The value is formatted as an array of ApplicationTime types. See above.
        /// </summary>
        ApplicationTimeArray,

        /// <summary>
        /// The value is formatted as a string of hex encoded bytes, for example, "ff010f".
        /// </summary>
        Binary,

        /// <summary>
        /// The value is formatted as an array of Binary types. See above.
        /// </summary>
        BinaryArray,

        /// <summary>
        /// The value is formatted as "true" or "false", case insensitive.
        /// </summary>
        Boolean,

        /// <summary>
        /// The value is formatted as a string that represents the character length of the string value, including any trailing character termination, for example, (len = 1) "\0". The value is formatted as a string of hex encoded bytes.
        /// </summary>
        Clsid,

        /// <summary>
        /// The value is formatted as an array of Clsid types. See above.
        /// </summary>
        ClsidArray,

        /// <summary>
        /// The value is formatted as a string of digits that represents the 64-bit decimal value.
        /// </summary>
        Currency,

        /// <summary>
        /// The value is formatted as an array of Currency types. See above.
        /// </summary>
        CurrencyArray,

        /// <summary>
        /// The value is formatted as a string representing a floating point number. For example: "-2598 x 10**150".
        /// </summary>
        Double,

        /// <summary>
        /// The value is formatted as an array of Double types. See above.
        /// </summary>
        DoubleArray,

        /// <summary>
        /// The value is formatted as a hexadecimal string in little-endian format, for example, a value of "11223344" is formatted as the string value "44332211".
        /// </summary>
        Error,

        /// <summary>
        /// The value is formatted as a hexadecimal string in little-endian format, for example, a value of "11223344" is formatted as the string value "44332211".
        /// </summary>
        Float,

        /// <summary>
        /// The value is formatted as an array of Float types. See above.
        /// </summary>
        FloatArray,

        /// <summary>
        /// The value is formatted as a hexadecimal string in little-endian format, for example, a value of "11223344" is formatted as the string value "44332211".
        /// </summary>
        Integer,

        /// <summary>
        /// The value is formatted as an array of Integer types. See above.
        /// </summary>
        IntegerArray,

        /// <summary>
        /// The value is formatted as a hexadecimal string in little-endian format, for example, a value of "11223344" is formatted as the string value "44332211".
        /// </summary>
        Long,

        /// <summary>
        /// The value is formatted as an array of Long types. See above.
        /// </summary>
        LongArray,

        /// <summary>
        /// This type has no value.
        /// </summary>
        Null,

        /// <summary>
        /// The value is formatted as a string that represents the character length of the string value, including any trailing character termination, for example, (len = 1) "\0". The value is formatted as a string of hex encoded bytes.
        /// </summary>
        Object,

        /// <summary>
        /// The value is formatted as an array of Object types. See above.
        /// </summary>
        ObjectArray,

        /// <summary>
        /// The value is formatted as a hexadecimal string in little-endian format, for example, a value of "11223344" is formatted as the string value "44332211".
        /// </summary>
        Short,

        /// <summary>
        /// The value is formatted as an array of Short types. See above.
        /// </summary>
        ShortArray,

        /// <summary>
        /// The value is formatted as a string representing the time in GMT, using the following pattern: &lt;year&gt;-&lt;month&gt;-&lt;day&gt;T&lt;hours&gt;:&lt;minutes&gt;:&lt;seconds.milliseconds&gt;z, for example, "2016-08-20T09:40:54.000Z".
        /// </summary>
        SystemTime,

        /// <summary>
        /// The value is formatted as an array of SystemTime types. See above.
        /// </summary>
        SystemTimeArray,

        /// <summary>
        /// Any valid Unicode text string.
        /// </summary>
        String,

        /// <summary>
        /// The value is formatted as an array of String types. See above.
        /// </summary>
        StringArray,
    }
}
