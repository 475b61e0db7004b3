// Example: does the forms designer's part (Visual Studio's, here a DesignSurface and the stand-ins in
// stubs/VisualStudioDesignHost) for the Outlook forms manager's design-time support, and prints what it gets.
// Usage: mono ObroVikOLDesign.Example.exe [screenshot.png]   (needs an X display, e.g. Xvfb)
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using ObroVik.Extensions.Design;
using ObroVik.OL;
using VisualStudioDesignHost;

class Program
{
    const string ProgId = "MyAddin.AddinModule";

    static void Main(string[] args)
    {
        // The solution open in the IDE: an add-in module, one form and a helper class.
        Solution solution = new Solution();
        solution.AddClass("MyAddin.AddinModule", typeof(OBDELIXAddinModule).FullName).Attributes["ProgId"] = "\"" + ProgId + "\"";
        solution.AddClass("MyAddin.Form1", typeof(OBDELIXOlForm).FullName);
        solution.AddClass("MyAddin.Helper", "System.Object");
        solution.ItemWizards["OBDELIX Outlook Form"] = typeof(OBDELIXOlForm).FullName;
        OBDELIXSolutionUtilites.Dte = solution.CreateDte();

        using (DesignHost designer = new DesignHost())
        {
            // The forms manager dropped from the toolbox onto the add-in module.
            OBDELIXOlFormsManager manager = designer.Place<OBDELIXOlFormsManager>();
            ComponentDesigner managerDesigner = (ComponentDesigner)designer.Host.GetDesigner(manager);
            Console.WriteLine("placed " + manager.Site.Name + ", designer " + managerDesigner.GetType().Name + ", verbs: " + managerDesigner.Verbs[0].Text);
            try
            {
                designer.Place<OBDELIXOlFormsManager>();
                Console.WriteLine("second forms manager: placed");
            }
            catch (Exception e)
            {
                Console.WriteLine("second forms manager: refused (" + e.Message + ")");
            }

            // Items: the forms collection editor, where the user adds a page and closes the dialog.
            PropertyRow items = new PropertyRow(manager, "Items");
            items.User = dialog =>
            {
                Console.WriteLine("dialog: " + dialog.Text);
                Click(dialog, "Add");
                Screenshot(dialog, args, "-pages");
                Click(dialog, "OK");
            };
            items.Edit();
            OBDELIXOlFormsCollectionItem page = manager.Items[0];
            Console.WriteLine("pages: " + manager.Items.Count + " (" + page.Site.Name + ", UseOfficeThemeForBackground " + page.UseOfficeThemeForBackground + "), associated components: " + managerDesigner.AssociatedComponents.Count);

            // Converters, as the grid shows and parses the text.
            Show(page, "ExplorerItemTypes", "mail; Task;Note");
            Show(page, "InspectorItemTypes", "Mail;TaskRequest;Sharing");
            Show(page, "InspectorMode", "compose;read");
            Show(page, "InspectorAllowedDropRegions", "InspectorRegion;nowhere");
            Show(page, "ExplorerAllowedDropRegions", "");
            page.FolderNames.Add("Inbox");
            Console.WriteLine("FolderNames: " + new PropertyRow(page, "FolderNames").Text);

            // The drop-down checklist of explorer regions: the user ticks two boxes.
            PropertyRow regions = new PropertyRow(page, "ExplorerAllowedDropRegions");
            regions.User = list =>
            {
                CheckedListBox boxes = (CheckedListBox)list;
                boxes.SetItemChecked(0, true);
                boxes.SetItemChecked(16, true);
                Screenshot(list, args, "");
            };
            regions.Edit();
            Console.WriteLine("ExplorerAllowedDropRegions after the drop-down: " + regions.Text);

            // The form class: the ProgId editor lists the project's forms; the user asks for a new one.
            PropertyRow formClass = new PropertyRow(page, "FormClassName");
            formClass.User = list => Pick(list, "Form1", "choices");
            formClass.Edit();
            Console.WriteLine("FormClassName: " + page.FormClassName);
            formClass.User = list => Pick(list, "<New", "choices");
            formClass.Edit();
            Console.WriteLine("FormClassName: " + page.FormClassName + " (added to the project: " + string.Join(", ", solution.AddedItems) + ")");

            // The code the designer writes into InitializeComponent.
            page.ItemID = 1;
            Console.Write(designer.GenerateCode(manager));
            Console.Write(designer.GenerateCode(page));

            // Reset Regions: the regions stored in the registry for this add-in are cleared.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\ObroVik\OL\Forms\" + ProgId))
            {
                key.SetValue("LastRegion", "ReadingPane");
                key.CreateSubKey("OBDELIXOlFormsCollectionItem1").SetValue("Region", "DockLeft");
                key.CreateSubKey("Settings").SetValue("Keep", 1);
            }
            Console.WriteLine("Reset Regions: " + (designer.RunVerb(manager, "Reset Regions") != null ? "a message box was shown and answered" : "no message box"));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\ObroVik\OL\Forms\" + ProgId))
            {
                Console.WriteLine("left in the add-in's key: values " + key.ValueCount + ", subkeys " + string.Join(",", key.GetSubKeyNames()));
            }
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\ObroVik");
        }
    }

    static void Show(IComponent component, string property, string text)
    {
        PropertyRow row = new PropertyRow(component, property);
        row.Text = text;
        Console.WriteLine(property + ": \"" + text + "\" -> " + row.PropertyDescriptor.GetValue(component) + " -> \"" + row.Text + "\"");
    }

    /// <summary>With a file name given, the X screen is saved while the editor is open (ImageMagick's import).</summary>
    static void Screenshot(Control shown, string[] args, string suffix)
    {
        if (args.Length > 0)
        {
            string file = System.IO.Path.ChangeExtension(args[0], null) + suffix + ".png";
            shown.FindForm().Refresh();
            Application.DoEvents();
            Process.Start("import", "-window root " + file).WaitForExit();
            Console.WriteLine("screenshot: " + file);
        }
    }

    static void Click(Control form, string text)
    {
        foreach (Control c in form.Controls)
        {
            if (c is Button && c.Text == text)
            {
                ((Button)c).PerformClick();
            }
        }
    }

    static void Pick(Control list, string start, string label)
    {
        ListBox box = (ListBox)list;
        Console.WriteLine("  " + label + ": " + string.Join(" | ", System.Linq.Enumerable.Cast<string>(box.Items)));
        foreach (string item in box.Items)
        {
            if (item.StartsWith(start) || item.EndsWith("." + start))
            {
                box.SelectedItem = item;
            }
        }
    }
}
