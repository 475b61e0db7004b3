/*
 * Models a motion-path animation node: it reads a p:animMotion element from an InternalXmlReader,
 * holds its attributes and optional child locations, and writes them back as XML text from
 * ToString. Read takes every attribute while the reader is still on the start tag, then walks
 * forward, passing each known p child to that child type's reading constructor. Unset state is
 * marked by null references, the None enum members and Double.MinValue for the angle, and Clone
 * and ToString test those markers to decide what to copy or emit.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class AnimationMotion : TimeNode
	{
		private CommonBehavior commonBehavior;
		private OffsetLocation by;
		private FromLocation from;
		private TargetLocation to;
		private RotationCenter rotationCenter;
		/// <summary>
		/// None marks an absent origin attribute; ToString omits it, and Read replaces it only when
		/// the attribute has text.
		/// </summary>
		private AnimationMotionOrigin origin = AnimationMotionOrigin.None;
		private String path;
		private AnimationMotionPathEditMode pathEditMode = AnimationMotionPathEditMode.None;
		private String pointsTypes;
		/// <summary>
		/// Double.MinValue means no rAng attribute was read or set; any larger value is written
		/// out.
		/// </summary>
		private double relativeAngle = Double.MinValue;

		public AnimationMotion()
		{
		}

		/// <summary>
		/// Expects the reader to sit on the p:animMotion start element, since attributes are read
		/// before the loop moves the reader.
		/// </summary>
		internal AnimationMotion(InternalXmlReader reader)
		{
			Read(reader);
		}

		private void Read(InternalXmlReader reader)
		{
			// The loop stops only on an end or empty element with this name, and this name matches
			// the p:animMotion tag that ToString writes.
			String endElementTargetLocation = "animMotion";			

			path = reader.XmlReader.GetAttribute("path");

			pointsTypes = reader.XmlReader.GetAttribute("ptsTypes");

			String originText = reader.XmlReader.GetAttribute("origin");

			String pathEditModeText = reader.XmlReader.GetAttribute("pathEditMode");

			String relativeAngleText = reader.XmlReader.GetAttribute("rAng");

			if(originText != null && originText.Length > 0)
			{
				origin = global::PresentationEnumConverter.ParseAnimationMotionOrigin(originText);
			}

			if(pathEditModeText != null && pathEditModeText.Length > 0)
			{
				pathEditMode = global::PresentationEnumConverter.ParseAnimationMotionPathEditMode(pathEditModeText);
			}

			if(relativeAngleText != null && relativeAngleText.Length > 0)
			{
				// Int32.Parse throws on text that is not a whole number or does not fit in Int32,
				// which aborts the whole read.
				Int32 value = Int32.Parse(relativeAngleText);
				// rAng is stored in 60000ths, so 5400000 becomes 90.0 here.
				relativeAngle = value / 60000d;
			}

			while (true)
			{
				// Each child reader starts on its own start element; after it returns, the Read
				// call at the end of the loop moves on before the next test, and unmatched nodes
				// are skipped.
				if(reader.XmlReader.LocalName == "cBhvr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					commonBehavior = new CommonBehavior(reader);
				}
				else if(reader.XmlReader.LocalName == "by" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					by = new OffsetLocation(reader);
				}
				else if(reader.XmlReader.LocalName == "from" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					from = new FromLocation(reader);
				}
				else if(reader.XmlReader.LocalName == "to" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					to = new TargetLocation(reader);
				}
				else if(reader.XmlReader.LocalName == "rCtr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					rotationCenter = new RotationCenter(reader);
				}
				else if(reader.XmlReader.LocalName == endElementTargetLocation && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Child objects are copied through their own Clone, so the copy shares no location or
		/// behavior objects with this one; enum, string and angle values are assigned directly.
		/// </summary>
		public AnimationMotion Clone()
		{
			AnimationMotion animationMotion = new AnimationMotion();

			if(commonBehavior != null)
			{
				animationMotion.commonBehavior = commonBehavior.Clone();
			}

			if(by != null)
			{
				animationMotion.by = by.Clone();
			}

			if(from != null)
			{
				animationMotion.from = from.Clone();
			}

			if(to != null)
			{
				animationMotion.to = to.Clone();
			}

			if(rotationCenter != null)
			{
				animationMotion.rotationCenter = rotationCenter.Clone();
			}

			animationMotion.origin = origin;
			animationMotion.path = path;
			animationMotion.pathEditMode = pathEditMode;
			animationMotion.pointsTypes = pointsTypes;
			animationMotion.relativeAngle = relativeAngle;

			return animationMotion;
		}

		public override TimeNode CloneTimeNode()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			String text = "";

			if(origin != AnimationMotionOrigin.None)
			{
				text = text + " origin=\"" + global::PresentationEnumConverter.FormatAnimationMotionOrigin(origin) + "\"";
			}

			if(path != null)
			{
				// Only null is tested, so an empty Path still yields path="", and the value is
				// escaped before it is placed inside the quotes.
				text = text + " path=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(path) + "\"";
			}

			if(pathEditMode != AnimationMotionPathEditMode.None)
			{
				text = text + " pathEditMode=\"" + global::PresentationEnumConverter.FormatAnimationMotionPathEditMode(pathEditMode) + "\"";
			}

			// Skips the Double.MinValue marker; the cast truncates toward zero, so 45.5 gives
			// 2730000 and any fraction below 1/60000 is lost.
			if(relativeAngle > Double.MinValue)
			{
				int value = (int)(relativeAngle * 60000);

				text = text + " rAng=\"" + value.ToString() + "\"";
			}

			if(pointsTypes != null)
			{
				text = text + " ptsTypes=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(pointsTypes) + "\"";
			}

			// The element is always written with separate open and close tags, even with no
			// children, and children follow in the order cBhvr, by, from, to, rCtr.
			String xml = "<p:animMotion" + text + ">";
        
			if(commonBehavior != null)
			{
				xml += commonBehavior.ToString();
			}

			if(by != null)
			{
				xml += by.ToString();
			}

			if(from != null)
			{
				xml += from.ToString();
			}

			if(to != null)
			{
				xml += to.ToString();
			}

			if(rotationCenter != null)
			{
				xml += rotationCenter.ToString();
			}

			xml += "</p:animMotion>";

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

		public OffsetLocation By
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

		public FromLocation From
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

		public TargetLocation To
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

		public RotationCenter RotationCenter
		{
			get
			{
				return rotationCenter;
			}
			set
			{
				rotationCenter = value;
			}
		}

		public AnimationMotionOrigin Origin
		{
			get
			{
				return origin;
			}
			set
			{
				origin = value;
			}
		}

		public String Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}

		public AnimationMotionPathEditMode PathEditMode
		{
			get
			{
				return pathEditMode;
			}
			set
			{
				pathEditMode = value;
			}
		}

		public String PointTypes
		{
			get
			{
				return pointsTypes;
			}
			set
			{
				pointsTypes = value;
			}
		}

		/// <summary>
		/// Returns Double.MinValue when no angle is set; assigning that value makes ToString omit
		/// rAng.
		/// </summary>
		public double RelativeAngle
		{
			get
			{
				return relativeAngle;
			}
			set
			{
				relativeAngle = value;
			}
		}
	}
}
