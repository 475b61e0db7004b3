using System.Collections.Generic;

namespace Independentsoft.Msg
{
    /// <summary>
    /// What names an extended property: a numeric id or a name in a property set, and its type.
    /// </summary>
    public abstract class ExtendedPropertyTag
    {
        private byte[] guid;
        private PropertyType type = PropertyType.Unspecified;

        protected ExtendedPropertyTag(byte[] guid)
        {
            this.guid = guid;
        }

        public byte[] Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        public PropertyType Type
        {
            get { return type; }
            set { type = value; }
        }
    }

    /// <summary>
    /// An extended property named by a numeric id in a property set.
    /// </summary>
    public class ExtendedPropertyId : ExtendedPropertyTag
    {
        private int id;

        public ExtendedPropertyId(int id, byte[] guid) : base(guid)
        {
            this.id = id;
        }

        public ExtendedPropertyId() : base(null)
        {
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
    }

    /// <summary>
    /// An extended property named by a string in a property set.
    /// </summary>
    public class ExtendedPropertyName : ExtendedPropertyTag
    {
        private string name;

        public ExtendedPropertyName(string name, byte[] guid) : base(guid)
        {
            this.name = name;
        }

        public ExtendedPropertyName() : base(null)
        {
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }

    /// <summary>
    /// A named property of a message and its raw value.
    /// </summary>
    public class ExtendedProperty
    {
        private ExtendedPropertyTag tag;
        private byte[] value;

        public ExtendedProperty(ExtendedPropertyTag tag)
        {
            this.tag = tag;
        }

        /// <summary>
        /// A typed value, stored in the raw form the writer puts into the .msg: numbers and
        /// booleans little-endian, a time as a FILETIME (100-ns ticks since 1601 UTC), text as
        /// UTF-16 (the writer re-encodes it to the message's encoding).
        /// </summary>
        public ExtendedProperty(ExtendedPropertyTag tag, string value) : this(tag) { this.value = value == null ? null : System.Text.Encoding.Unicode.GetBytes(value); }
        public ExtendedProperty(ExtendedPropertyTag tag, bool value) : this(tag) { this.value = System.BitConverter.GetBytes(value); }
        public ExtendedProperty(ExtendedPropertyTag tag, short value) : this(tag) { this.value = System.BitConverter.GetBytes(value); }
        public ExtendedProperty(ExtendedPropertyTag tag, int value) : this(tag) { this.value = System.BitConverter.GetBytes(value); }
        public ExtendedProperty(ExtendedPropertyTag tag, long value) : this(tag) { this.value = System.BitConverter.GetBytes(value); }
        public ExtendedProperty(ExtendedPropertyTag tag, double value) : this(tag) { this.value = System.BitConverter.GetBytes(value); }
        public ExtendedProperty(ExtendedPropertyTag tag, System.DateTime value) : this(tag) { this.value = System.BitConverter.GetBytes(value.ToUniversalTime().Subtract(new System.DateTime(1601, 1, 1)).Ticks); }

        public ExtendedPropertyTag Tag
        {
            get { return tag; }
        }

        public byte[] Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// The extended properties of a message.
    /// </summary>
    public class ExtendedPropertyList : List<ExtendedProperty>
    {
    }
}
