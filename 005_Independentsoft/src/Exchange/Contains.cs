/*
 * Models a containment restriction on one property and renders it as a t:Contains element with a
 * t:Constant value. The typed constructors turn long, double, bool and DateTime constants into
 * text and then delegate to string constructors, so the constant is always stored as a string.
 * Mode and comparison start at None, which means ToString leaves the matching attribute out.
 */
using System;
using System.Globalization;
using System.Xml.Schema;

namespace Independentsoft.Exchange
{
    public partial class Contains : Restriction
    {
        private PropertyPath propertyPath;
        private string value;
        /// <summary>
        /// None acts as the marker for an omitted attribute; ToString never writes it.
        /// </summary>
        private ContainmentMode mode = ContainmentMode.None;
        private ContainmentComparison comparison = ContainmentComparison.None;

        public Contains()
        {            
        }

        public Contains(PropertyPath propertyPath, long value)
            : this(propertyPath, value.ToString())
        {
        }

        public Contains(PropertyPath propertyPath, long value, ContainmentMode mode)
            : this(propertyPath, value.ToString(), mode)
        {
        }

        public Contains(PropertyPath propertyPath, long value, ContainmentComparison comparison)
            : this(propertyPath, value.ToString(), comparison)
        {
        }

        public Contains(PropertyPath propertyPath, long value, ContainmentMode mode, ContainmentComparison comparison)
            : this(propertyPath, value.ToString(), mode, comparison)
        {
        }

        /// <summary>
        /// The invariant culture keeps the decimal point a dot, so 2.5 is stored as "2.5" even
        /// where the current culture would write "2,5".
        /// </summary>
        public Contains(PropertyPath propertyPath, double value)
            : this(propertyPath, value.ToString(CultureInfo.InvariantCulture))
        {
        }

        public Contains(PropertyPath propertyPath, double value, ContainmentMode mode)
            : this(propertyPath, value.ToString(CultureInfo.InvariantCulture), mode)
        {
        }

        public Contains(PropertyPath propertyPath, double value, ContainmentComparison comparison)
            : this(propertyPath, value.ToString(CultureInfo.InvariantCulture), comparison)
        {
        }

        public Contains(PropertyPath propertyPath, double value, ContainmentMode mode, ContainmentComparison comparison)
            : this(propertyPath, value.ToString(CultureInfo.InvariantCulture), mode, comparison)
        {
        }

        /// <summary>
        /// bool.ToString gives "True" or "False", and lowercasing stores the constant as "true" or
        /// "false".
        /// </summary>
        public Contains(PropertyPath propertyPath, bool value)
            : this(propertyPath, value.ToString().ToLower())
        {
        }

        public Contains(PropertyPath propertyPath, bool value, ContainmentMode mode)
            : this(propertyPath, value.ToString().ToLower(), mode)
        {
        }

        public Contains(PropertyPath propertyPath, bool value, ContainmentComparison comparison)
            : this(propertyPath, value.ToString().ToLower(), comparison)
        {
        }

        public Contains(PropertyPath propertyPath, bool value, ContainmentMode mode, ContainmentComparison comparison)
            : this(propertyPath, value.ToString().ToLower(), mode, comparison)
        {
        }

        /// <summary>
        /// The value is converted to UTC and formatted to whole seconds with a Z suffix, dropping
        /// fractional seconds. For example, a local time of 10:30:15.7 at UTC+2 gives a time part
        /// of 08:30:15Z. ToUniversalTime treats a DateTime of unspecified kind as local time.
        /// </summary>
        public Contains(PropertyPath propertyPath, DateTime value)
            : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture))
        {
        }

        public Contains(PropertyPath propertyPath, DateTime value, ContainmentMode mode)
            : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture), mode)
        {
        }

        public Contains(PropertyPath propertyPath, DateTime value, ContainmentComparison comparison)
            : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture), comparison)
        {
        }

        public Contains(PropertyPath propertyPath, DateTime value, ContainmentMode mode, ContainmentComparison comparison)
            : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture), mode, comparison)
        {
        }

        /// <summary>
        /// Mode and comparison keep their None defaults here.
        /// </summary>
        public Contains(PropertyPath propertyPath, string value)
        {
            this.propertyPath = propertyPath;
            this.value = value;
        }

        public Contains(PropertyPath propertyPath, string value, ContainmentMode mode, ContainmentComparison comparison)
        {
            this.propertyPath = propertyPath;
            this.value = value;
            this.mode = mode;
            this.comparison = comparison;
        }
      
        /// <summary>
        /// Returns an empty string when either the property path or the value is null, so an
        /// incomplete restriction adds nothing to the enclosing XML.
        /// </summary>
        public override string ToString()
        {
            string tmp = "";

            if(mode != ContainmentMode.None)
            {
                tmp += "ContainmentMode=\"" + EnumParser.ToString(mode) + "\" ";
            }

            if (comparison != ContainmentComparison.None)
            {
                tmp += "ContainmentComparison=\"" + EnumParser.ToString(comparison) + "\" ";
            }

            string s = "";

            if(propertyPath != null && value != null)
            {
                // Each attribute already ends with a space, so the opening tag can carry extra
                // whitespace before the closing bracket, which XML allows.
                s += "<t:Contains " + tmp + " >";
                // The path is concatenated through its ToString, so its XML form comes entirely
                // from that class.
                s += propertyPath;
                // Only the constant passes through XmlHelper.GetValidXml before it is placed
                // inside the double-quoted Value attribute.
                s += "<t:Constant Value=\"" + XmlHelper.GetValidXml(value) + "\" />";
                s += "</t:Contains>";
            }

            return s;
        }        

        public PropertyPath PropertyPath
        {
            get
            {
                return propertyPath;
            }
            set
            {
                propertyPath = value;
            }
        }
        
        public string Value
        {
            get 
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public ContainmentMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
            }
        }

        public ContainmentComparison Comparison
        {
            get
            {
                return comparison;
            }
            set
            {
                comparison = value;
            }
        }
    }
}
