using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
	/// Specifies the restriction that is based on a Boolean OR operator.
	/// </summary>
    public class Or : Restriction
    {
        /// <summary>
        /// When both paths are null the restriction carries the single-comparison pair; it is used
        /// only when the restrictions list is empty.
        /// </summary>
        private string propertyPath1 = null;
        private string propertyPath2 = null;
        /// <summary>
        /// Starts as an empty list so ToString can read Count without a null check; the list
        /// constructor replaces it with the caller's list, and that list must not be null.
        /// </summary>
        private IList<Restriction> restrictions = new List<Restriction>();

        /// <summary>
        /// Initializes a new instance of the Or class.
        /// </summary>
        /// <param name="propertyPath">A property path value.</param>
        /// <param name="value">A long value.</param>
        public Or(PropertyPath propertyPath, long value) : this(propertyPath, value.ToString())
        {
        }

        /// <summary>
        /// Initializes a new instance of the Or class.
        /// </summary>
        /// <param name="propertyPath">A property path value.</param>
        /// <param name="value">A double value.</param>
        public Or(PropertyPath propertyPath, double value) : this(propertyPath, value.ToString(CultureInfo.InvariantCulture))
        {
        }

        /// <summary>
        /// Initializes a new instance of the Or class.
        /// </summary>
        /// <param name="propertyPath">A property path value.</param>
        /// <param name="value">A boolean value.</param>
        public Or(PropertyPath propertyPath, bool value) : this(propertyPath, value.ToString().ToLower())
        {
        }

        /// <summary>
        /// Initializes a new instance of the Or class.
        /// </summary>
        /// <param name="propertyPath">A property path value.</param>
        /// <param name="value">A date and time value.</param>
        public Or(PropertyPath propertyPath, DateTime value) : this(propertyPath, value.ToUniversalTime().ToString(@"yyyy-MM-dd\THH:mm:ss\Z", CultureInfo.InvariantCulture))
        {
        }

        /// <summary>
        /// Initializes a new instance of the Or class.
        /// </summary>
        /// <param name="propertyPath">A property path value.</param>
        /// <param name="value">A string value.</param>
        public Or(PropertyPath propertyPath, string value)
        {
            // If either argument is null both fields stay null, and ToString then returns an empty
            // string instead of a partial element.
            if (propertyPath != null && value != null)
            {
                this.propertyPath1 = propertyPath.ToString();
                // Only the constant is kept here; ToString wraps it in FieldURIOrConstant once.
                this.propertyPath2 = "<Constant Value=" + '"' + Util.EscapeXml(value) + "\"/>";
            }
        }

        /// <summary>
        /// Initializes a new instance of the Or class.
        /// </summary>
        /// <param name="propertyPath1">A property path value.</param>
        /// <param name="propertyPath2">A property path value.</param>
        public Or(PropertyPath propertyPath1, PropertyPath propertyPath2)
        {
            if (propertyPath1 != null && propertyPath2 != null)
            {
                this.propertyPath1 = propertyPath1.ToString();
                this.propertyPath2 = propertyPath2.ToString();
            }
        }

        /// <summary>
        /// Initializes a new instance of the Or class.
        /// </summary>
        /// <param name="restriction1">A restriction object.</param>
        /// <param name="restriction2">A restriction object.</param>
        public Or(Restriction restriction1, Restriction restriction2)
        {
            // Null restrictions are dropped, so passing one null and one real restriction yields
            // an Or with a single child.
            if (restriction1 != null)
            {
                restrictions.Add(restriction1);
            }

            if (restriction2 != null)
            {
                restrictions.Add(restriction2);
            }
        }

        /// <summary>
        /// Initializes a new instance of the Or class.
        /// </summary>
        /// <param name="restriction1">A restriction object.</param>
        /// <param name="restriction2">A restriction object.</param>
        /// <param name="restriction3">A restriction object.</param>
        public Or(Restriction restriction1, Restriction restriction2, Restriction restriction3)
        {
            if (restriction1 != null)
            {
                restrictions.Add(restriction1);
            }

            if (restriction2 != null)
            {
                restrictions.Add(restriction2);
            }

            if (restriction3 != null)
            {
                restrictions.Add(restriction3);
            }
        }

        /// <summary>
        /// Initializes a new instance of the Or class.
        /// </summary>
        /// <param name="restriction1">A restriction object.</param>
        /// <param name="restriction2">A restriction object.</param>
        /// <param name="restriction3">A restriction object.</param>
        /// <param name="restriction4">A restriction object.</param>
        public Or(Restriction restriction1, Restriction restriction2, Restriction restriction3, Restriction restriction4)
        {
            if (restriction1 != null)
            {
                restrictions.Add(restriction1);
            }

            if (restriction2 != null)
            {
                restrictions.Add(restriction2);
            }

            if (restriction3 != null)
            {
                restrictions.Add(restriction3);
            }

            if (restriction4 != null)
            {
                restrictions.Add(restriction4);
            }
        }

        /// <summary>
        /// Initializes a new instance of the Or class.
        /// </summary>
        /// <param name="restrictions">A list of restriction objects.</param>
        public Or(IList<Restriction> restrictions)
        {
            // The caller's list is kept by reference, so later changes to it show up in the
            // generated XML; a null list makes ToString throw on Count.
            this.restrictions = restrictions;
        }

        /// <summary>
        /// Builds the restriction XML without a namespace prefix. It returns an empty string when
        /// there are no child restrictions and no property pair.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            // Child restrictions take precedence, so the property pair set by another constructor
            // is ignored once any restriction is present.
            if (restrictions.Count > 0)
            {
                xml += "<Or>";
                for (int i = 0; i < restrictions.Count; i++)
                {
                    // Null entries can only come from a list passed to the constructor; they are
                    // skipped rather than written.
                    if (restrictions[i] != null)
                    {
                        xml += restrictions[i].ToString();
                    }
                }
                xml += "</Or>";
            }
            else if (propertyPath1 != null && propertyPath2 != null)
            {
                // Or holds search expressions, so the pair is written as one IsEqualTo of
                // propertyPath1 with propertyPath2 (a constant or another field), as Not does.
                xml += "<Or><IsEqualTo>";
                xml += propertyPath1;
                xml += "<FieldURIOrConstant>";
                xml += propertyPath2;
                xml += "</FieldURIOrConstant>";
                xml += "</IsEqualTo></Or>";
            }

            return xml;
        }
    }
}
