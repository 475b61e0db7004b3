using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using ObroVik.OL.Design;

namespace ObroVik.OL
{
	/// <summary>
	/// The component placed on an add-in module that holds the module's Outlook forms.
	/// </summary>
	[Designer(typeof(OBDELIXOlFormsManagerDesigner))]
	[DesignerSerializer(typeof(OBDELIXOlFormsManagerCodeDomSerializer), typeof(CodeDomSerializer))]
	public class OBDELIXOlFormsManager : Component
	{
		private readonly OBDELIXOlFormsCollection items = new OBDELIXOlFormsCollection();

		public OBDELIXOlFormsManager()
		{
		}

		public OBDELIXOlFormsManager(IContainer container)
		{
			container.Add(this);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(OBDELIXOlFormsCollectionEditor), typeof(UITypeEditor))]
		public OBDELIXOlFormsCollection Items
		{
			get { return items; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Owner { get; private set; }

		/// <summary>
		/// Called by the designer-written code once the manager's properties are set.
		/// </summary>
		public void SetOwner(object owner)
		{
			Owner = owner;
		}
	}
}
