/*
 * Reads a p:animRot element's by, from and to attributes into degree values plus an optional cBhvr
 * child, and rebuilds the element as text in ToString. Double.MinValue in an angle field means
 * absent, and both Clone and ToString rely on that marker.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Rotation animation node whose by, from and to angles are held in degrees and written as a
	/// p:animRot element.
	/// </summary>
	public class AnimationRotation : TimeNode
	{
		private CommonBehavior commonBehavior;
		private double by = Double.MinValue;
		private double from = Double.MinValue;
		private double to = Double.MinValue;
		
		public AnimationRotation()
		{

		}

		internal AnimationRotation(InternalXmlReader reader)
		{
			Read(reader);
		}

		private void Read(InternalXmlReader reader)
		{
			String endElementTargetLocation = "animRot";			

			String byText = reader.XmlReader.GetAttribute("by");

			String fromText = reader.XmlReader.GetAttribute("from");

			String toText = reader.XmlReader.GetAttribute("to");

			if(byText != null && byText.Length > 0)
			{
				// Int32.Parse throws on non-integer or out-of-range text; a stored value such as
				// 2700000 converts to 45.0.
				Int32 value = Int32.Parse(byText);
				by = value / 60000d;
			}

			if(fromText != null && fromText.Length > 0)
			{
				Int32 value = Int32.Parse(fromText);
				from = value / 60000d;
			}

			if(toText != null && toText.Length > 0)
			{
				Int32 value = Int32.Parse(toText);
				to = value / 60000d;
			}

			// Only cBhvr is read as a child, and any other element is skipped until the p:animRot end
			// or empty element.
			while (true)
			{
				if(reader.XmlReader.LocalName == "cBhvr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					commonBehavior = new CommonBehavior(reader);
				}
				else if(reader.XmlReader.LocalName == endElementTargetLocation && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Only cBhvr is a reference and is deep-copied; the three angles are values and copy
		/// directly.
		/// </summary>
		public AnimationRotation Clone()
		{
			AnimationRotation animateRotation = new AnimationRotation();

			if(commonBehavior != null)
			{
				animateRotation.commonBehavior = commonBehavior.Clone();
			}

			animateRotation.by = by;
			animateRotation.from = from;
			animateRotation.to = to;			

			return animateRotation;
		}

		public override TimeNode CloneTimeNode()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			String text = "";

			// Multiplying back to 60000ths and casting truncates toward zero, so -30.25 writes
			// -1815000 and any fraction smaller than 1/60000 is dropped.
			if(by > Double.MinValue)
			{
				int value = (int)(by * 60000);

				text = text + " by=\"" + value.ToString() + "\"";
			}

			if(from > Double.MinValue)
			{
				int value = (int)(from * 60000);

				text = text + " from=\"" + value.ToString() + "\"";
			}

			if(to > Double.MinValue)
			{
				int value = (int)(to * 60000);

				text = text + " to=\"" + value.ToString() +  "\"";
			}
			
			// The open and close tags are written even when neither attributes nor cBhvr exist,
			// giving <p:animRot></p:animRot>.
			String xml = "<p:animRot" + text + ">";
			
			if(commonBehavior != null)
			{
				xml += commonBehavior.ToString();
			}	
			
			xml += "</p:animRot>";

			return xml;
		}

		public CommonBehavior CommonBehavior
		{
			get
			{
				return commonBehavior;
			}
			set
			{
				commonBehavior = value;
			}
		}

		/// <summary>
		/// Setting Double.MinValue through By, From or To removes that attribute from the output.
		/// </summary>
		public double By
		{
			get
			{
				return by;
			}
			set
			{
				by = value;
			}
		}

		public double From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
			}
		}

		public double To
		{
			get
			{
				return to;
			}
			set
			{
				to = value;
			}
		}
	}
}
