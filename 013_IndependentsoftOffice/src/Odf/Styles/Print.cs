/*
 * Holds a set of print-content flags that are parsed from, and written back to, a space-separated
 * token list. The string constructor turns each recognised token into a true flag. Clone copies
 * all eight flags. ToString writes the tokens for the set flags in a fixed order.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public class Print
    {
        public Print()
        {
        }

        public Print(String value)
        {
            // Null leaves every flag false, the same as the parameterless constructor.
            if (value == null)
            {
                return;
            }

            // An empty separator array makes String.Split break on white-space characters.
            // Consecutive spaces therefore yield empty entries, which match no branch and are
            // skipped.
            String[] split = value.Split(new char[0]);

            // Unknown tokens are ignored, and repeated ones just set the same flag again. For
            // "grid  headers grid", only headers and grid end up true.
            for (int i = 0; i < split.Length; i++)
            {
                if (split[i] == "headers")
                {
                    headers = true;
                }
                else if (split[i] == "grid")
                {
                    grid = true;
                }
                else if (split[i] == "annotations")
                {
                    annotations = true;
                }
                else if (split[i] == "objects")
                {
                    objects = true;
                }
                else if (split[i] == "charts")
                {
                    charts = true;
                }
                else if (split[i] == "drawings")
                {
                    drawings = true;
                }
                else if (split[i] == "formulas")
                {
                    formulas = true;
                }
                else if (split[i] == "zero-values")
                {
                    zeroValues = true;
                }
            }
        }

        public Print Clone()
        {
            Print result = new Print();
            result.annotations = annotations;
            result.charts      = charts;
            result.drawings    = drawings;
            result.formulas    = formulas;
            result.grid        = grid;
            result.headers     = headers;
            result.objects     = objects;
            result.zeroValues  = zeroValues;

            return result;
        }

        /// <summary>
        /// Tokens come out in the order of these checks, not the input order. So "grid charts
        /// headers" reads back as "headers grid charts".
        /// </summary>
        public override String ToString()
        {
            String value = "";

            if (headers)
            {
                value += " headers";
            }

            if (grid)
            {
                value += " grid";
            }

            if (annotations)
            {
                value += " annotations";
            }

            if (objects)
            {
                value += " objects";
            }

            if (charts)
            {
                value += " charts";
            }

            if (drawings)
            {
                value += " drawings";
            }

            if (formulas)
            {
                value += " formulas";
            }

            if (zeroValues)
            {
                value += " zero-values";
            }

            // Trim removes the space in front of the first token. With no flags set, the result is
            // an empty string.
            return value.Trim();
        }

        private bool headers;
        private bool grid;
        private bool annotations;
        private bool objects;
        private bool charts;
        private bool drawings;
        private bool formulas;
        private bool zeroValues;

        public bool Headers
        {
            get
            {
                return headers;
            }
            set
            {
                headers = value;
            }
        }

        public bool Grid
        {
            get
            {
                return grid;
            }
            set
            {
                grid = value;
            }
        }

        public bool Annotations
        {
            get
            {
                return annotations;
            }
            set
            {
                annotations = value;
            }
        }

        public bool Objects
        {
            get
            {
                return objects;
            }
            set
            {
                objects = value;
            }
        }

        public bool Charts
        {
            get
            {
                return charts;
            }
            set
            {
                charts = value;
            }
        }

        public bool Drawings
        {
            get
            {
                return drawings;
            }
            set
            {
                drawings = value;
            }
        }

        public bool Formulas
        {
            get
            {
                return formulas;
            }
            set
            {
                formulas = value;
            }
        }

        public bool ZeroValues
        {
            get
            {
                return zeroValues;
            }
            set
            {
                zeroValues = value;
            }
        }
    }
}
