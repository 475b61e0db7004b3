using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using EnvDTE;

namespace ObroVik.Extensions.Design
{
	/// <summary>
	/// Drop-down list of the active project's classes that derive from the edited item's form type,
	/// plus an entry that adds a new form to the project through the item wizard GetWizardName.
	/// </summary>
	public abstract class OBDELIXProgIdEditor : UITypeEditor
	{
		/// <summary>
		/// The property of the edited item whose value is preselected in the list.
		/// </summary>
		public abstract string PropertyName();

		public abstract string GetWizardName();

		/// <summary>
		/// File name of a new form in a project of the given kind; "" if the kind has none.
		/// </summary>
		public abstract string GetDefaultItemName(string ProjectKind);

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if ((context != null) && (context.Instance != null))
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if ((context == null) || !(context.Instance is IComponent) || (provider == null))
			{
				return value;
			}
			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			IComponent component = (IComponent)context.Instance;
			IDesignerHost host = component.Site != null ? (IDesignerHost)component.Site.GetService(typeof(IDesignerHost)) : null;
			ADXXFormsItemDesigner designer = host != null ? host.GetDesigner(component) as ADXXFormsItemDesigner : null;
			if ((edSvc == null) || (designer == null))
			{
				return value;
			}
			string baseClass = designer.FormType().FullName;
			string newItem = "<New " + GetWizardName() + "...>";

			ListBox listBox = new ListBox();
			listBox.BorderStyle = BorderStyle.None;
			listBox.Items.Add(newItem);
			foreach (string name in FormClasses(baseClass))
			{
				listBox.Items.Add(name);
			}
			PropertyDescriptor property = TypeDescriptor.GetProperties(component)[PropertyName()];
			object current = property != null ? property.GetValue(component) : null;
			if (current != null && listBox.Items.Contains(current))
			{
				listBox.SelectedItem = current;
			}
			listBox.Click += delegate { edSvc.CloseDropDown(); };
			edSvc.DropDownControl(listBox);

			if (Equals(listBox.SelectedItem, newItem))
			{
				return AddNewForm(baseClass) ?? value;
			}
			return listBox.SelectedItem ?? value;
		}

		/// <summary>
		/// Adds a form to the active project through the item wizard and returns its class name,
		/// or null when the project kind has no file name for it or no such class came of it.
		/// </summary>
		private string AddNewForm(string baseClass)
		{
			Project project = OBDELIXSolutionUtilites.ActiveProject();
			string itemName = project != null ? GetDefaultItemName(project.Kind) : "";
			if (itemName.Length == 0)
			{
				return null;
			}
			OBDELIXSolutionUtilites.Dte.ItemOperations.AddNewItem(GetWizardName(), itemName);
			string className = Path.GetFileNameWithoutExtension(itemName);
			foreach (string name in FormClasses(baseClass))
			{
				if (name == className || name.EndsWith("." + className))
				{
					return name;
				}
			}
			return null;
		}

		private static System.Collections.Generic.List<string> FormClasses(string baseClass)
		{
			System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
			OBDELIXSolutionUtilites.ProcessClasses(delegate(object processedClass)
			{
				CodeClass codeClass = (CodeClass)processedClass;
				if (codeClass.get_IsDerivedFrom(baseClass))
				{
					names.Add(codeClass.FullName);
				}
			});
			return names;
		}
	}
}
