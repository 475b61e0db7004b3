/*
 * Designer for forms collection items: a new item gets UseOfficeThemeForBackground set after the
 * base setup, and OBDELIXOlForm is reported as its form type.
 */
using System;
using System.ComponentModel.Design;

namespace ObroVik.OL.Design
{
	public class OBDELIXOlFormsItemDesigner : ObroVik.Extensions.Design.ADXXFormsItemDesigner
	{
		public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
		{
			base.InitializeNewComponent (defaultValues);
			(instance as OBDELIXOlFormsCollectionItem).UseOfficeThemeForBackground = true;
		}

		internal override Type FormType()
		{
			return typeof(OBDELIXOlForm);
		}
	}
}
