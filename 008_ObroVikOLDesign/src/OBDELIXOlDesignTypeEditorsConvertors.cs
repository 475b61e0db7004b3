/*
 * Two design-time editors for use in a property grid. The first shows a drop-down checked list
 * whose 17 entries stand for flags of OBDELIXOlExplorerAllowedDropRegions. Its EditValue copies
 * the incoming flags onto the check boxes, blocks in the drop-down until it closes, then ORs the
 * checked entries into a new value. The second customizes the standard collection editor so that
 * new entries are always OBDELIXOlFormsCollectionItem with UseOfficeThemeForBackground on, and
 * restyles the dialog after the base builds it. Both take effect only when the grid calls them
 * with a context that carries an instance.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ObroVik.Extensions.Design;

namespace ObroVik.OL.Design
{
    #region OBDELIX Explorer Allowed Drop Regions
    /// <summary>
    /// Holds one CheckedListBox for its whole life and reuses it on each EditValue call. Every
    /// item's check state is rewritten before the list is shown, so nothing from an earlier edit
    /// carries into the next one.
    /// </summary>
    public class OBDELIXOlExplorerAllowedDropRegionsEditor : UITypeEditor
    {
        /// <summary>
        /// Refilled from the provider on each EditValue call; when the host offers no
        /// IWindowsFormsEditorService it ends up null and the value is returned untouched.
        /// </summary>
        private IWindowsFormsEditorService edSvc = null;
        private CheckedListBox listBox;

        /// <summary>
        /// The order of the items added here fixes the index each flag uses in EditValue:
        /// TopSubpane is 0 and DockLeft is 16. Adding, removing or reordering an entry means
        /// changing both index lists in EditValue to match.
        /// </summary>
        public OBDELIXOlExplorerAllowedDropRegionsEditor()
        {
            this.listBox = new CheckedListBox();
            // CheckOnClick toggles an item on its first click instead of needing a select click
            // and then a second click.
            this.listBox.CheckOnClick = true;
            this.listBox.BorderStyle = BorderStyle.None;

            // BeginUpdate and EndUpdate keep the list from repainting after each of the 17 adds.
            this.listBox.BeginUpdate();
            this.listBox.Items.Add("TopSubpane");
            this.listBox.Items.Add("BottomSubpane");
            this.listBox.Items.Add("RightSubpane");
            this.listBox.Items.Add("LeftSubpane");
            this.listBox.Items.Add("BottomOutlookBar");

            this.listBox.Items.Add("BottomNavigationPane");
            this.listBox.Items.Add("BottomTodoBar");

            this.listBox.Items.Add("TopReadingPane");
            this.listBox.Items.Add("BottomReadingPane");
            this.listBox.Items.Add("LeftReadingPane");
            this.listBox.Items.Add("RightReadingPane");
            this.listBox.Items.Add("ReadingPane");

            this.listBox.Items.Add("FolderView");

            this.listBox.Items.Add("DockTop");
            this.listBox.Items.Add("DockBottom");
            this.listBox.Items.Add("DockRight");
            this.listBox.Items.Add("DockLeft");

            this.listBox.EndUpdate();

            // Fixed size in pixels, set once for the life of the editor.
            this.listBox.Height = 290;
            this.listBox.Width = 170;
        }

        /// <summary>
        /// Returns value unchanged when context, its Instance or provider is null, when no editor
        /// service is found, or when anything throws before the final assignment. Otherwise it
        /// returns a newly built flags value.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            if ((context != null) && (context.Instance != null) && (provider != null))
            {
                try
                {
                    edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                    if (edSvc != null)
                    {
                        // A null value is treated as no flags, so every item starts unchecked.
                        OBDELIXOlExplorerAllowedDropRegions obdelixRegions = (OBDELIXOlExplorerAllowedDropRegions)0;

                        if (value != null)
                        {
                            // The unboxing cast throws InvalidCastException if value is not this
                            // enum type; the catch below reports it and the original value is
                            // returned.
                            obdelixRegions = (OBDELIXOlExplorerAllowedDropRegions)value;
                        }

                        // A flag counts as set only when all of its bits are present in the value.
                        // For example, a value holding just TopSubpane and DockLeft checks items 0
                        // and 16 and clears the other 15.
                        this.listBox.SetItemCheckState(0, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.TopSubpane) == OBDELIXOlExplorerAllowedDropRegions.TopSubpane ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(1, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.BottomSubpane) == OBDELIXOlExplorerAllowedDropRegions.BottomSubpane ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(2, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.RightSubpane) == OBDELIXOlExplorerAllowedDropRegions.RightSubpane ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(3, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.LeftSubpane) == OBDELIXOlExplorerAllowedDropRegions.LeftSubpane ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(4, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.BottomOutlookBar) == OBDELIXOlExplorerAllowedDropRegions.BottomOutlookBar ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(5, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.BottomNavigationPane) == OBDELIXOlExplorerAllowedDropRegions.BottomNavigationPane ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(6, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.BottomTodoBar) == OBDELIXOlExplorerAllowedDropRegions.BottomTodoBar ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(7, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.TopReadingPane) == OBDELIXOlExplorerAllowedDropRegions.TopReadingPane ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(8, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.BottomReadingPane) == OBDELIXOlExplorerAllowedDropRegions.BottomReadingPane ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(9, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.LeftReadingPane) == OBDELIXOlExplorerAllowedDropRegions.LeftReadingPane ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(10, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.RightReadingPane) == OBDELIXOlExplorerAllowedDropRegions.RightReadingPane ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(11, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.ReadingPane) == OBDELIXOlExplorerAllowedDropRegions.ReadingPane ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(12, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.FolderView) == OBDELIXOlExplorerAllowedDropRegions.FolderView ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(13, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.DockTop) == OBDELIXOlExplorerAllowedDropRegions.DockTop ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(14, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.DockBottom) == OBDELIXOlExplorerAllowedDropRegions.DockBottom ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(15, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.DockRight) == OBDELIXOlExplorerAllowedDropRegions.DockRight ? CheckState.Checked : CheckState.Unchecked);
                        this.listBox.SetItemCheckState(16, (obdelixRegions & OBDELIXOlExplorerAllowedDropRegions.DockLeft) == OBDELIXOlExplorerAllowedDropRegions.DockLeft ? CheckState.Checked : CheckState.Unchecked);

                        // DropDownControl blocks until the user closes the drop-down, so the reads
                        // below see the final check states.
                        edSvc.DropDownControl(this.listBox);

                        // Starting again from zero means the result holds only what is checked;
                        // any bit of the incoming value that no list item stands for is not
                        // carried over.
                        obdelixRegions = (OBDELIXOlExplorerAllowedDropRegions)0;

                        if (this.listBox.GetItemCheckState(0) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.TopSubpane;
                        if (this.listBox.GetItemCheckState(1) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.BottomSubpane;
                        if (this.listBox.GetItemCheckState(2) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.RightSubpane;
                        if (this.listBox.GetItemCheckState(3) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.LeftSubpane;
                        if (this.listBox.GetItemCheckState(4) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.BottomOutlookBar;
                        if (this.listBox.GetItemCheckState(5) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.BottomNavigationPane;
                        if (this.listBox.GetItemCheckState(6) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.BottomTodoBar;
                        if (this.listBox.GetItemCheckState(7) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.TopReadingPane;
                        if (this.listBox.GetItemCheckState(8) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.BottomReadingPane;
                        if (this.listBox.GetItemCheckState(9) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.LeftReadingPane;
                        if (this.listBox.GetItemCheckState(10) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.RightReadingPane;
                        if (this.listBox.GetItemCheckState(11) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.ReadingPane;
                        if (this.listBox.GetItemCheckState(12) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.FolderView;
                        if (this.listBox.GetItemCheckState(13) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.DockTop;
                        if (this.listBox.GetItemCheckState(14) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.DockBottom;
                        if (this.listBox.GetItemCheckState(15) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.DockRight;
                        if (this.listBox.GetItemCheckState(16) == CheckState.Checked) obdelixRegions |= OBDELIXOlExplorerAllowedDropRegions.DockLeft;

                        // Assigned only after all 17 reads have run, so a failure partway leaves
                        // the caller's value in place.
                        value = obdelixRegions;
                    }
                }
                catch (Exception ex)
                {
                    // The error's message and source are shown to the user and the exception goes
                    // no further; EditValue still returns value.
                    MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return value;
        }

        /// <summary>
        /// DropDown makes the property grid show an arrow button that calls EditValue; without an
        /// instance the base style is used.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }
    }
    #endregion

    #region OBDELIX Ol Forms Collection Editor
    /// <summary>
    /// A collection editor whose dialog creates only OBDELIXOlFormsCollectionItem entries. It
    /// remembers the form it built, so a nested edit started while that form is open gets its own
    /// editor.
    /// </summary>
    public class OBDELIXOlFormsCollectionEditor : System.ComponentModel.Design.CollectionEditor
    {
        /// <summary>
        /// Set by CreateCollectionForm and read by EditValue to tell whether this editor's dialog
        /// is currently on screen.
        /// </summary>
        private System.ComponentModel.Design.CollectionEditor.CollectionForm collectionForm;
        /// <summary>
        /// Kept so that EditValue can build a second editor for the same collection type.
        /// </summary>
        private readonly Type collectionType;
        // Set here too: Mono's CollectionEditor asks CreateNewItemTypes from its own constructor.
        private Type[] types = new Type[] { typeof(OBDELIXOlFormsCollectionItem) };

        public OBDELIXOlFormsCollectionEditor(Type type) : base(type)
        {
            this.collectionType = type;

            types = new Type[] { typeof(OBDELIXOlFormsCollectionItem) };
        }

        /// <summary>
        /// Returning a single type means the Add button offers no choice of item type.
        /// </summary>
        protected override Type[] CreateNewItemTypes()
        {
            return types;
        }

        /// <summary>
        /// The base creates the object, and each new item then gets UseOfficeThemeForBackground set
        /// to true before it is returned to the dialog.
        /// </summary>
        protected override object CreateInstance(Type itemType)
        {
            var item = base.CreateInstance(itemType) as OBDELIXOlFormsCollectionItem;
            item.UseOfficeThemeForBackground = true;
            return item;
        }

        /// <summary>
        /// If this editor's dialog is already visible, the call goes to a new editor with its own
        /// form rather than the one in use; otherwise the base runs the usual dialog.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (collectionForm != null && collectionForm.Visible)
                return new OBDELIXOlFormsCollectionEditor(this.collectionType).EditValue(context, provider, value);
            return base.EditValue(context, provider, value);
        }

        protected override CollectionForm CreateCollectionForm()
        {
            var form = collectionForm = base.CreateCollectionForm();
            var cfrm = ((Form)form);
            // Dialog title comes from the collection type name, giving "OBDELIXOlFormsCollection
            // Editor".
            cfrm.Text = typeof(OBDELIXOlFormsCollection).Name + " Editor";
            // Only the form's direct child controls are checked, matched by Name. A name the base
            // form does not use matches nothing and leaves that control as it is.
            foreach (Control c in cfrm.Controls)
            {
                // Help and Cancel are hidden, OK becomes Close and moves 130 pixels to the right,
                // and the members label reads Pages.
                switch (c.Name)
                {
                    case "helpButton":
                        c.Visible = false;
                        break;
                    case "cancelButton":
                        c.Visible = false;
                        break;
                    case "okButton":
                        c.Text = "Close";
                        c.Left += 130;
                        break;
                    case "membersLabel":
                        c.Text = "Pages";
                        break;
                }
            }
            // SizableToolWindow lets the dialog be resized and gives it the smaller tool-window
            // caption.
            cfrm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            return form;
        }
    }
    #endregion
}
