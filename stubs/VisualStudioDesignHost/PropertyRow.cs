// Stand-in for one row of Visual Studio's property grid: the context that it hands to type converters and editors, and its editor service, which shows a drop-down or dialog in a real window while a script plays the user.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace VisualStudioDesignHost
{
    public class PropertyRow : ITypeDescriptorContext, IWindowsFormsEditorService
    {
        private readonly IComponent component;
        private readonly PropertyDescriptor property;
        private Form dropDown;

        /// <summary>What the user does in a drop-down or dialog once it is on screen.</summary>
        public Action<Control> User;

        public PropertyRow(IComponent component, string propertyName)
        {
            this.component = component;
            property = TypeDescriptor.GetProperties(component)[propertyName];
        }

        public object Instance { get { return component; } }
        public PropertyDescriptor PropertyDescriptor { get { return property; } }
        public IContainer Container { get { return component.Site != null ? component.Site.Container : null; } }

        /// <summary>The property's text, as the grid shows it.</summary>
        public string Text
        {
            get { return property.Converter.ConvertToString(this, property.GetValue(component)); }
            set { property.SetValue(component, property.Converter.ConvertFromString(this, value)); }
        }

        /// <summary>Opens the property's editor, as the grid's "..." or drop-down button does, and stores what it returns.</summary>
        public void Edit()
        {
            var editor = (System.Drawing.Design.UITypeEditor)property.GetEditor(typeof(System.Drawing.Design.UITypeEditor));
            property.SetValue(component, editor.EditValue(this, this, property.GetValue(component)));
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IWindowsFormsEditorService))
            {
                return this;
            }
            return component.Site != null ? component.Site.GetService(serviceType) : null;
        }

        public bool OnComponentChanging() { return true; }
        public void OnComponentChanged() { }

        public void DropDownControl(Control control)
        {
            dropDown = new Form();
            dropDown.FormBorderStyle = FormBorderStyle.None;
            dropDown.StartPosition = FormStartPosition.Manual;
            dropDown.Location = new Point(20, 20);
            dropDown.ClientSize = control.Size;
            control.Dock = DockStyle.Fill;
            dropDown.Controls.Add(control);
            Play(dropDown, control);
            dropDown.ShowDialog();
            dropDown.Controls.Remove(control);
            dropDown.Dispose();
            dropDown = null;
        }

        public void CloseDropDown()
        {
            if (dropDown != null)
            {
                dropDown.Close();
            }
        }

        public DialogResult ShowDialog(Form dialog)
        {
            dialog.StartPosition = FormStartPosition.Manual;
            dialog.Location = new Point(20, 20);
            Play(dialog, dialog);
            return dialog.ShowDialog();
        }

        private void Play(Form form, Control control)
        {
            form.Shown += delegate
            {
                form.Refresh();
                Application.DoEvents();
                if (User != null)
                {
                    User(control);
                }
                form.Close();
            };
        }
    }
}
