/*
 * Holds one property record as a plain container of identifier, name, raw value bytes and type
 * tag, with no checks on what is stored.
 */
using System;

internal class Property
{
    private uint propertyId;
    private string name;
    private byte[] value;
    /// <summary>
    /// Starts as Error, so a record whose type is never set reports Error.
    /// </summary>
    private PropertyType type = PropertyType.Error;

    public Property()
    {
    }

    public uint Id
    {
        get { return propertyId; }
        set { propertyId = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public byte[] Value
    {
        get { return value; }
        // The setter's implicit value parameter hides the field, so the field needs this.
        set { this.value = value; }
    }

    public PropertyType Type
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
        }
    }
}
