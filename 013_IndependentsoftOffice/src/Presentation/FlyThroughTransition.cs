namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// This transition introduces the slide by flying it into position.
	/// </summary>
	public class FlyThroughTransition : Transition
	{
		/// <summary>
		/// Defaults of false and None mean "not set"; ToString omits each attribute while it holds
		/// its default.
		/// </summary>
		private bool isHasBounce = false;		
		private TransitionInOutDirection direction = TransitionInOutDirection.None;

		/// <summary>
		/// Creates a new FlyThroughTransition instance.
		/// </summary>
		public FlyThroughTransition() : base()
		{
		}

		internal FlyThroughTransition(InternalXmlReader reader)
		{
			Load(reader);
		}

		private void Load(InternalXmlReader reader)
		{
			string dirAttribute = reader.XmlReader.GetAttribute("dir");
			// Both attributes are read before the reader moves on.
			string hasBounceAttribute = reader.XmlReader.GetAttribute("hasBounce");

			if(dirAttribute != null && dirAttribute.Length > 0)
			{
				direction = Independentsoft.Office.EnumConverter.ParseTransitionInOutDirection(dirAttribute);
			}

			if(hasBounceAttribute != null && hasBounceAttribute.Length > 0)
			{
				isHasBounce = Independentsoft.Office.Util.ParseBoolean(hasBounceAttribute);
			}

			// Skips any child content until the reader reaches the end of the p14:flythrough
			// element, so the caller resumes after this transition.
			while(!(reader.XmlReader.LocalName == "flythrough" &&
				(reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
				reader.XmlReader.NamespaceURI == Namespace.P14))
			{			
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of the FlyThroughTransition instance.
		/// </summary>
		/// <returns>A new FlyThroughTransition instance.</returns>
		public FlyThroughTransition Clone()
		{
			FlyThroughTransition newFlyThroughTransition = new FlyThroughTransition();
			newFlyThroughTransition.direction = direction;
			newFlyThroughTransition.isHasBounce = isHasBounce;

			return newFlyThroughTransition;	
		}

		internal override Transition CloneTransition()
		{
			return Clone();
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>A string that contains FlyThroughTransition data in XML format.</returns>
		public override string  ToString()
		{
			string result = "";

			if(direction != TransitionInOutDirection.None)
			{
				result += " dir=\"" + Independentsoft.Office.EnumConverter.FormatTransitionInOutDirection(direction) + "\"";
			}	

			// Only a true bounce is written, as "1"; false is left implicit by omitting the
			// attribute.
			if(isHasBounce)
			{
				result += " hasBounce=\"1\"";
			}
			
			// Written as an explicit open and close pair even when no attributes are set, giving
			// "<p14:flythrough></p14:flythrough>".
			return "<p14:flythrough" + result + "></p14:flythrough>";
		}

		/// <summary>
		/// Specifies the direction of the transition (TransitionInOutDirection).
		/// </summary>     
		public TransitionInOutDirection Direction
		{
			get
			{
				return direction;
			}

			set
			{
				direction = value;
			}
		}

		/// <summary>
		/// Specifies if the transition has a bounce (xsd:boolean).
		/// </summary>
		public bool HasBounce
		{
			get
			{
				return isHasBounce;
			}

			set
			{
				isHasBounce = value;
			}
		}
	}
}
