/*
 * Builds the query-string suffix for Graph API requests. PropertyOrder renders one sort key, and
 * Query holds paging, count, skip-token, select, expand, order, search and filter settings.
 * Query.ToString emits each one that is set as a parameter after a leading "?", joined by "&", in
 * a fixed order that ends with search and then filter. The filter's text comes from the
 * condition's own ToString, so a nested And renders as one parenthesised expression.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Independentsoft.Graph.QueryOptions
{
    /// <summary>
    /// Represents property order.
    /// </summary>
    public class PropertyOrder
    {
        /// <summary>
        /// With the parameterless constructor PropertyName stays null, so ToString yields " desc"
        /// or null.
        /// </summary>
        public string PropertyName;
        public bool IsDescending;

        public PropertyOrder()
        { }

        /// <summary>
        /// Constructor with mandatory propertyName parameter.
        /// </summary>
        public PropertyOrder(string propertyName)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            PropertyName = propertyName;
        }

        /// <summary>
        /// Constructor with mandatory propertyName parameter.
        /// </summary>
        public PropertyOrder(string propertyName, bool isDescending)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            PropertyName = propertyName;
            IsDescending = isDescending;
        }

        /// <summary>
        /// Converts this object to its equivalent string representation for Graph API calls.
        /// </summary>
        public override string ToString()
        {
            // Example: ("receivedDateTime", true) gives "receivedDateTime desc"; with false, only
            // the bare name is returned.
            if (IsDescending)
            {
                return PropertyName + " desc";
            }
            else
            {
                return PropertyName;
            }
        }
    }

    public class Query
    {
        /// <summary>
        /// top and skip start at 0, and ToString treats 0 as "not set". The setters reject values
        /// below 1, so 0 can only mean unset.
        /// </summary>
        private int top;
        private int skip;
        public bool EnableCount;
        public string SkipToken;

        public Search Search;
        public ICondition Filter;
        public IList<string> Select
        {
            get
            {
                return select;
            }
        }
        public IList<string> Expand
        {
            get
            {
                return expand;
            }
        }
        public IList<PropertyOrder> OrderBy
        {
            get
            {
                return orderBy;
            }
        }

        public override string ToString()
        {
            // The builder starts with "?". parameterCount decides both whether "&" is needed and
            // whether anything is returned at all.
            StringBuilder builder = new StringBuilder("?");
            int parameterCount = 0;

            if (top > 0)
            {
                builder.Append("$top=" + top.ToString(CultureInfo.InvariantCulture));
                parameterCount++;
            }

            if (skip > 0)
            {
                // "&" is written before every parameter except the first one emitted, e.g. Top=10
                // with EnableCount gives "?$top=10&$count=true".
                if (parameterCount > 0)
                {
                    builder.Append("&");
                }

                builder.Append("$skip=" + skip.ToString(CultureInfo.InvariantCulture));
                parameterCount++;
            }

            if (EnableCount)
            {
                if (parameterCount > 0)
                {
                    builder.Append("&");
                }

                builder.Append("$count=true");
                parameterCount++;
            }

            if (SkipToken != null)
            {
                if (parameterCount > 0)
                {
                    builder.Append("&");
                }

                // The skip token goes through the Escape extension, unlike the filter text below.
                builder.Append("$skipToken=" + SkipToken.Escape());
                parameterCount++;
            }

            if (Select.Count > 0)
            {
                if (parameterCount > 0)
                {
                    builder.Append("&");
                }

                builder.Append("$select=");

                for (int i = 0; i < Select.Count; i++)
                {
                    // A null entry adds no text but still gets its comma, so ["id", null,
                    // "subject"] gives "$select=id,,subject".
                    if (Select[i] != null)
                    {
                        builder.Append(Select[i]);
                    }

                    if (i < Select.Count - 1)
                    {
                        builder.Append(",");
                    }
                }

                parameterCount++;
            }

            if (Expand.Count > 0)
            {
                if (parameterCount > 0)
                {
                    builder.Append("&");
                }

                builder.Append("$expand=");

                for (int i = 0; i < Expand.Count; i++)
                {
                    if (Expand[i] != null)
                    {
                        builder.Append(Expand[i]);
                    }

                    if (i < Expand.Count - 1)
                    {
                        builder.Append(",");
                    }
                }

                parameterCount++;
            }

            if (OrderBy.Count > 0)
            {
                if (parameterCount > 0)
                {
                    builder.Append("&");
                }

                builder.Append("$orderby=");

                for (int i = 0; i < OrderBy.Count; i++)
                {
                    if (OrderBy[i] != null)
                    {
                        // Append(object) calls PropertyOrder.ToString, e.g.
                        // "$orderby=receivedDateTime desc,subject".
                        builder.Append(OrderBy[i]);
                    }

                    if (i < OrderBy.Count - 1)
                    {
                        builder.Append(",");
                    }
                }

                parameterCount++;
            }

            if (Search != null)
            {
                if (parameterCount > 0)
                {
                    builder.Append("&");
                }

                // Search's own string is appended as-is; no parameter name is added here.
                builder.Append(Search.ToString());
                parameterCount++;
            }

            if (Filter != null)
            {
                if (parameterCount > 0)
                {
                    builder.Append("&");
                }

                // The filter text is appended unescaped; an And with no conditions
                // yields "$filter=" with no value.
                builder.Append("$filter=" + Filter.ToString());
                parameterCount++;
            }

            if (parameterCount > 0)
            {
                return builder.ToString();
            }

            // When nothing is set, the lone "?" is dropped and an empty string is returned.
            return "";
        }

        private readonly IList<string> select = new List<string>();
        private readonly IList<string> expand = new List<string>();
        private readonly IList<PropertyOrder> orderBy = new List<PropertyOrder>();

        public int Top
        {
            get
            {
                return top;
            }
            set
            {
                // Only 1 through 999 are accepted. An out-of-range value throws and leaves the
                // previous value in place, and once set, Top cannot go back to the omitted state
                // of 0.
                if (value < 1 || value > 999)
                {
                    throw new System.ArgumentException("Top must be between 1 and 999.");
                }

                top = value;
            }
        }

        public int Skip
        {
            get
            {
                return skip;
            }
            set
            {
                // Any value of 1 or more is accepted; once Skip is set, "$skip" is always emitted,
                // because 0 cannot be assigned again.
                if (value < 1)
                {
                    throw new System.ArgumentException("Skip must be greater than 0.");
                }

                skip = value;
            }
        }
    }
}
