using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using ObroVik.OL.Design;

namespace ObroVik.OL
{
	/// <summary>
	/// One form of a forms manager: which form class is shown, for which items, in which regions.
	/// </summary>
	[DesignTimeVisible(false)]
	[ToolboxItem(false)]
	[Designer(typeof(OBDELIXOlFormsItemDesigner))]
	[DesignerSerializer(typeof(OBDELIXOlFormsCollectionItemCodeDomSerializer), typeof(CodeDomSerializer))]
	public class OBDELIXOlFormsCollectionItem : Component
	{
		private readonly StringCollection folderNames = new StringCollection();

		public int ItemID { get; set; }

		[DefaultValue(false)]
		public bool UseOfficeThemeForBackground { get; set; }

		[DefaultValue("")]
		[Editor(typeof(OBDELIXOlProgIdEditor), typeof(UITypeEditor))]
		public string FormClassName { get; set; } = "";

		[DefaultValue((OBDELIXOlExplorerItemTypes)0)]
		[TypeConverter(typeof(OBDELIXOlExplorerItemTypesConvertor))]
		public OBDELIXOlExplorerItemTypes ExplorerItemTypes { get; set; }

		[DefaultValue((OBDELIXOlExplorerAllowedDropRegions)0)]
		[TypeConverter(typeof(OBDELIXOlExplorerAllowedDropRegionsConvertor))]
		[Editor(typeof(OBDELIXOlExplorerAllowedDropRegionsEditor), typeof(UITypeEditor))]
		public OBDELIXOlExplorerAllowedDropRegions ExplorerAllowedDropRegions { get; set; }

		[DefaultValue((OBDELIXOlInspectorItemTypes)0)]
		[TypeConverter(typeof(OBDELIXOlInspectorItemTypesConvertor))]
		public OBDELIXOlInspectorItemTypes InspectorItemTypes { get; set; }

		[DefaultValue((OBDELIXOlInspectorAllowedDropRegions)0)]
		[TypeConverter(typeof(OBDELIXOlInspectorAllowedDropRegionsConvertor))]
		public OBDELIXOlInspectorAllowedDropRegions InspectorAllowedDropRegions { get; set; }

		[DefaultValue((OBDELIXOlInspectorMode)0)]
		[TypeConverter(typeof(OBDELIXOlInspectorModeConvertor))]
		public OBDELIXOlInspectorMode InspectorMode { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(OBDELIXOlFolderNamesCollectionConverter))]
		public StringCollection FolderNames
		{
			get { return folderNames; }
		}
	}
}
