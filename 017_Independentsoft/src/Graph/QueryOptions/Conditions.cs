using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Graph.QueryOptions
{
    /// <summary>
    /// Represents "And" condition.
    /// </summary>
    public class And : ICondition
    {
        /// <summary>
        /// Never holds null entries: every constructor either rejects or drops nulls before adding.
        /// </summary>
        private readonly IList<ICondition> conditions = new List<ICondition>();

        /// <summary>
        /// Gets conditions.
        /// </summary>
        public IList<ICondition> Conditions
        {
             get
            {
                return conditions;
            }
        }

        /// <summary>
        /// Constructor with mandatory condition1 and condition2 parameters.
        /// </summary>
        public And(ICondition condition1, ICondition condition2)
        {
            // The fixed-arity constructors throw on any null argument, while the array and list
            // constructors silently skip null entries.
            if (condition1 == null)
            {
                throw new System.ArgumentNullException("condition1");
            }

            if (condition2 == null)
            {
                throw new System.ArgumentNullException("condition2");
            }

            Conditions.Add(condition1);
            Conditions.Add(condition2);
        }

        /// <summary>
        /// Constructor with mandatory condition1, condition2 and condition3 parameters.
        /// </summary>
        public And(ICondition condition1, ICondition condition2, ICondition condition3)
        {
            if (condition1 == null)
            {
                throw new System.ArgumentNullException("condition1");
            }

            if (condition2 == null)
            {
                throw new System.ArgumentNullException("condition2");
            }

            if (condition3 == null)
            {
                throw new System.ArgumentNullException("condition3");
            }

            Conditions.Add(condition1);
            Conditions.Add(condition2);
            Conditions.Add(condition3);
        }

        /// <summary>
        /// Constructor with mandatory condition1, condition2, condition3 and condition4 parameters.
        /// </summary>
        public And(ICondition condition1, ICondition condition2, ICondition condition3, ICondition condition4)
        {
            if (condition1 == null)
            {
                throw new System.ArgumentNullException("condition1");
            }

            if (condition2 == null)
            {
                throw new System.ArgumentNullException("condition2");
            }

            if (condition3 == null)
            {
                throw new System.ArgumentNullException("condition3");
            }

            if (condition4 == null)
            {
                throw new System.ArgumentNullException("condition4");
            }

            Conditions.Add(condition1);
            Conditions.Add(condition2);
            Conditions.Add(condition3);
            Conditions.Add(condition4);
        }

        /// <summary>
        /// Constructor with mandatory condition array as a parameter.
        /// </summary>
        public And(ICondition[] conditions)
        {
            if (conditions == null)
            {
                throw new System.ArgumentNullException("conditions");
            }

            // Nulls are dropped, so an array of three items with one null yields a two-condition
            // And.
            for (int i = 0; i < conditions.Length; i++)
            {
                if (conditions[i] != null)
                {
                    Conditions.Add(conditions[i]);
                }
            }
        }

        /// <summary>
        /// Constructor with mandatory condition list as a parameter.
        /// </summary>
        public And(IList<ICondition> conditions)
        {
            if (conditions == null)
            {
                throw new System.ArgumentNullException("conditions");
            }

            for (int i = 0; i < conditions.Count; i++)
            {
                if (conditions[i] != null)
                {
                    Conditions.Add(conditions[i]);
                }
            }
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public string ToSearchString()
        {
            // The same text serves both search and filter, so child conditions are rendered with
            // their filter ToString, not their ToSearchString.
            return ToString();
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public override string ToString()
        {
            // With no conditions the result is an empty string; Query still appends "$filter="
            // for it.
            if (Conditions.Count > 0)
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(64);

                for (int i = 0; i < Conditions.Count; i++)
                {
                    // Each operand is parenthesized so nested conditions keep their grouping, e.g.
                    // "(a eq 1) and (b gt 2)".
                    builder.Append("(" + Conditions[i].ToString() + ")");

                    if (i < Conditions.Count - 1)
                    {
                        builder.Append(" and ");
                    }
                }

                return builder.ToString();
            }
            else
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Represents "Is equal to" condition.
    /// </summary>
    public class IsEqualTo : ICondition
    {
        private string propertyName;
        private string value;

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsEqualTo(string propertyName, long value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            // Invariant culture keeps numbers free of group separators and locale decimal commas,
            // e.g. 1.5 stays "1.5".
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsEqualTo(string propertyName, double value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsEqualTo(string propertyName, bool value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            // Booleans are written as the lowercase literals true and false, unquoted.
            this.value = value ? "true" : "false";
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsEqualTo(string propertyName, System.DateTime value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            // The match is ordinal and case-sensitive: a property containing "date" gets a quoted
            // timestamp, while "Date" or other names get it unquoted.
            if (propertyName.IndexOf("date", System.StringComparison.Ordinal) > -1)
            {
                this.value = "'" + value.ToStringForJson() + "'";
            }
            else
            {
                this.value = value.ToStringForJson();
            }
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsEqualTo(string propertyName, string value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            if (value == null)
            {
                throw new System.ArgumentNullException("value");
            }

            this.propertyName = propertyName;
            // String values are escaped and then wrapped in single quotes, so name = "x" becomes
            // "name eq 'x'".
            this.value = "'" + value.Escape() + "'";
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public string ToSearchString()
        {
            // Search form uses "name:value" with the same quoted value as the filter form.
            return propertyName + ":" + value;
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public override string ToString()
        {
            return propertyName + " eq " + value;
        }
    }

    /// <summary>
    /// Represents "Is greater than" condition.
    /// </summary>
    public class IsGreaterThan : ICondition
    {
        private string propertyName;
        private string value;

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsGreaterThan(string propertyName, long value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsGreaterThan(string propertyName, double value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsGreaterThan(string propertyName, System.DateTime value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            // Same rule as the other date constructors: quotes only when the property name
            // contains the lowercase text "date".
            if (propertyName.IndexOf("date", System.StringComparison.Ordinal) > -1)
            {
                this.value = "'" + value.ToStringForJson() + "'";
            }
            else
            {
                this.value = value.ToStringForJson();
            }
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public string ToSearchString()
        {
            // Search form puts the operator symbol directly between name and value with no spaces.
            return propertyName + ">" + value;
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public override string ToString()
        {
            return propertyName + " gt " + value;
        }

    }

    /// <summary>
    /// Represents "Is greater than or equal to" condition.
    /// </summary>
    public class IsGreaterThanOrEqualTo : ICondition
    {
        private string propertyName;
        private string value;

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsGreaterThanOrEqualTo(string propertyName, long value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsGreaterThanOrEqualTo(string propertyName, double value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsGreaterThanOrEqualTo(string propertyName, System.DateTime value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            // Same rule as the other date constructors: quotes only when the property name
            // contains the lowercase text "date".
            if (propertyName.IndexOf("date", System.StringComparison.Ordinal) > -1)
            {
                this.value = "'" + value.ToStringForJson() + "'";
            }
            else
            {
                this.value = value.ToStringForJson();
            }
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public string ToSearchString()
        {
            return propertyName + ">=" + value;
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public override string ToString()
        {
            return propertyName + " ge " + value;
        }
    }

    /// <summary>
    /// Represents "Is less than" condition.
    /// </summary>
    public class IsLessThan : ICondition
    {
        private string propertyName;
        private string value;

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsLessThan(string propertyName, long value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsLessThan(string propertyName, double value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsLessThan(string propertyName, System.DateTime value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            // Same rule as the other date constructors: quotes only when the property name
            // contains the lowercase text "date".
            if (propertyName.IndexOf("date", System.StringComparison.Ordinal) > -1)
            {
                this.value = "'" + value.ToStringForJson() + "'";
            }
            else
            {
                this.value = value.ToStringForJson();
            }
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public string ToSearchString()
        {
            return propertyName + "<" + value;
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public override string ToString()
        {
            return propertyName + " lt " + value;
        }
    }

    /// <summary>
    /// Represents "Is less than or equal to" condition.
    /// </summary>
    public class IsLessThanOrEqualTo : ICondition
    {
        private string propertyName;
        private string value;

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsLessThanOrEqualTo(string propertyName, long value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsLessThanOrEqualTo(string propertyName, double value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsLessThanOrEqualTo(string propertyName, System.DateTime value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            // Same rule as the other date constructors: quotes only when the property name
            // contains the lowercase text "date".
            if (propertyName.IndexOf("date", System.StringComparison.Ordinal) > -1)
            {
                this.value = "'" + value.ToStringForJson() + "'";
            }
            else
            {
                this.value = value.ToStringForJson();
            }
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public string ToSearchString()
        {
            return propertyName + "<=" + value;
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public override string ToString()
        {
            return propertyName + " le " + value;
        }
    }

    /// <summary>
    /// Represents "Is not equal to" condition.
    /// </summary>
    public class IsNotEqualTo : ICondition
    {
        private string propertyName;
        private string value;

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsNotEqualTo(string propertyName, long value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsNotEqualTo(string propertyName, double value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsNotEqualTo(string propertyName, bool value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            this.value = value ? "true" : "false";
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsNotEqualTo(string propertyName, System.DateTime value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
            // Same rule as the other date constructors: quotes only when the property name
            // contains the lowercase text "date".
            if (propertyName.IndexOf("date", System.StringComparison.Ordinal) > -1)
            {
                this.value = "'" + value.ToStringForJson() + "'";
            }
            else
            {
                this.value = value.ToStringForJson();
            }
        }

        /// <summary>
        /// Constructor with mandatory propertyName and value parameters.
        /// </summary>
        public IsNotEqualTo(string propertyName, string value)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            if (value == null)
            {
                throw new System.ArgumentNullException("value");
            }

            this.propertyName = propertyName;
            this.value = "'" + value.Escape() + "'";
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public string ToSearchString()
        {
            // Search form uses "<>" for inequality, while the filter form uses "ne".
            return propertyName + "<>" + value;
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public override string ToString()
        {
            return propertyName + " ne " + value;
        }
    }

    /// <summary>
    /// Represents "Is not null" condition.
    /// </summary>
    public class IsNotNull : ICondition
    {
        private string propertyName;

        /// <summary>
        /// Constructor with mandatory propertyName.
        /// </summary>
        public IsNotNull(string propertyName)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public string ToSearchString()
        {
            // ":*" matches any value in search form; the filter form is "ne null".
            return propertyName + ":*";
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public override string ToString()
        {
            return propertyName + " ne null";
        }
    }

    /// <summary>
    /// Represents "Is null" condition.
    /// </summary>
    public class IsNull : ICondition
    {
        private string propertyName;

        /// <summary>
        /// Constructor with mandatory propertyName.
        /// </summary>
        public IsNull(string propertyName)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.propertyName = propertyName;
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public string ToSearchString()
        {
            return propertyName + ":null";
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public override string ToString()
        {
            return propertyName + " eq null";
        }
    }

    /// <summary>
    /// Represents "Not" condition.
    /// </summary>
    public class Not : ICondition
    {
        private ICondition condition;

        /// <summary>
        /// Constructor with mandatory condition parameter.
        /// </summary>
        public Not(ICondition condition)
        {
            if (condition == null)
            {
                throw new System.ArgumentNullException("condition");
            }

            this.condition = condition;
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public string ToSearchString()
        {
            // The wrapped condition is parenthesized so the negation covers all of it, e.g. "not
            // (a eq 1)".
            return "not (" + condition.ToSearchString() + ")";
        }

        /// <summary>
        /// Converts this object to its equivalent string representation.
        /// </summary>
        public override string ToString()
        {
            return "not (" + condition.ToString() + ")";
        }
    }
}
