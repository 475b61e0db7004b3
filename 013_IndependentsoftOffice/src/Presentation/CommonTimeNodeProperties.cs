/*
 * Holds the shared timing attributes and nested lists of one p:cTn element in a slide's animation
 * timeline, reads them from XML and writes them back as XML text. The internal constructor first
 * reads the attributes of the reader's current element. It then walks forward through the
 * children, handing each recognised child element to the constructor of a matching type, which
 * reads from the same reader, until it reaches the closing or self-closing cTn. Numeric and enum
 * fields start at sentinel values that mean "not set", and ToString writes an attribute only when
 * its field differs from that sentinel. Clone builds an independent copy by cloning each nested
 * condition, time node, end-sync and iterate object.
 */
namespace Independentsoft.Office.Presentation
{
	public class CommonTimeNodeProperties
	{
		/// <summary>
		/// Filled from childTnLst. The list is created here and never replaced, and
		/// ChildrenTimeNodes hands out this same instance, so callers add or remove nodes in place.
		/// </summary>
		private System.Collections.Generic.IList<TimeNode> childTimeNodes = new System.Collections.Generic.List<TimeNode>();
		/// <summary>
		/// Filled from endCondLst. ToString writes p:endCondLst only when this list has at least
		/// one entry.
		/// </summary>
		private System.Collections.Generic.IList<TimeCondition> endConditions = new System.Collections.Generic.List<TimeCondition>();
		/// <summary>
		/// Null until an endSync child is read or the property is set. While it is null, ToString
		/// writes nothing for it.
		/// </summary>
		private EndSync endSync;
		private Iterate iterate;
		private System.Collections.Generic.IList<TimeCondition> startConditions = new System.Collections.Generic.List<TimeCondition>();
		/// <summary>
		/// Filled from subTnLst, which accepts the same element names as childTnLst.
		/// </summary>
		private System.Collections.Generic.IList<TimeNode> subTimeNodes = new System.Collections.Generic.List<TimeNode>();
		/// <summary>
		/// Stored as the XML integer divided by 1000: accel="50000" gives 50000 / 1000.0 = 50.0. -1
		/// means not set, and ToString writes a value only when it is above -1 and at most 100.
		/// </summary>
		private double acceleration = -1;
		private bool afterEffect;
		private bool autoReverse;
		/// <summary>
		/// int.MinValue means not set. Every parsed int is greater than it, so any value read back
		/// from XML is written again.
		/// </summary>
		private int buildLevel = int.MinValue;
		private double deceleration = -1;
		private bool display;
		/// <summary>
		/// -2 means absent and -1 means "indefinite". Non-negative values are the parsed number as
		/// given. repeatCount and repeatDuration use the same scheme.
		/// </summary>
		private long duration = -2;
		private string eventFilter;
		private TimeNodeFillType fill = TimeNodeFillType.None;
		/// <summary>
		/// -1 means not set. ToString writes values above -1, so an id or group id of 0 is written.
		/// </summary>
		private long groupId = -1;
		private long id = -1;
		private TimeNodeMasterRelation masterRelation = TimeNodeMasterRelation.None;
		private bool nodePlaceholder;
		private TimeNodeType type = TimeNodeType.None;
		private TimeNodePresetClassType presetClass = TimeNodePresetClassType.None;
		private int presetId = int.MinValue;
		private int presetSubtype = int.MinValue;
		private long repeatCount = -2;
		private long repeatDuration = -2;
		private TimeNodeRestartType restart = TimeNodeRestartType.None;
		private double speed = -1;
		private TimeNodeSyncType syncBehavior = TimeNodeSyncType.None;
		private string timeFilter;

		/// <summary>
		/// Leaves every field at its sentinel and every list empty. ToString of such an object is
		/// exactly "&lt;p:cTn&gt;&lt;/p:cTn&gt;", the string IsEmpty recognises.
		/// </summary>
		public CommonTimeNodeProperties()
		{
		}

		/// <summary>
		/// The reader must sit on the p:cTn start element, because attributes are read from the
		/// current node before the reader moves. On return the reader rests on the cTn end element,
		/// or on the cTn itself when it is self-closing.
		/// </summary>
		internal CommonTimeNodeProperties(InternalXmlReader context)
		{
			Parse(context);
		}

		private void Parse(InternalXmlReader context)
		{
			// Child elements match only when they are in this namespace. Same-named elements from
			// other namespaces are stepped over like unknown ones.
			string nameSpace = Namespace.P;

			// The two filters skip the non-empty check used for the other attributes. An attribute
			// that is present but empty is kept as "" and written back. A missing one gives null
			// from XmlReader.GetAttribute and is left out.
			eventFilter = context.XmlReader.GetAttribute("evtFilter");
			timeFilter = context.XmlReader.GetAttribute("tmFilter");

			// All attributes are collected before the child loop calls Read, which moves the
			// reader off this element and its attributes.
			string accelerationAttribute = context.XmlReader.GetAttribute("accel");
			string afterEffectAttribute = context.XmlReader.GetAttribute("afterEffect");
			string autoReverseAttribute = context.XmlReader.GetAttribute("autoRev");
			string buildLevelAttribute = context.XmlReader.GetAttribute("buildLvl");
			string decelerationAttribute = context.XmlReader.GetAttribute("decel");
			string displayAttribute = context.XmlReader.GetAttribute("display");
			string durationAttribute = context.XmlReader.GetAttribute("dur");
			string fillAttribute = context.XmlReader.GetAttribute("fill");
			string groupIdAttribute = context.XmlReader.GetAttribute("grpId");
			string idAttribute = context.XmlReader.GetAttribute("id");
			string masterRelationAttribute = context.XmlReader.GetAttribute("masterRel");
			string nodePlaceholderAttribute = context.XmlReader.GetAttribute("nodePh");
			string typeAttribute = context.XmlReader.GetAttribute("nodeType");
			string presetClassAttribute = context.XmlReader.GetAttribute("presetClass");
			string presetIdAttribute = context.XmlReader.GetAttribute("presetID");
			string presetSubtypeAttribute = context.XmlReader.GetAttribute("presetSubtype");
			string repeatCountAttribute = context.XmlReader.GetAttribute("repeatCount");
			string repeatDurationAttribute = context.XmlReader.GetAttribute("repeatDur");
			string restartAttribute = context.XmlReader.GetAttribute("restart");
			string speedAttribute = context.XmlReader.GetAttribute("spd");
			string syncBehaviorAttribute = context.XmlReader.GetAttribute("syncBehavior");

			// A null or empty value keeps the sentinel. int.Parse throws FormatException on
			// non-integer text such as "12.5", which aborts the whole parse.
			if (accelerationAttribute != null && accelerationAttribute.Length > 0)
			{
				int accel = int.Parse(accelerationAttribute);
				acceleration = accel / 1000.0;
			}
			if (afterEffectAttribute != null && afterEffectAttribute.Length > 0)
			{
				afterEffect = Independentsoft.Office.Util.ParseBoolean(afterEffectAttribute);
			}
			if (autoReverseAttribute != null && autoReverseAttribute.Length > 0)
			{
				autoReverse = Independentsoft.Office.Util.ParseBoolean(autoReverseAttribute);
			}
			if (buildLevelAttribute != null && buildLevelAttribute.Length > 0)
			{
				buildLevel = int.Parse(buildLevelAttribute);
			}
			if (decelerationAttribute != null && decelerationAttribute.Length > 0)
			{
				int decel = int.Parse(decelerationAttribute);
				deceleration = decel / 1000.0;
			}
			if (displayAttribute != null && displayAttribute.Length > 0)
			{
				display = Independentsoft.Office.Util.ParseBoolean(displayAttribute);
			}
			// "indefinite" is compared case-sensitively. Any other text, "INDEFINITE" included,
			// goes to long.Parse and throws unless it is numeric.
			if (durationAttribute != null && durationAttribute.Length > 0)
			{
				if (durationAttribute == "indefinite")
				{
					duration = -1;
				}
				else
				{
					duration = long.Parse(durationAttribute);
				}
			}
			if (fillAttribute != null && fillAttribute.Length > 0)
			{
				// Text-to-enum mapping for these attributes is done by the global converter
				// classes. ToString uses their matching Format methods to produce the text again.
				fill = global::EnumConverter.ParseTimeNodeFillType(fillAttribute);
			}
			if (groupIdAttribute != null && groupIdAttribute.Length > 0)
			{
				groupId = long.Parse(groupIdAttribute);
			}
			if (idAttribute != null && idAttribute.Length > 0)
			{
				id = long.Parse(idAttribute);
			}
			if (masterRelationAttribute != null && masterRelationAttribute.Length > 0)
			{
				masterRelation = global::EnumConverter.ParseTimeNodeMasterRelation(masterRelationAttribute);
			}
			if (nodePlaceholderAttribute != null && nodePlaceholderAttribute.Length > 0)
			{
				nodePlaceholder = Independentsoft.Office.Util.ParseBoolean(nodePlaceholderAttribute);
			}
			if (typeAttribute != null && typeAttribute.Length > 0)
			{
				type = global::PresentationEnumConverter.ParseTimeNodeType(typeAttribute);
			}
			if (presetClassAttribute != null && presetClassAttribute.Length > 0)
			{
				presetClass = global::EnumConverter.ParseTimeNodePresetClassType(presetClassAttribute);
			}
			if (presetIdAttribute != null && presetIdAttribute.Length > 0)
			{
				presetId = int.Parse(presetIdAttribute);
			}
			if (presetSubtypeAttribute != null && presetSubtypeAttribute.Length > 0)
			{
				presetSubtype = int.Parse(presetSubtypeAttribute);
			}
			// Same scheme as duration: "indefinite" becomes -1, an absent attribute leaves -2, and
			// anything else is parsed as a long.
			if (repeatCountAttribute != null && repeatCountAttribute.Length > 0)
			{
				if (repeatCountAttribute == "indefinite")
				{
					repeatCount = -1;
				}
				else
				{
					repeatCount = long.Parse(repeatCountAttribute);
				}
			}
			if (repeatDurationAttribute != null && repeatDurationAttribute.Length > 0)
			{
				if (repeatDurationAttribute == "indefinite")
				{
					repeatDuration = -1;
				}
				else
				{
					repeatDuration = long.Parse(repeatDurationAttribute);
				}
			}
			if (restartAttribute != null && restartAttribute.Length > 0)
			{
				restart = global::EnumConverter.ParseTimeNodeRestartType(restartAttribute);
			}
			if (speedAttribute != null && speedAttribute.Length > 0)
			{
				int spd = int.Parse(speedAttribute);
				speed = spd / 1000.0;
			}
			if (syncBehaviorAttribute != null && syncBehaviorAttribute.Length > 0)
			{
				syncBehavior = global::PresentationEnumConverter.ParseTimeNodeSyncType(syncBehaviorAttribute);
			}

			// Each pass tests the current node against the known child elements and handles at
			// most one of them. It then checks for the closing cTn and otherwise advances one
			// node. Unrecognised elements and their descendants are stepped through node by node
			// without being stored.
			while (true)
			{
				// The inner loop starts on the stCondLst start element and moves node by node. It
				// ends on the stCondLst end element, or immediately when stCondLst is
				// self-closing, because IsEmptyElement is then true on the first test.
				if (context.XmlReader.LocalName == "stCondLst" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
				{
					while (true)
					{
						if (context.XmlReader.LocalName == "cond" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							// TimeCondition reads from the shared reader. Whatever node it leaves
							// the reader on is tested for the end of the list in this same
							// iteration, before any further Read.
							TimeCondition timeCondition = new TimeCondition(context);
							startConditions.Add(timeCondition);
						}

						if (context.XmlReader.LocalName == "stCondLst" && context.XmlReader.NamespaceURI == nameSpace && (context.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || context.XmlReader.IsEmptyElement))
						{
							break;
						}
						else
						{
							context.XmlReader.Read();
						}
					}
				}
				else if (context.XmlReader.LocalName == "endCondLst" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
				{
					// Same walk as for start conditions, collecting cond elements into
					// endConditions until the endCondLst end or a self-closing endCondLst.
					while (true)
					{
						if (context.XmlReader.LocalName == "cond" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							TimeCondition timeCondition = new TimeCondition(context);
							endConditions.Add(timeCondition);
						}

						if (context.XmlReader.LocalName == "endCondLst" && context.XmlReader.NamespaceURI == nameSpace && (context.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || context.XmlReader.IsEmptyElement))
						{
							break;
						}
						else
						{
							context.XmlReader.Read();
						}
					}
				}
				else if (context.XmlReader.LocalName == "endSync" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
				{
					// A single object. A second endSync element would replace the first rather
					// than add to it.
					endSync = new EndSync(context);
				}
				else if (context.XmlReader.LocalName == "iterate" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
				{
					iterate = new Iterate(context);
				}
				else if (context.XmlReader.LocalName == "childTnLst" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
				{
					// Thirteen element names are mapped to concrete TimeNode types and stored in
					// document order. Names outside this set are skipped without being stored.
					while (true)
					{
						if (context.XmlReader.LocalName == "anim" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							Animation animation = new Animation(context);
							childTimeNodes.Add(animation);
						}
						else if (context.XmlReader.LocalName == "animClr" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							AnimationColorBehavior animationColorBehavior = new AnimationColorBehavior(context);
							childTimeNodes.Add(animationColorBehavior);
						}
						else if (context.XmlReader.LocalName == "animEffect" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							AnimationEffect animationEffect = new AnimationEffect(context);
							childTimeNodes.Add(animationEffect);
						}
						else if (context.XmlReader.LocalName == "animMotion" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							AnimationMotion animationMotion = new AnimationMotion(context);
							childTimeNodes.Add(animationMotion);
						}
						else if (context.XmlReader.LocalName == "animRot" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							AnimationRotation animationRotation = new AnimationRotation(context);
							childTimeNodes.Add(animationRotation);
						}
						else if (context.XmlReader.LocalName == "animScale" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							AnimationScale animationScale = new AnimationScale(context);
							childTimeNodes.Add(animationScale);
						}
						else if (context.XmlReader.LocalName == "audio" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							Audio audio = new Audio(context);
							childTimeNodes.Add(audio);
						}
						else if (context.XmlReader.LocalName == "cmd" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							Command command = new Command(context);
							childTimeNodes.Add(command);
						}
						else if (context.XmlReader.LocalName == "excl" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							Exclusive exclusive = new Exclusive(context);
							childTimeNodes.Add(exclusive);
						}
						else if (context.XmlReader.LocalName == "par" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							ParallelTimeNode parallelTimeNode = new ParallelTimeNode(context);
							childTimeNodes.Add(parallelTimeNode);
						}
						else if (context.XmlReader.LocalName == "seq" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							SequenceTimeNode sequenceTimeNode = new SequenceTimeNode(context);
							childTimeNodes.Add(sequenceTimeNode);
						}
						else if (context.XmlReader.LocalName == "set" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							SetTimeNodeBehavior setTimeNodeBehavior = new SetTimeNodeBehavior(context);
							childTimeNodes.Add(setTimeNodeBehavior);
						}
						else if (context.XmlReader.LocalName == "video" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							Video video = new Video(context);
							childTimeNodes.Add(video);
						}

						// Checked after any child constructor has run, so a constructor that
						// leaves the reader on the childTnLst end element finishes the list
						// without an extra Read.
						if (context.XmlReader.LocalName == "childTnLst" && context.XmlReader.NamespaceURI == nameSpace && (context.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || context.XmlReader.IsEmptyElement))
						{
							break;
						}
						else
						{
							context.XmlReader.Read();
						}
					}
				}
				else if (context.XmlReader.LocalName == "subTnLst" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
				{
					// Same thirteen-name mapping as childTnLst, but the nodes go into
					// subTimeNodes.
					while (true)
					{
						if (context.XmlReader.LocalName == "anim" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							Animation animation = new Animation(context);
							subTimeNodes.Add(animation);
						}
						else if (context.XmlReader.LocalName == "animClr" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							AnimationColorBehavior animationColorBehavior = new AnimationColorBehavior(context);
							subTimeNodes.Add(animationColorBehavior);
						}
						else if (context.XmlReader.LocalName == "animEffect" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							AnimationEffect animationEffect = new AnimationEffect(context);
							subTimeNodes.Add(animationEffect);
						}
						else if (context.XmlReader.LocalName == "animMotion" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							AnimationMotion animationMotion = new AnimationMotion(context);
							subTimeNodes.Add(animationMotion);
						}
						else if (context.XmlReader.LocalName == "animRot" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							AnimationRotation animationRotation = new AnimationRotation(context);
							subTimeNodes.Add(animationRotation);
						}
						else if (context.XmlReader.LocalName == "animScale" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							AnimationScale animationScale = new AnimationScale(context);
							subTimeNodes.Add(animationScale);
						}
						else if (context.XmlReader.LocalName == "audio" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							Audio audio = new Audio(context);
							subTimeNodes.Add(audio);
						}
						else if (context.XmlReader.LocalName == "cmd" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							Command command = new Command(context);
							subTimeNodes.Add(command);
						}
						else if (context.XmlReader.LocalName == "excl" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							Exclusive exclusive = new Exclusive(context);
							subTimeNodes.Add(exclusive);
						}
						else if (context.XmlReader.LocalName == "par" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							ParallelTimeNode parallelTimeNode = new ParallelTimeNode(context);
							subTimeNodes.Add(parallelTimeNode);
						}
						else if (context.XmlReader.LocalName == "seq" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							SequenceTimeNode sequenceTimeNode = new SequenceTimeNode(context);
							subTimeNodes.Add(sequenceTimeNode);
						}
						else if (context.XmlReader.LocalName == "set" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							SetTimeNodeBehavior setTimeNodeBehavior = new SetTimeNodeBehavior(context);
							subTimeNodes.Add(setTimeNodeBehavior);
						}
						else if (context.XmlReader.LocalName == "video" && context.XmlReader.NamespaceURI == nameSpace && context.XmlReader.IsStartElement())
						{
							Video video = new Video(context);
							subTimeNodes.Add(video);
						}

						if (context.XmlReader.LocalName == "subTnLst" && context.XmlReader.NamespaceURI == nameSpace && (context.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || context.XmlReader.IsEmptyElement))
						{
							break;
						}
						else
						{
							context.XmlReader.Read();
						}
					}
				}

				// This test matches any cTn end element in the namespace. The child constructors
				// called above must therefore move past their own nested cTn closings before
				// returning, or this parse would stop at the inner one.
				string end = context.XmlReader.LocalName;

				if (end == "cTn" && context.XmlReader.NamespaceURI == nameSpace && (context.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || (context.XmlReader.IsEmptyElement)))
				{
					break;
				}

				// Moves to the next node once nothing above matched, or after a list loop has
				// finished on its closing element.
				context.XmlReader.Read();
			}
		}

		/// <summary>
		/// Lists get fresh entries through CloneTimeNode and Clone, so edits to the copy's nested
		/// nodes do not reach this object. String fields are shared, since strings are immutable.
		/// </summary>
		public CommonTimeNodeProperties Clone()
		{
			CommonTimeNodeProperties copy = new CommonTimeNodeProperties();

			foreach (TimeNode childTime in childTimeNodes)
			{
				copy.childTimeNodes.Add(childTime.CloneTimeNode());
			}
			foreach (TimeCondition timeCondition in endConditions)
			{
				copy.endConditions.Add(timeCondition.Clone());
			}
			if (endSync != null)
			{
				copy.endSync = endSync.Clone();
			}

			if (iterate != null)
			{
				copy.iterate = iterate.Clone();
			}

			foreach (TimeCondition timeCondition in startConditions)
			{
				copy.startConditions.Add(timeCondition.Clone());
			}
			foreach (TimeNode subTime in subTimeNodes)
			{
				copy.subTimeNodes.Add(subTime.CloneTimeNode());
			}

			copy.acceleration = acceleration;
			copy.afterEffect = afterEffect;
			copy.autoReverse = autoReverse;
			copy.buildLevel = buildLevel;
			copy.deceleration = deceleration;
			copy.display = display;
			copy.duration = duration;
			copy.eventFilter = eventFilter;
			copy.fill = fill;
			copy.groupId = groupId;
			copy.id = id;
			copy.masterRelation = masterRelation;
			copy.nodePlaceholder = nodePlaceholder;
			copy.type = type;
			copy.presetClass = presetClass;
			copy.presetId = presetId;
			copy.presetSubtype = presetSubtype;
			copy.repeatCount = repeatCount;
			copy.repeatDuration = repeatDuration;
			copy.restart = restart;
			copy.speed = speed;
			copy.syncBehavior = syncBehavior;
			copy.timeFilter = timeFilter;
			return copy;
		}

		/// <summary>
		/// Builds the attribute text first, then wraps it as "&lt;p:cTn ...&gt;". Children are
		/// appended in a fixed order: stCondLst, endCondLst, endSync, iterate, childTnLst,
		/// subTnLst. That order holds whatever order the source XML used.
		/// </summary>
		public override string ToString()
		{
			string result = "";

			// Reverses the parse scaling with truncation toward zero. 0.25 becomes (int)250.0 =
			// 250, and 0.0015 becomes (int)1.5 = 1. A value of 150.0 exceeds 100 and is left out.
			if(acceleration > -1 && acceleration <= 100)
			{
				int accel = (int)(acceleration * 1000);
				result = result + " accel=\"" + accel.ToString() + "\"";
			}
			// Booleans are written only when true, and always as "1". An input of afterEffect="0"
			// parses to false and produces no attribute.
			if (afterEffect)
			{
				result = result + " afterEffect=\"1\"";
			}
			if (autoReverse)
			{
				result = result + " autoRev=\"1\"";
			}
			if (buildLevel > int.MinValue)
			{
				result = result + " buildLvl=\"" + buildLevel.ToString() + "\"";
			}
			if(deceleration > -1 && deceleration <= 100)
			{
				int decel = (int)(deceleration * 1000);
				result = result + " decel=\"" + decel.ToString() + "\"";
			}
			if (display)
			{
				result = result + " display=\"1\"";
			}
			// -1 gives "indefinite" and 0 or more gives the number. -2, or any other value below
			// -1, writes nothing.
			if(duration == -1)
			{
				result = result + " dur=\"indefinite\"";
			}
			else if(duration > -1)
			{
				result = result + " dur=\"" + duration.ToString() + "\"";
			}
			// Only the two filter strings pass through EncodeEscapeCharacters. Every other
			// attribute value comes from a number or an enum converter.
			if(eventFilter != null)
			{
				result = result + " evtFilter=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(eventFilter) + "\"";
			}
			if (fill != TimeNodeFillType.None)
			{
				result = result + " fill=\"" + global::EnumConverter.FormatTimeNodeFillType(fill) + "\"";
			}
			if (groupId > -1)
			{
				result = result + " grpId=\"" + groupId.ToString() + "\"";
			}
			if(id > -1)
			{
				result = result + " id=\"" + id.ToString() + "\"";
			}
			if (masterRelation != TimeNodeMasterRelation.None)
			{
				result = result + " masterRel=\"" + global::EnumConverter.FormatTimeNodeMasterRelation(masterRelation) + "\"";
			}
			if (nodePlaceholder)
			{
				result = result + " nodePh=\"1\"";
			}
			if (type != TimeNodeType.None)
			{
				result = result + " nodeType=\"" + global::PresentationEnumConverter.FormatTimeNodeType(type) + "\"";
			}
			if (presetClass != TimeNodePresetClassType.None)
			{
				result = result + " presetClass=\"" + global::EnumConverter.FormatTimeNodePresetClassType(presetClass) + "\"";
			}
			// The test is against int.MinValue, not zero, so a negative preset id such as -5 is
			// still written.
			if (presetId > int.MinValue)
			{
				result = result + " presetID=\"" + presetId.ToString() + "\"";
			}
			if (presetSubtype > int.MinValue)
			{
				result = result + " presetSubtype=\"" + presetSubtype.ToString() + "\"";
			}
			// Mirrors the duration rule: -1 gives "indefinite", 0 or more is written as the
			// number, and lower values are omitted.
			if (repeatCount == -1)
			{
				result = result + " repeatCount=\"indefinite\"";
			}
			else if (repeatCount > -1)
			{
				result = result + " repeatCount=\"" + repeatCount.ToString() + "\"";
			}
			if (repeatDuration == -1)
			{
				result = result + " repeatDur=\"indefinite\"";
			}
			else if (repeatDuration > -1)
			{
				result = result + " repeatDur=\"" + repeatDuration.ToString() + "\"";
			}
			if (restart != TimeNodeRestartType.None)
			{
				result = result + " restart=\"" + global::EnumConverter.FormatTimeNodeRestartType(restart) + "\"";
			}
			if(speed > -1 && speed <= 100)
			{
				int spd = (int)(speed * 1000);
				result = result + " spd=\"" + spd.ToString() + "\"";
			}
			if (syncBehavior != TimeNodeSyncType.None)
			{
				result = result + " syncBehavior=\"" + global::PresentationEnumConverter.FormatTimeNodeSyncType(syncBehavior) + "\"";
			}
			if (timeFilter != null)
			{
				result = result + " tmFilter=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(timeFilter) + "\"";
			}

			// Attributes are concatenated with a leading space each, so an empty result gives the
			// bare "<p:cTn>".
			result = "<p:cTn" + result + ">";

			// An empty list writes no wrapper at all. A parsed self-closing stCondLst, with zero
			// conditions, comes back with no stCondLst element.
			if (startConditions.Count > 0)
			{
				result += "<p:stCondLst>";

				for (int i = 0; i < startConditions.Count; i++)
				{
					result += startConditions[i].ToString();
				}

				result += "</p:stCondLst>";
			}

			if (endConditions.Count > 0)
			{
				result += "<p:endCondLst>";

				for (int i = 0; i < endConditions.Count; i++)
				{
					result += endConditions[i].ToString();
				}

				result += "</p:endCondLst>";
			}

			if (endSync != null)
			{
				result += endSync.ToString();
			}

			if (iterate != null)
			{
				result += iterate.ToString();	
			}

			// Each child node supplies its own XML through ToString and is appended in list order
			// inside p:childTnLst.
			if (childTimeNodes.Count > 0)
			{
				result += "<p:childTnLst>";

				for (int i = 0; i < childTimeNodes.Count; i++)
				{
					result += childTimeNodes[i].ToString();
				}

				result += "</p:childTnLst>";
			}

			if (subTimeNodes.Count > 0)
			{
				result += "<p:subTnLst>";

				for (int i = 0; i < subTimeNodes.Count; i++)
				{
					result += subTimeNodes[i].ToString();
				}

				result += "</p:subTnLst>";
			}

			result += "</p:cTn>";

			return result;
		}

		/// <summary>
		/// Returns true only when id equals this one fixed string exactly. String == compares
		/// ordinally, so a difference in case or surrounding whitespace gives false.
		/// </summary>
		internal static bool IsValidPresentationMachineId(string id)
		{
			if (id == "EF5149E8-1812-4DCC-9FF2-B33E5CAE2EBD")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the live list rather than a copy, so added nodes are written by the next
		/// ToString.
		/// </summary>
		public System.Collections.Generic.IList<TimeNode> ChildrenTimeNodes
		{
			get { return childTimeNodes; }
		}

		public System.Collections.Generic.IList<TimeCondition> EndConditions
		{
			get { return endConditions; }
		}

		public EndSync EndSync
		{
			get { return endSync; }
			set { endSync = value; }
		}

		public Iterate Iterate
		{
			get { return iterate; }
			set { iterate = value; }
		}

		public System.Collections.Generic.IList<TimeCondition> StartConditions
		{
			get { return startConditions; }
		}

		public System.Collections.Generic.IList<TimeNode> SubTimeNodes
		{
			get { return subTimeNodes; }
		}

		/// <summary>
		/// The setter does no range check. A value outside (-1, 100] is held as given, but ToString
		/// leaves it out.
		/// </summary>
		public double Acceleration
		{
			get { return acceleration; }
			set { acceleration = value; }
		}

		public bool AfterEffect
		{
			get { return afterEffect; }
			set { afterEffect = value; }
		}

		public bool AutoReverse
		{
			get { return autoReverse; }
			set { autoReverse = value; }
		}

		public int BuildLevel
		{
			get { return buildLevel; }
			set { buildLevel = value; }
		}

		public double Deceleration
		{
			get { return deceleration; }
			set { deceleration = value; }
		}

		public bool Display
		{
			get { return display; }
			set { display = value; }
		}

		/// <summary>
		/// Set -1 for "indefinite" or -2 to remove the attribute. Other negative values are also
		/// not written.
		/// </summary>
		public long Duration
		{
			get { return duration; }
			set { duration = value; }
		}

		public string EventFilter
		{
			get { return eventFilter; }
			set { eventFilter = value; }
		}

		public TimeNodeFillType Fill
		{
			get { return fill; }
			set { fill = value; }
		}

		public long GroupID
		{
			get { return groupId; }
			set { groupId = value; }
		}

		public long ID
		{
			get { return id; }
			set { id = value; }
		}

		public TimeNodeMasterRelation MasterRelation
		{
			get { return masterRelation; }
			set { masterRelation = value; }
		}

		public bool NodePlaceholder
		{
			get { return nodePlaceholder; }
			set { nodePlaceholder = value; }
		}

		public TimeNodeType Type
		{
			get { return type; }
			set { type = value; }
		}

		public TimeNodePresetClassType PresetClass
		{
			get { return presetClass; }
			set { presetClass = value; }	
		}

		public int PresetID
		{
			get { return presetId; }
			set { presetId = value; }	
		}

		public int PresetSubtype
		{
			get { return presetSubtype; }
			set { presetSubtype = value; }	
		}

		/// <summary>
		/// Uses the duration scheme: -1 for "indefinite", -2 for absent, and 0 or more as a count.
		/// </summary>
		public long RepeatCount
		{
			get { return repeatCount; }
			set { repeatCount = value; }	
		}

		public long RepeatDuration
		{
			get { return repeatDuration; }
			set { repeatDuration = value; }	
		}

		public TimeNodeRestartType Restart
		{
			get { return restart; }
			set { restart = value; }	
		}

		/// <summary>
		/// Stored as the XML integer divided by 1000, so spd="200000" reads as 200.0. That is above
		/// 100, so ToString would not write it back.
		/// </summary>
		public double Speed
		{
			get { return speed; }
			set { speed = value; }	
		}

		public TimeNodeSyncType SyncBehavior
		{
			get { return syncBehavior; }
			set { syncBehavior = value; }	
		}

		public string TimeFilter
		{
			get { return timeFilter; }
			set { timeFilter = value; }	
		}

	    /// <summary>
	    /// A time node that serialises to a bare p:cTn pair carries nothing and is left out.
	    /// </summary>
	    internal static bool IsEmpty(string xml)
	    {
	        // The literal equals ToString's output for an object whose fields are all at their
	        // sentinels and whose lists and optional children are empty. Any written attribute or
	        // child changes the string.
	        return xml == null || xml.Length == 0 || xml == "<p:cTn></p:cTn>";
	    }
	}
}
