using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ObroVik.Extensions.Design
{
	/// <summary>
	/// Designer of a forms-collection item. FormType names the base class of the forms the item
	/// may show; the ProgId editor lists the project's classes derived from it.
	/// </summary>
	public abstract class ADXXFormsItemDesigner : ComponentDesigner
	{
		protected IComponent instance;

		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			base.InitializeNewComponent(defaultValues);
			instance = Component;
		}

		internal abstract Type FormType();
	}
}
