/*
 * Holds the items a print attribute lists, as one flag per known keyword. The string constructor
 * turns a whitespace-separated list into flags, and ToString turns the flags back into such a
 * list.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
	public class Print
	{
        private bool headers;
		private bool grid;
        private bool annotations;
        private bool objects;
        private bool charts;
        private bool drawings;
		private bool formulas;
		private bool zeroValues;

		public Print()
		{
		}

		public Print(string value)
		{
			Parse(value);
		}

		/// <summary>
		/// A null value leaves every flag false. Split() with no arguments splits on whitespace, so
		/// doubled spaces produce empty tokens. These tokens, like any unknown keyword, match no
		/// branch and are ignored. A repeated keyword just sets the same flag again.
		/// </summary>
		private void Parse(string value)
		{
			if (value != null)
			{
				string[] printValues = value.Split();

				for (int i = 0; i < printValues.Length; i++)
				{
					if (printValues[i] == "headers")
					{
						this.headers = true;
					}
					else if (printValues[i] == "grid")
					{
						this.grid = true;
                    }
                    else if (printValues[i] == "annotations")
                    {
                        this.annotations = true;
                    }
                    else if (printValues[i] == "objects")
                    {
                        this.objects = true;
                    }
                    else if (printValues[i] == "charts")
                    {
                        this.charts = true;
                    }
                    else if (printValues[i] == "drawings")
                    {
                        this.drawings = true;
                    }
					else if (printValues[i] == "formulas")
					{
						this.formulas = true;
					}
					else if (printValues[i] == "zero-values")
					{
						this.zeroValues = true;
					}
				}
			}
		}

		/// <summary>
		/// All eight flags are plain bools, so copying them field by field gives a fully
		/// independent copy.
		/// </summary>
		public Print Clone()
		{
			Print print = new Print();
			print.annotations = this.annotations;
            print.charts = this.charts;
            print.drawings = this.drawings;
            print.formulas = this.formulas;
			print.grid = this.grid;
			print.headers = this.headers;
            print.objects = this.objects;
			print.zeroValues = this.zeroValues;
			
			return print;
		}

		/// <summary>
		/// Keywords are written in a fixed order, not the input order, each followed by a space
		/// that Trim removes at the end. So "grid headers" comes back as "headers grid", and with
		/// no flags set the result is an empty string.
		/// </summary>
		public override string ToString()
		{
			string output = "";

			if (this.headers)
			{
				output += "headers ";
			}

			if (this.grid)
			{
				output += "grid ";
            }

            if (annotations)
            {
                output += "annotations ";
            }

            if (objects)
            {
                output += "objects ";
            }

            if (charts)
            {
                output += "charts ";
            }
            if (drawings)
            {
                output += "drawings ";
            }
            if (formulas)
            {
                output += "formulas ";
            }
			if (this.zeroValues)
			{
				output += "zero-values ";
			}

			return output.Trim();
		}

		public bool Headers
		{
			get { return this.headers; }
			set { this.headers = value; }
		}

		public bool Grid
		{
			get { return this.grid; }
			set { this.grid = value; }
		}

        public bool Annotations
        {
            get { return annotations; }
            set { this.annotations = value; }
        }

        public bool Objects
        {
            get { return objects; }
            set { this.objects = value; }
        }

        public bool Charts
        {
            get { return charts; }
            set { this.charts = value; }
        }

        public bool Drawings
        {
            get { return drawings; }
            set { this.drawings = value; }
        }

		public bool Formulas
		{
			get { return formulas; }
			set { formulas = value; }
		}

		public bool ZeroValues
		{
			get { return this.zeroValues; }
			set { this.zeroValues = value; }
		}
	}
}
