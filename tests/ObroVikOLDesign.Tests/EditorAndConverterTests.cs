using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using ObroVik.OL;
using ObroVik.OL.Design;
using VisualStudioDesignHost;
using Xunit;

namespace ObroVikOLDesign.Tests
{
    [Collection("design")]
    public class EditorAndConverterTests
    {
        private static PropertyRow Row(IComponent page, string property, string text)
        {
            PropertyRow row = new PropertyRow(page, property);
            row.Text = text;
            return row;
        }

        [Fact]
        public void ConvertersTurnFlagsToNamesAndBack()
        {
            OBDELIXOlFormsCollectionItem page = new OBDELIXOlFormsCollectionItem();
            Assert.Equal("Mail;Task;DistributionList", Row(page, "ExplorerItemTypes", " distributionlist;TASK; mail ").Text);
            Assert.Equal("Mail;Task;TaskRequest", Row(page, "InspectorItemTypes", "TaskRequest;task;Mail").Text);
            Assert.Equal(OBDELIXOlInspectorItemTypes.oitMail | OBDELIXOlInspectorItemTypes.oitTask | OBDELIXOlInspectorItemTypes.oitTaskRequest, page.InspectorItemTypes);
            Assert.Equal("Read;Compose", Row(page, "InspectorMode", "Compose;Read").Text);
            Assert.Equal("InspectorRegion;TopSubpane", Row(page, "InspectorAllowedDropRegions", "topsubpane;InspectorRegion").Text);
            Assert.Equal("BottomNavigationPane;TopSubpane;DockLeft", Row(page, "ExplorerAllowedDropRegions", "DockLeft;TopSubpane;BottomNavigationPane").Text);
            page.FolderNames.Add("Inbox");
            Assert.Equal("(Folders)", new PropertyRow(page, "FolderNames").Text);
        }

        [Fact]
        public void ConvertersShowUnknownForNoFlagAndIgnoreUnknownNames()
        {
            OBDELIXOlFormsCollectionItem page = new OBDELIXOlFormsCollectionItem();
            Assert.Equal("Unknown", Row(page, "ExplorerItemTypes", "Unknown;Calendar").Text);
            Assert.Equal("Unknown", Row(page, "InspectorItemTypes", "").Text);
            Assert.Equal("Unknown", Row(page, "InspectorMode", "Unknown").Text);
            Assert.Equal("Unknown", Row(page, "InspectorAllowedDropRegions", "Nowhere").Text);
            Assert.Equal("Unknown", Row(page, "ExplorerAllowedDropRegions", "Dock").Text);
            page.ExplorerItemTypes = (OBDELIXOlExplorerItemTypes)256;
            Assert.Equal("Unknown", new PropertyRow(page, "ExplorerItemTypes").Text);
        }

        [Fact]
        public void DropDownChecklistShowsTheFlagsAndRebuildsThemFromTheBoxes()
        {
            OBDELIXOlFormsCollectionItem page = new OBDELIXOlFormsCollectionItem();
            page.ExplorerAllowedDropRegions = OBDELIXOlExplorerAllowedDropRegions.TopSubpane | OBDELIXOlExplorerAllowedDropRegions.RightSubpane;
            PropertyRow row = new PropertyRow(page, "ExplorerAllowedDropRegions");
            bool[] shown = new bool[17];
            row.User = list =>
            {
                CheckedListBox boxes = (CheckedListBox)list;
                for (int i = 0; i < 17; i++)
                {
                    shown[i] = boxes.GetItemChecked(i);
                }
                boxes.SetItemChecked(0, false);
                boxes.SetItemChecked(16, true);
            };
            row.Edit();
            Assert.Equal(new[] { 0, 2 }, Array.FindAll(new[] { 0, 1, 2, 3, 16 }, i => shown[i]));
            Assert.Equal(OBDELIXOlExplorerAllowedDropRegions.RightSubpane | OBDELIXOlExplorerAllowedDropRegions.DockLeft, page.ExplorerAllowedDropRegions);

            OBDELIXOlExplorerAllowedDropRegionsEditor editor = new OBDELIXOlExplorerAllowedDropRegionsEditor();
            Assert.Equal(UITypeEditorEditStyle.None, editor.GetEditStyle(null));
            Assert.Equal(5, editor.EditValue(null, row, 5));
        }

        [Fact]
        public void CollectionEditorAddsPagesWithTheOfficeTheme()
        {
            using (DesignHost designer = new DesignHost())
            {
                OBDELIXOlFormsManager manager = designer.Place<OBDELIXOlFormsManager>();
                PropertyRow row = new PropertyRow(manager, "Items");
                string title = null;
                row.User = dialog =>
                {
                    title = dialog.Text;
                    foreach (Control c in dialog.Controls)
                    {
                        if (c is Button && c.Text == "Add") ((Button)c).PerformClick();
                    }
                    foreach (Control c in dialog.Controls)
                    {
                        if (c is Button && c.Text == "OK") ((Button)c).PerformClick();
                    }
                };
                row.Edit();
                Assert.Equal("OBDELIXOlFormsCollection Editor", title);
                Assert.Equal(1, manager.Items.Count);
                Assert.True(manager.Items[0].UseOfficeThemeForBackground);
                Assert.Same(manager.Items[0], designer.Host.Container.Components[manager.Items[0].Site.Name]);
            }
        }

        [Fact]
        public void ProgIdEditorListsTheProjectsFormsAndAddsANewOne()
        {
            Solution solution = DesignFixture.OpenSolution();
            using (DesignHost designer = new DesignHost())
            {
                OBDELIXOlFormsCollectionItem page = designer.Place<OBDELIXOlFormsCollectionItem>();
                PropertyRow row = new PropertyRow(page, "FormClassName");
                object[] choices = null;
                row.User = list =>
                {
                    ListBox box = (ListBox)list;
                    choices = new object[box.Items.Count];
                    box.Items.CopyTo(choices, 0);
                    box.SelectedIndex = 0;
                };
                row.Edit();
                Assert.Equal(new object[] { "<New OBDELIX Outlook Form...>", "MyAddin.Form1" }, choices);
                Assert.Equal(new[] { "OBDELIXOlForm.cs" }, solution.AddedItems);
                Assert.Equal("MyAddin.OBDELIXOlForm", page.FormClassName);

                solution.ProjectKind = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
                row.Edit();
                Assert.Equal("OBDELIXOlForm.vb", solution.AddedItems[1]);

                solution.ProjectKind = "{00000000-0000-0000-0000-000000000000}";
                row.User = list => ((ListBox)list).SelectedIndex = 0;
                row.Edit();
                Assert.Equal(2, solution.AddedItems.Count);
                Assert.Equal("MyAddin.OBDELIXOlForm", page.FormClassName);
            }
        }
    }
}
