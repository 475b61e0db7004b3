/*
 * Holds a workbook's calculation settings and converts them to and from the XML "calcPr" element.
 * Parse reads every attribute of the element the reader is on and then moves the reader to the end
 * of that element. ToString writes back only the attributes that were set. Unset values are marked
 * by sentinels: false for flags, -1 for numbers and None for the two enums. These sentinels keep
 * absent attributes absent when a parsed element is written again, and Clone copies all of them.
 */
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet
{
	public class CalculationProperties
	{
		/// <summary>
		/// Flags default to false, and ToString omits any flag that is false, so a parsed value of
		/// "false" writes out the same as a missing attribute.
		/// </summary>
		private bool completed;
		private bool calculateOnSave;
		private bool concurrentCalculation;
		private bool forceFullCalculation;
		private bool fullCalculationOnLoad;
		private bool fullPrecision;
		private bool iteration;
		/// <summary>
		/// A value of -1 or None means the attribute was not present; ToString checks these
		/// sentinels before it writes anything.
		/// </summary>
		private int id = -1;
		private CalculationMode calculationMode = Spreadsheet.CalculationMode.None;
		private int concurrentThreadManualCount = -1;
		private int iterationCount = -1;
		private double iterativeCalculationDelta = -1;
		private ReferenceMode referenceMode = Spreadsheet.ReferenceMode.None;

		public CalculationProperties()
		{
		}

		/// <summary>
		/// The reader must be positioned on the calcPr start element, because Parse reads
		/// attributes from the current node before it advances.
		/// </summary>
		internal CalculationProperties(XmlStreamReader xmlReader)
		{
			Parse(xmlReader);
		}

		private void Parse(XmlStreamReader xmlReader)
		{
            // All attributes are read first, since GetAttribute only works while the reader is
            // still on the calcPr element and the loop at the end moves it away.
            string value2 = xmlReader.XmlReader.GetAttribute("calcCompleted");
            string value3 = xmlReader.XmlReader.GetAttribute("calcId");
            string value4 = xmlReader.XmlReader.GetAttribute("calcMode");
            string value5 = xmlReader.XmlReader.GetAttribute("calcOnSave");
            string value6 = xmlReader.XmlReader.GetAttribute("concurrentCalc");
            string value7 = xmlReader.XmlReader.GetAttribute("concurrentManualCount");
            string value8 = xmlReader.XmlReader.GetAttribute("forceFullCalc");
            string value9 = xmlReader.XmlReader.GetAttribute("fullCalcOnLoad");
            string value10 = xmlReader.XmlReader.GetAttribute("fullPrecision");
            string value11 = xmlReader.XmlReader.GetAttribute("iterate");
            string value12 = xmlReader.XmlReader.GetAttribute("iterateCount");
            string value13 = xmlReader.XmlReader.GetAttribute("iterateDelta");
            string value14 = xmlReader.XmlReader.GetAttribute("refMode");

			// Each attribute follows the same rule: a missing or empty attribute leaves the field
			// at its default, and a present one is converted and overwrites it.
			if(value2 != null && value2.Length > 0)
			{
				completed = EnumValidator.GetBoolean(value2);
			}

			if (value3 != null && value3.Length > 0)
			{
				// int.Parse uses the current culture and throws on a non-numeric value, so a
				// malformed calcId stops the parse.
				id = int.Parse(value3);
			}

			if (value4 != null && value4.Length > 0)
			{
                calculationMode = EnumValidator.GetCalculationMode(value4);
			}

			if (value5 != null && value5.Length > 0)
			{
				calculateOnSave = EnumValidator.GetBoolean(value5);
			}

			if (value6 != null && value6.Length > 0)
			{
				concurrentCalculation = EnumValidator.GetBoolean(value6);
			}

            if (value7 != null && value7.Length > 0)
			{
                concurrentThreadManualCount = int.Parse(value7);
			}

			if (value8 != null && value8.Length > 0)
			{
				forceFullCalculation = EnumValidator.GetBoolean(value8);
			}

			if (value9 != null && value9.Length > 0)
			{
				fullCalculationOnLoad = EnumValidator.GetBoolean(value9);
			}

			if (value10 != null && value10.Length > 0)
			{
				fullPrecision = EnumValidator.GetBoolean(value10);
			}

			if (value11 != null && value11.Length > 0)
			{
				iteration = EnumValidator.GetBoolean(value11);
			}

            if (value12 != null && value12.Length > 0)
			{
                iterationCount = int.Parse(value12);
			}

			if (value13 != null && value13.Length > 0)
			{
                // The invariant culture makes "0.001" parse as one thousandth whatever the
                // machine's decimal separator is.
                iterativeCalculationDelta = double.Parse(value13, CultureInfo.InvariantCulture);
			}

			if (value14 != null && value14.Length > 0)
			{
                referenceMode = EnumValidator.GetReferenceMode(value14);
			} 

			// The reader is advanced past any child nodes until it sits on the calcPr end element,
			// or stays where it is if calcPr is self-closing. This leaves the caller positioned at
			// the end of the element.
			while (!(xmlReader.XmlReader.LocalName == "calcPr" && xmlReader.XmlReader.NamespaceURI == Util.MainNamespace && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
			{
				xmlReader.XmlReader.Read();
			}	
		}

		/// <summary>
		/// Every field is a bool, number or enum, so assigning each one gives a copy that is fully
		/// independent of the source.
		/// </summary>
		public CalculationProperties Clone()
		{
			CalculationProperties calculationProperties = new CalculationProperties();
            calculationProperties.completed = completed;
            calculationProperties.id = id;
            calculationProperties.calculationMode = calculationMode;
            calculationProperties.calculateOnSave = calculateOnSave;
            calculationProperties.concurrentCalculation = concurrentCalculation;
            calculationProperties.concurrentThreadManualCount = concurrentThreadManualCount;
            calculationProperties.forceFullCalculation = forceFullCalculation;
            calculationProperties.fullCalculationOnLoad = fullCalculationOnLoad;
            calculationProperties.fullPrecision = fullPrecision;
            calculationProperties.iteration = iteration;
            calculationProperties.iterationCount = iterationCount;
            calculationProperties.iterativeCalculationDelta = iterativeCalculationDelta;
            calculationProperties.referenceMode = referenceMode;

			return calculationProperties;
		}

		/// <summary>
		/// Builds the attribute string in a fixed order, and each attribute carries its own leading
		/// space. For example, only id 191029 and iteration set gives &lt;calcPr calcId="191029"
		/// iterate="true"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string text = "";

			if (completed)
			{
				text += " calcCompleted=\"true\"";
			}

			if (id > -1)
			{
				text += " calcId=\"" + id.ToString() + "\"";
			}

			if (calculationMode != Spreadsheet.CalculationMode.None)
			{
				text += " calcMode=\"" + calculationMode.GetString() + "\"";
			}

			if (calculateOnSave)
			{
				text += " calcOnSave=\"true\"";
			}

			if (concurrentCalculation)
			{
				text += " concurrentCalc=\"true\"";
			}

			if (concurrentThreadManualCount > -1)
			{
				text += " concurrentManualCount=\"" + concurrentThreadManualCount.ToString() + "\"";
			}

            if (forceFullCalculation)
            {
                text += " forceFullCalc=\"true\"";
            }

			if (fullCalculationOnLoad)
			{
				text += " fullCalcOnLoad=\"true\"";
			}

            if (fullPrecision)
            {
                text += " fullPrecision=\"true\"";
            }

			if (iteration)
			{
                text += " iterate=\"true\"";
			}

			if (iterationCount > -1)
			{
                text += " iterateCount=\"" + iterationCount.ToString() + "\"";
			}

            // The test is against -1 rather than zero, so any delta above -1, including 0 and
            // -0.5, is written out.
            if (iterativeCalculationDelta > -1)
			{
                text += " iterateDelta=\"" + iterativeCalculationDelta.ToString(CultureInfo.InvariantCulture) + "\"";
			}

            if (referenceMode != Spreadsheet.ReferenceMode.None)
			{
				text += " refMode=\"" + referenceMode.GetString() + "\"";
			}

			// The element is always self-closing because this class keeps no child content.
			return "<calcPr" + text + "/>";
		}

		/// <summary>
		/// The comparison is exact and case-sensitive on the local name only, without any namespace
		/// check.
		/// </summary>
		internal static bool IsStartPart(string name)
		{
			if (name == "calcPr")
			{
				return true;
			}

			return false;
		}

		public bool CalculationCompleted
		{
			get
			{
                return completed;
			}
			set
			{
                completed = value;
			}
		}

        /// <summary>
        /// A negative id is treated as unset and is not written by ToString.
        /// </summary>
        public int CalculationID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public CalculationMode CalculationMode
		{
			get
			{
				return calculationMode;
			}
			set
			{
				calculationMode = value;
			}
		}

		public bool CalculateOnSave
		{
			get
			{
				return calculateOnSave;
			}
			set
			{
				calculateOnSave = value;
			}
		}

        public bool ConcurrentCalculations
		{
			get
			{
				return concurrentCalculation;
			}
			set
			{
				concurrentCalculation = value;
			}
		}

        public int ConcurrentThreadManualCount
		{
			get
			{
				return concurrentThreadManualCount;
			}
			set
			{
				concurrentThreadManualCount = value;
			}
		}

		public bool ForceFullCalculation
		{
			get
			{
				return forceFullCalculation;
			}
			set
			{
				forceFullCalculation = value;
			}
		}

        public bool FullCalculationOnLoad
		{
			get
			{
				return fullCalculationOnLoad;
			}
			set
			{
				fullCalculationOnLoad = value;
			}
		}

        public bool FullPrecisionCalculation
		{
			get
			{
                return fullPrecision;
			}
			set
			{
                fullPrecision = value;
			}
		}

        public bool CalculationIteration
		{
			get
			{
				return iteration;
			}
			set
			{
				iteration = value;
			}
		}

        public int IterationCount
		{
			get
			{
				return iterationCount;
			}
			set
			{
				iterationCount = value;
			}
		}

        public double IterativeCalculationDelta
		{
			get
			{
				return iterativeCalculationDelta;
			}
			set
			{
				iterativeCalculationDelta = value;
			}
		}

		public ReferenceMode ReferenceMode
		{
			get
			{
				return referenceMode;
			}
			set
			{
				referenceMode = value;
			}
		}

	}
}
