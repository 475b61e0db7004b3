/*
 * Declares XtraSpreadsheetStringId, a public enumeration of named int constants grouped into
 * nested #region blocks by name prefix. The main families are Msg_ for messages, Caption_ for
 * captions, and MenuCmd_ for menu entries with their paired Description members; smaller ones
 * include FileFilterDescription_, Tooltip_, Scope_ and FormatCellsForm_. Every member states its
 * value explicitly, and across the 1351 members each integer from 0 through 1350 is used exactly
 * once, so the next free value is 1351. Declaration order and numeric order differ in several
 * places, which matters to anything that walks the members by value. The #region lines only fold
 * the editor view and change no value.
 */
using System.Resources;
namespace DevExpress.XtraSpreadsheet.Localization {
    #region XtraSpreadsheetStringId
    /// <summary>
    /// The underlying type is int, the C# default when no base type is given. Because every value
    /// is written out, moving a line, adding a region or deleting a member leaves the other values
    /// unchanged. A new member needs a value that no other member uses. If two names shared a
    /// number, Enum.ToString for that number would return only one of them. Member names are public
    /// surface too: ToString, Enum.GetName and Enum.Parse use these exact spellings, so a rename
    /// changes the text those calls produce and accept.
    /// </summary>
    public enum XtraSpreadsheetStringId {
		#region Msg
        /// <summary>
        /// Zero is what an unassigned field, a new array slot or default(XtraSpreadsheetStringId)
        /// holds, so any identifier of this type that was never set reads as this member. From here
        /// to 154 the Msg_ block is numbered one per line in declaration order, so a member's value
        /// equals its zero-based position in the block. For example, Msg_ErrorDuplicateSheetName,
        /// the third line, is 2, and Msg_ErrorFormula, the nineteenth, is 18.
        /// </summary>
        Msg_ErrorInternalError = 0,
        Msg_ErrorUseInvalidWorkbook = 1,
        Msg_ErrorDuplicateSheetName = 2,
        Msg_ErrorBlankSheetName = 3,
        Msg_ErrorDefinedNameAlreadyExists = 4,
        Msg_ErrorUseDeletedStyle = 5,
        Msg_ErrorStyleNotFound = 6,
        Msg_ErrorDuplicateStyleName = 7,
        Msg_ErrorDeletingBuiltInTableStyle = 8,
        Msg_ErrorDefinedNameReferenceWithoutSheet = 9,
        Msg_ErrorIncorrectRowIndex = 10,
        Msg_ErrorIncorrectColumnIndex = 11,
        Msg_ErrorIncorrectReferenceExpression = 12,
        Msg_ErrorIncorrectReferenceExpressionInDefinedName = 13,
        Msg_ErrorTableColumnAlreadyExists = 14,
        Msg_ErrorIncorrectRowHeight = 15,
        Msg_ErrorIncorrectColumnWidth = 16,
        Msg_ErrorIncorrectIndentValue = 17,
        Msg_ErrorFormula = 18,
        Msg_ErrorIncorectCount = 19,
        Msg_ErrorIncorectLowBound = 20,
        Msg_ErrorIncorectHighBound = 21,
        Msg_ErrorIncorectMidPoint = 22,
        Msg_CondFmtIncorectValueType = 23,
        Msg_ErrorDeleteSingularWorksheet = 24,
        Msg_ErrorTableRowIndexOutside = 25,
        Msg_ErrorTableColumnIndexOutside = 26,
        Msg_ErrorCanNotCreateTable = 27,
        Msg_ErrorTableAlreadyExists = 28,
        Msg_ErrorTableNameIsNotValid = 29,
        Msg_ErrorInsertAboveHeaderRow = 30,
        Msg_ErrorInsertBelowHeaderRow = 31,
        Msg_ErrorDeleteHeaderRow = 32,
        Msg_ErrorStayOnlyHeaders = 33,
        Msg_ErrorNegativeIndexNotAllowed = 34,
        Msg_ErrorUseDeletedHyperlink = 35,
        Msg_ErrorAttemptToChangePartOfArray = 36,
        Msg_ErrorAttemptToRemoveArrayFormula = 37,
        Msg_ErrorAttemptToRemoveTableHeader = 38,
        Msg_ErrorWorksheetToBeDeletedNotFound = 39,
        Msg_ErrorUseDeletedWorksheet = 40,
        Msg_ErrorUseRangeFromAnotherWorksheet = 41,
        Msg_ErrorUseRangeFromAnotherWorkbook = 42,
        Msg_ErrorUseShapeFromAnotherWorksheet = 43,
        Msg_ErrorUseTableStyleFromAnotherWorkbook = 44,
        Msg_ErrorUseDeletedDefinedName = 45,
        Msg_ErrorUseDeletedConditionalFormatting = 46,
        Msg_ErrorUseDeletedCommentRun = 47,
        Msg_ErrorCommentAlreadyExists = 48,
        Msg_ErrorUseDeletedComment = 49,
        Msg_ErrorInvalidDefinedName = 50,
        Msg_ErrorInvalidDefinedName_FormulaBar = 51,
        Msg_ErrorSheetNameContainsNotAllowedCharacters = 52,
        Msg_ErrorSheetNameStartOrEndWithSingleQuote = 53,
        Msg_ErrorSheetNameExceedAllowedLength = 54,
        Msg_ErrorWorksheetIndexOutside = 55,
        Msg_ErrorUseInvalidStyle = 56,
        Msg_ErrorUseStyleFromAnotherWorkbook = 57,
        Msg_ErrorUseInvalidRangeFormatObject = 58,
        Msg_ErrorSharedFormulaIndexOutside = 59,
        Msg_ErrorSetInsideBordersToCell = 60,
        Msg_ErrorChangingPartOfAnArray = 61,
        Msg_ErrorMuiltiCellArrayFormulaInTable = 62,
        Msg_ErrorAttemptToCreateSharedFormulaInMergedCells = 63,
        Msg_ErrorAttemptToCreateArrayFormulaInMergedCells = 64,
        Msg_ErrorChangingPartOfAMergedCell = 65,
        Msg_ErrorRelativeReference = 66,
        Msg_ErrorZeroCountRanges = 67,
        Msg_ErrorZeroCountSheets = 68,
        Msg_ErrorCopyAreaCannotBeFitIntoThePasteArea = 69,
        Msg_ErrorAttemptToRemoveRangeWithLockedCells = 70,
        Msg_ErrorDefinedNameNotFounded = 71,
        Msg_ErrorWorksheetWithNameNotFound = 72,
        Msg_ErrorShapeWithNameNotFound = 73,
        Msg_ErrorShapeWithIdNotFound = 74,
        Msg_ErrorIncorrectColumnHeading = 75,
        Msg_ErrorIncorrectRowHeading = 76,
        Msg_ErrorCellIndexInRangeOutOfRange = 77,
        Msg_ErrorIncorrectIndexToInsert = 78,
        Msg_ErrorNegativeFrozenColumnOffset = 79,
        Msg_ErrorNegativeFrozenRowOffset = 80,
        Msg_ErrorRowOffsetRefersBeyondWorksheet = 81,
        Msg_ErrorColumnOffsetRefersBeyondWorksheet = 82,
        Msg_IncompliantArrayParsedFormula = 83,
        Msg_IncompliantCellParsedFormula = 84,
        Msg_IncompliantNamedParsedFormula = 85,
        Msg_DefinedNameHasInvalidScope = 86,
        Msg_DefinedNameHasInvalidExpression = 87,
        Msg_DefinedNameHasBeenChanged = 88,
        Msg_DefinedNameInvalidName = 89,
        Msg_ProtectedRangeInvalidName = 90,
        Msg_ProtectedRangeDuplicateName = 91,
        /// <summary>
        /// This line sits 92 positions after Msg_ErrorInternalError and carries 92, so the
        /// position-equals-value pattern still holds here. A member inserted inside this block
        /// cannot take 93 or any other value below 1351 without colliding, because the whole range
        /// up to 1350 is already taken.
        /// </summary>
        Msg_NumberFormatRecordsSkipped = 92,
        Msg_RowFirstColumnOutOfXLSRange = 93,
        Msg_RowLastColumnOutOfXLSRange = 94,
        Msg_RefToError = 95,
        Msg_RefTruncated = 96,
        Msg_TableRefToRef = 97,
        Msg_TableRefToError = 98,
        Msg_CellOnSheet = 99,
        Msg_ArrayFormulaRange = 100,
        Msg_SharedFormulaRange = 101,
        Msg_ElfToRef = 102,
        Msg_ElfLelToError = 103,
        Msg_StyleNameHasBeenChanged = 104,
        Msg_XFTableHasBeenTruncated = 105,
        Msg_DefaultStyleXFUsed = 106,
        Msg_DefaultCellXFUsed = 107,
        Msg_FuncVarExceedMaxArgCount = 108,
        Msg_FuncExceedMaxNestingLevel = 109,
        Msg_FormulaExceedMaxSize = 110,
        Msg_TableColumnNameChanged = 111,
        Msg_InvalidHyperlinkRemoved = 112,
        Msg_InvalidFormulaRemoved = 113,
        Msg_InvalidFormula = 114,
        Msg_ErrorInvalidReference = 115,
        Msg_InvalidFilePath = 116,
        Msg_CircularReference = 117,
        Msg_CustomFunctionAlreadyDefined = 118,
        Msg_CustomFunctionInvalidName = 119,
        Msg_CustomFunctionInvalidParameters = 120,
        Msg_ExternalLinkInvalidPath = 121,
        Msg_ExternalLinkAlreadyExists = 122,
        Msg_ExternalWorkbookWithoutSheets = 123,
        Msg_ColumnIndexOutOfRange = 124,
        Msg_RowIndexOutOfRange = 125,
        Msg_InvalidSheetSpecified = 126,
        Msg_InvalidStyleName = 127,
        Msg_CanReplaceTheContentsOfTheDestinationCells = 128,
        Msg_UnableToSortMultipleSelection = 129,
        Msg_UnableToSortMergedCells = 130,
        Msg_ErrorOverlapRange = 131,
        Msg_ErrorUnionRange = 132,
        Msg_ErrorConditionalFormattingUnionRange = 133,
        Msg_ErrorConditionalFormattingRange = 134,
        Msg_ErrorConditionalFormattingFormula = 135,
	    Msg_ErrorUseDeletedObject = 136,
        Msg_CellOrChartIsReadonly = 137,
        Msg_PasswordNotConfirmed = 138,
        Msg_IncorrectPassword = 139,
        Msg_SearchCantFindData = 140,
        Msg_ReplaceAllSucceeded = 141,
        Msg_CantReplaceOnProtectedSheet = 142,
        Msg_ReplaceCantFindMatch = 143,
        Msg_ErrorLastPrimaryAxisCannotBeChanged = 144,
        Msg_ErrorAxisGroupCannotBeChanged = 145,
        Msg_ErrorSomeChartTypesCannotBeCombinedWithOtherChartTypes = 146,
        Msg_ErrorSurfaceChartMustContainAtLeastTwoSeries = 147,
        Msg_ErrorIncorrectCreateStockHighLowCloseChart = 148,
        Msg_ErrorIncorrectCreateStockOpenHighLowCloseChart = 149,
        Msg_ErrorIncorrectCreateStockVolumeHighLowCloseChart = 150,
        Msg_ErrorIncorrectCreateStockVolumeOpenHighLowCloseChart = 151,
        Msg_ErrorInvalidOperationForDataSheet = 152,
        Msg_ErrorInvalidRange = 153,
        /// <summary>
        /// This is the last member of the Msg_ block; 0 through 154 gives 155 members. The next
        /// region begins at 155, so no spare value lies between the blocks. A message added here
        /// would have to take 1351 or above, and its value would then no longer match its position.
        /// </summary>
        Msg_ConfirmDeleteDefinedName = 154,
        #endregion

        #region FileFilterDescriptions
        /// <summary>
        /// The eight FileFilterDescription_ members take 155 through 162 in declaration order. The
        /// blank lines between them are layout only; the compiler reads the explicit values, not
        /// the spacing.
        /// </summary>
        FileFilterDescription_OpenXmlFiles = 155,

        FileFilterDescription_OpenDocumentFiles = 156,

        FileFilterDescription_DocFiles = 157,

        FileFilterDescription_CSVFiles = 158,

        FileFilterDescription_TextFiles = 159,

        FileFilterDescription_HtmlFiles = 160,

        FileFilterDescription_XlsmFiles = 161,

        FileFilterDescription_AllFiles = 162,
        #endregion

        #region Captions
        /// <summary>
        /// Two general captions, 163 and 164, open the Caption_ region ahead of the ribbon page
        /// captions that start at 165. The Caption_ prefix recurs much later in the enum, for
        /// example in the paste-special captions at 1137 and the time-period captions at 1290. The
        /// prefix therefore does not mark a contiguous value range.
        /// </summary>
        Caption_InvalidExpression = 163,
        Caption_PermissionEditRangeWithoutPassword = 164,

        #region Page captions (read comments in RibbonPageCategory class)

        #region FILE
        /// <summary>
        /// The FILE page caption takes 165, and its region holds only this one member.
        /// </summary>
        Caption_PageFile = 165,
        #endregion

        #region HOME
        /// <summary>
        /// Here declaration order and value order part ways: Caption_PageHome is declared before
        /// Caption_GroupCommon but carries 167, while Caption_GroupCommon carries 166.
        /// Enum.GetValues and Enum.GetNames return members in ascending value order. They therefore
        /// list PageFile (165), GroupCommon (166), PageHome (167), GroupFont (168), not the order
        /// written here.
        /// </summary>
        Caption_PageHome = 167,

        /// <summary>
        /// Value 166 fills the slot between Caption_PageFile (165) and Caption_PageHome (167), so
        /// the sequence has no hole at 166. The highest value in this HOME region is 174, not the
        /// first line's 167, so the region's range has to be read from all of its lines.
        /// </summary>
        Caption_GroupCommon = 166,
        /// <summary>
        /// From Caption_GroupFont on, the HOME groups are numbered 168 through 174 in declaration
        /// order.
        /// </summary>
        Caption_GroupFont = 168,
        Caption_GroupClipboard = 169,
        Caption_GroupAlignment = 170,
        Caption_GroupNumber = 171,
        Caption_GroupStyles = 172,
        Caption_GroupCells = 173,
        Caption_GroupEditing = 174,
        #endregion

        #region MAIL MERGE
        /// <summary>
        /// The MAIL MERGE page and its five groups run from 175 through 180 in order, continuing
        /// directly from the HOME block's 174.
        /// </summary>
        Caption_PageMailMerge = 175,

        Caption_GroupMailMergeMode = 176,
        Caption_GroupMailMergeExtended = 177,
        Caption_GroupMailMergeGrouping = 178,
        Caption_GroupMailMergeFiltering = 179,
        Caption_GroupMailMergeBinding = 180,
        #endregion

        #region INSERT
        /// <summary>
        /// INSERT takes the page caption 181 and its five groups 182 through 186.
        /// </summary>
        Caption_PageInsert = 181,

        Caption_GroupIllustrations = 182,
        Caption_GroupCharts = 183,
        Caption_GroupLinks = 184,
        Caption_GroupSymbols = 185,
        Caption_GroupTables = 186,
        #endregion

        #region PAGE LAYOUT
        /// <summary>
        /// PAGE LAYOUT occupies 187–190, FORMULAS 191–195, DATA 196–197, VIEW 198–201 and REVIEW
        /// 202–203. In each, the page caption takes the first value of its span and its groups
        /// follow one value apiece.
        /// </summary>
        Caption_PagePageLayout = 187,

        Caption_GroupPageSetup = 188,
        Caption_GroupArrange = 189,
        Caption_GroupPrint = 190,
        #endregion

        #region FORMULAS
        Caption_PageFormulas = 191,

        Caption_GroupFunctionLibrary = 192,
        Caption_GroupFormulaDefinedNames = 193,
        Caption_GroupFormulaAuditing = 194,
        Caption_GroupFormulaCalculation = 195,
        #endregion

        #region DATA
        Caption_PageData = 196,

        Caption_GroupSortAndFilter = 197,
        #endregion

        #region VIEW
        Caption_PageView = 198,

        Caption_GroupShow = 199,
        Caption_GroupZoom = 200,
        Caption_GroupWindow = 201,
        #endregion

        #region REVIEW
        Caption_PageReview = 202,

        Caption_GroupChanges = 203,
        #endregion

        #region CHART PAGE CATEGORY (HIDDEN BY DEFAULT)
        /// <summary>
        /// The chart-tools category caption takes 204. Its DESIGN page (205) with four groups
        /// (206–209), its LAYOUT page (210) with three groups (211–213) and its FORMAT page (214)
        /// follow in order, so the whole chart category spans 204–214.
        /// </summary>
        Caption_PageCategoryChartTools = 204,

        #region DESIGN
        Caption_PageChartsDesign = 205,

        Caption_GroupChartsDesignType = 206,
        Caption_GroupChartsDesignData = 207,
        Caption_GroupChartsDesignLayouts = 208,
        Caption_GroupChartsDesignStyles = 209,
        #endregion

        #region CHART LAYOUT
        Caption_PageChartsLayout = 210,

        Caption_GroupChartsLayoutLabels = 211,
        Caption_GroupChartsLayoutAxes = 212,

        Caption_GroupChartsLayoutAnalysis = 213,
        #endregion

        #region FORMAT
        Caption_PageFormat = 214,
        #endregion
        #endregion

        #region PICTURE PAGE CATEGORY (HIDDEN BY DEFAULT)
        /// <summary>
        /// The picture and drawing categories each hold a single caption, 215 and 216, with no page
        /// or group members beneath them in this enum.
        /// </summary>
        Caption_PageCategoryPictureTools = 215,
        #endregion

        #region DRAWING PAGE CATEGORY (HIDDEN BY DEFAULT)
        Caption_PageCategoryDrawingTools = 216,
        #endregion
        #endregion

        #region ColorCategories
        /// <summary>
        /// Three color captions take 217–219, continuing straight on from the drawing category's
        /// 216.
        /// </summary>
        Caption_ColorAutomatic = 217,
        Caption_NoFill = 218,
        Caption_NoColor = 219,
        #endregion

        #region StyleGalleriesGroupNames
        /// <summary>
        /// Style gallery group names take 220–225, six members in declaration order.
        /// </summary>
        Caption_StyleGalleryGroupCustom = 220,
        Caption_StyleGalleryGroupGoogBadAndNeutral = 221,
        Caption_StyleGalleryGroupDataAndModel = 222,
        Caption_StyleGalleryGroupTitlesAndHeadings = 223,
        Caption_StyleGalleryGroupThemedCellStyles = 224,
        Caption_StyleGalleryGroupNumberFormat = 225,
        #endregion

        #region TableTools
        /// <summary>
        /// The table-tools category caption is 226, its design page 227, its two group captions
        /// 228–229, and its table-style name parts and categories 230–238. All follow in order, so
        /// the TableTools region spans 226–238.
        /// </summary>
        Caption_PageCategoryTableTools = 226,

        #region TableToolsDesign
        Caption_TableToolsDesignPage = 227,

        #region TableTools/Design/Groups
        Caption_GroupTableStyleOptions = 228,
        Caption_GroupTableProperties = 229,
        #endregion

        #region TableTools/Design/TableStyle
        Caption_LightTableStyleNamePart = 230,
        Caption_MediumTableStyleNamePart = 231,
        Caption_DarkTableStyleNamePart = 232,
        Caption_TableStyleNameIsNone = 233,
        Caption_PrefixTableStyleNamePart = 234,
        Caption_CustomTableStyleCategory = 235,
        Caption_LightTableStyleCategory = 236,
        Caption_MediumTableStyleCategory = 237,
        Caption_DarkTableStyleCategory = 238,
        #endregion
        #endregion
        #endregion

        #region ConditionalFormattingRule Text
        /// <summary>
        /// Thirteen FormText members take 239–251. They do not pair with the LabelHeader members
        /// below at a fixed distance, because the two lists hold different entries. GreaterThan is
        /// 245 here and 258 there (13 apart), while AboveAverage is 243 here and 254 there (11
        /// apart).
        /// </summary>
        Caption_ConditionalFormattingTop10Rule_FormText = 239,
        Caption_ConditionalFormattingBottom10Rule_FormText = 240,
        Caption_ConditionalFormattingTop10PercentRule_FormText = 241,
        Caption_ConditionalFormattingBottom10PercentRule_FormText = 242,
        Caption_ConditionalFormattingAboveAverageRule_FormText = 243,
        Caption_ConditionalFormattingBelowAverageRule_FormText = 244,
        Caption_ConditionalFormattingGreaterThanRule_FormText = 245,
        Caption_ConditionalFormattingLessThanRule_FormText = 246,
        Caption_ConditionalFormattingEqualToRule_FormText = 247,
        Caption_ConditionalFormattingTextContainsRule_FormText = 248,
        Caption_ConditionalFormattingDuplicateValuesRule_FormText = 249,
        Caption_ConditionalFormattingDateOccurringRule_FormText = 250,
        Caption_ConditionalFormattingBetweenRule_FormText = 251,
        #endregion
        #region ConditionalFormattingDialog
        #region LabelHeader
        Caption_ConditionalFormattingTopRule_LabelHeaderText = 252,
        Caption_ConditionalFormattingBottomRule_LabelHeaderText = 253,
        Caption_ConditionalFormattingAboveAverageRule_LabelHeaderText = 254,
        /// <summary>
        /// Despite the LabelWithText in its name, this member is declared inside the LabelHeader
        /// region and numbered in its sequence, as is
        /// Caption_ConditionalFormattingBelowAverageRule_LabelWithText at 257. Both sit between
        /// header members. The LabelWithText region proper starts at 265, and region placement has
        /// no bearing on the value.
        /// </summary>
        Caption_ConditionalFormattingAboveAverageRule_LabelWithText = 255,
        Caption_ConditionalFormattingBelowAverageRule_LabelHeaderText = 256,
        Caption_ConditionalFormattingBelowAverageRule_LabelWithText = 257,
        Caption_ConditionalFormattingGreaterThanRule_LabelHeaderText = 258,
        Caption_ConditionalFormattingLessThanRule_LabelHeaderText = 259,
        Caption_ConditionalFormattingEqualToRule_LabelHeaderText = 260,
        Caption_ConditionalFormattingTextContainsRule_LabelHeaderText = 261,
        Caption_ConditionalFormattingDuplicateValuesRule_LabelHeaderText = 262,
        Caption_ConditionalFormattingDateOccurringRule_LabelHeaderText = 263,
        Caption_ConditionalFormattingBetweenRule_LabelHeaderText = 264,
        #endregion
        #region LabelWithText
        /// <summary>
        /// The LabelWithText region holds four members, 265–268.
        /// </summary>
        Caption_ConditionalFormattingTopBottomRule_LabelWithText = 265,
        Caption_ConditionalFormattingTopBottomPercentRule_LabelWithText = 266,
        Caption_ConditionalFormattingDuplicateValuesRule_LabelWithText = 267,
        Caption_ConditionalFormattingDateOccurringRule_LabelWithText = 268,
        #endregion

		/// <summary>
		/// The four form-title captions, 269–272, sit inside the ConditionalFormattingDialog region
		/// and continue its numbering from 268. Region membership is only a grouping for readers.
		/// </summary>
		Caption_NewDefinedNameFormTitle = 269,
		Caption_EditDefinedNameFormTitle = 270,
        Caption_NewProtectedRangeFormTitle = 271,
        Caption_EditProtectedRangeFormTitle = 272,
		#endregion

        #region PermissionDescription
        /// <summary>
        /// Fifteen permission captions take 273–287 in declaration order.
        /// </summary>
        Caption_PermissionSelectLockedCells = 273,
        Caption_PermissionSelectUnlockedCells = 274,
        Caption_PermissionFormatCells = 275,
        Caption_PermissionFormatColumns = 276,
        Caption_PermissionFormatRows = 277,
        Caption_PermissionInsertColumns = 278,
        Caption_PermissionInsertRows = 279,
        Caption_PermissionInsertHyperlinks = 280,
        Caption_PermissionDeleteColumns = 281,
        Caption_PermissionDeleteRows = 282,
        Caption_PermissionSort = 283,
        Caption_PermissionAutoFilter = 284,
        Caption_PermissionPivotTable = 285,
        Caption_PermissionEditObjects = 286,
        Caption_PermissionEditScenarios = 287,
        #endregion

        #region SearchForm
        /// <summary>
        /// The search-form captions take 288–291, ending the run of Caption_ members that began at
        /// 163.
        /// </summary>
        Caption_SearchByRows = 288,
        Caption_SearchByColumns = 289,
        Caption_SearchInFormulas = 290,
        Caption_SearchInValues = 291,
        #endregion
        #endregion

        #region Menu text & Menu Description
        #region Common
        /// <summary>
        /// MenuCmd_None is 292, not 0. A default-initialized value of this type is 0 and reads as
        /// Msg_ErrorInternalError, so code that wants this member has to assign it explicitly
        /// rather than rely on the default.
        /// </summary>
        MenuCmd_None = 292,
        #endregion

        #region Home Page
        #region Home/Font
        /// <summary>
        /// From here, menu entries come in pairs: a command followed by its Description member at
        /// the next value, such as 293 and 294 here, or 295 and 296 for top alignment. Within this
        /// region the command takes the odd value through MenuCmd_ToggleCellLocked at 339. Parity
        /// is not a rule across the enum, though; the table-tools toggles later start on even
        /// values such as 1168.
        /// </summary>
        MenuCmd_FormatFillColor = 293,
        MenuCmd_FormatFillColorDescription = 294,
        MenuCmd_FormatAlignmentTop = 295,
        MenuCmd_FormatAlignmentTopDescription = 296,
        MenuCmd_FormatAlignmentMiddle = 297,
        MenuCmd_FormatAlignmentMiddleDescription = 298,
        MenuCmd_FormatAlignmentBottom = 299,
        MenuCmd_FormatAlignmentBottomDescription = 300,
        MenuCmd_FormatWrapText = 301,
        MenuCmd_FormatWrapTextDescription = 302,
        MenuCmd_FormatIncreaseIndent = 303,
        MenuCmd_FormatIncreaseIndentDescription = 304,
        MenuCmd_FormatDecreaseIndent = 305,
        MenuCmd_FormatDecreaseIndentDescription = 306,
        MenuCmd_FormatBorderColor = 307,
        MenuCmd_FormatBorderColorDescription = 308,
        MenuCmd_FormatBorderLineStyle = 309,
        MenuCmd_FormatBorderLineStyleDescription = 310,
        MenuCmd_FormatThickBorder = 311,
        MenuCmd_FormatThickBorderDescription = 312,
        MenuCmd_FormatOutsideBorders = 313,
        MenuCmd_FormatOutsideBordersDescription = 314,
        MenuCmd_FormatLeftBorder = 315,
        MenuCmd_FormatLeftBorderDescription = 316,
        MenuCmd_FormatRightBorder = 317,
        MenuCmd_FormatRightBorderDescription = 318,
        MenuCmd_FormatTopBorder = 319,
        MenuCmd_FormatTopBorderDescription = 320,
        MenuCmd_FormatBottomBorder = 321,
        MenuCmd_FormatBottomBorderDescription = 322,
        MenuCmd_FormatBottomDoubleBorder = 323,
        MenuCmd_FormatBottomDoubleBorderDescription = 324,
        MenuCmd_FormatBottomThickBorder = 325,
        MenuCmd_FormatBottomThickBorderDescription = 326,
        MenuCmd_FormatTopAndBottomBorder = 327,
        MenuCmd_FormatTopAndBottomBorderDescription = 328,
        MenuCmd_FormatTopAndThickBottomBorder = 329,
        MenuCmd_FormatTopAndThickBottomBorderDescription = 330,
        MenuCmd_FormatTopAndDoubleBottomBorder = 331,
        MenuCmd_FormatTopAndDoubleBottomBorderDescription = 332,
        MenuCmd_FormatAllBorders = 333,
        MenuCmd_FormatAllBordersDescription = 334,
        MenuCmd_FormatNoBorders = 335,
        MenuCmd_FormatNoBordersDescription = 336,
        /// <summary>
        /// The borders command group is itself a pair, 337 with its description at 338, placed
        /// after the individual border commands 307–336.
        /// </summary>
        MenuCmd_FormatBordersCommandGroup = 337,
        MenuCmd_FormatBordersCommandGroupDescription = 338,
        /// <summary>
        /// The cell-lock toggle, 339 and 340, closes the Home/Font region; the Home/Number region
        /// resumes at 341 with no gap.
        /// </summary>
        MenuCmd_ToggleCellLocked = 339,
        MenuCmd_ToggleCellLockedDescription = 340,
        #endregion

        #region Home/Number
        /// <summary>
        /// Home/Number runs from 341 to 384 as 22 command-and-description pairs, in declaration
        /// order.
        /// </summary>
        MenuCmd_FormatNumber = 341,
        MenuCmd_FormatNumberDescription = 342,
        MenuCmd_FormatNumberGeneral = 343,
        MenuCmd_FormatNumberGeneralDescription = 344,
        MenuCmd_FormatNumberDecimal = 345,
        MenuCmd_FormatNumberDecimalDescription = 346,
        MenuCmd_FormatNumberPercent = 347,
        MenuCmd_FormatNumberPercentDescription = 348,
        MenuCmd_FormatNumberPercentage = 349,
        MenuCmd_FormatNumberPercentageDescription = 350,
        MenuCmd_FormatNumberScientific = 351,
        MenuCmd_FormatNumberScientificDescription = 352,
        MenuCmd_FormatNumberFraction = 353,
        MenuCmd_FormatNumberFractionDescription = 354,
        MenuCmd_FormatNumberAccounting = 355,
        MenuCmd_FormatNumberAccountingDescription = 356,
        MenuCmd_FormatNumberAccountingCurrency = 357,
        MenuCmd_FormatNumberAccountingCurrencyDescription = 358,
        MenuCmd_FormatNumberShortDate = 359,
        MenuCmd_FormatNumberShortDateDescription = 360,
        MenuCmd_FormatNumberLongDate = 361,
        MenuCmd_FormatNumberLongDateDescription = 362,
        MenuCmd_FormatNumberText = 363,
        MenuCmd_FormatNumberTextDescription = 364,
        MenuCmd_FormatNumberTime = 365,
        MenuCmd_FormatNumberTimeDescription = 366,
        MenuCmd_FormatNumberAccountingUS = 367,
        MenuCmd_FormatNumberAccountingUSDescription = 368,
        MenuCmd_FormatNumberAccountingUK = 369,
        MenuCmd_FormatNumberAccountingUKDescription = 370,
        MenuCmd_FormatNumberAccountingPRC = 371,
        MenuCmd_FormatNumberAccountingPRCDescription = 372,
        MenuCmd_FormatNumberAccountingEuro = 373,
        MenuCmd_FormatNumberAccountingEuroDescription = 374,
        MenuCmd_FormatNumberAccountingSwiss = 375,
        MenuCmd_FormatNumberAccountingSwissDescription = 376,
        MenuCmd_FormatNumberAccountingCommandGroup = 377,
        MenuCmd_FormatNumberAccountingCommandGroupDescription = 378,
        MenuCmd_FormatNumberIncreaseDecimal = 379,
        MenuCmd_FormatNumberIncreaseDecimalDescription = 380,
        MenuCmd_FormatNumberDecreaseDecimal = 381,
        MenuCmd_FormatNumberDecreaseDecimalDescription = 382,
        MenuCmd_FormatNumberCommaStyle = 383,
        MenuCmd_FormatNumberCommaStyleDescription = 384,
        #endregion

        #region Home/Styles
        /// <summary>
        /// The single cell-style pair is 385 and 386.
        /// </summary>
        MenuCmd_FormatCellStyle = 385,
        MenuCmd_FormatCellStyleDescription = 386,
        #endregion

        #region Home/Cells
        /// <summary>
        /// The merge commands occupy 387–396 as five pairs, with the group pair first.
        /// </summary>
        MenuCmd_EditingMergeCellsCommandGroup = 387,
        MenuCmd_EditingMergeCellsCommandGroupDescription = 388,
        MenuCmd_EditingMergeAndCenterCells = 389,
        MenuCmd_EditingMergeAndCenterCellsDescription = 390,
        MenuCmd_EditingMergeCellsAcross = 391,
        MenuCmd_EditingMergeCellsAcrossDescription = 392,
        MenuCmd_EditingMergeCells = 393,
        MenuCmd_EditingMergeCellsDescription = 394,
        MenuCmd_EditingUnmergeCells = 395,
        MenuCmd_EditingUnmergeCellsDescription = 396,
        #endregion

        #region Home/Editing
        #region Home/Editing/Fill
        /// <summary>
        /// The fill commands take 397–406: the group pair, then four direction pairs.
        /// </summary>
        MenuCmd_EditingFillCommandGroup = 397,
        MenuCmd_EditingFillCommandGroupDescription = 398,
        MenuCmd_EditingFillDown = 399,
        MenuCmd_EditingFillDownDescription = 400,
        MenuCmd_EditingFillUp = 401,
        MenuCmd_EditingFillUpDescription = 402,
        MenuCmd_EditingFillLeft = 403,
        MenuCmd_EditingFillLeftDescription = 404,
        MenuCmd_EditingFillRight = 405,
        MenuCmd_EditingFillRightDescription = 406,
        #endregion

        #region Home/Editing/Clear
        /// <summary>
        /// The clear commands take 407–418, six pairs with the group first.
        /// </summary>
        MenuCmd_FormatClearCommandGroup = 407,
        MenuCmd_FormatClearCommandGroupDescription = 408,
        MenuCmd_FormatClearAll = 409,
        MenuCmd_FormatClearAllDescription = 410,
        MenuCmd_FormatClearFormats = 411,
        MenuCmd_FormatClearFormatsDescription = 412,
        MenuCmd_FormatClearContents = 413,
        MenuCmd_FormatClearContentsDescription = 414,
        MenuCmd_FormatClearComments = 415,
        MenuCmd_FormatClearCommentsDescription = 416,
        MenuCmd_FormatClearHyperlinks = 417,
        MenuCmd_FormatClearHyperlinksDescription = 418,
        #endregion

        #region Home/Editing/Cells
        /// <summary>
        /// The remove-hyperlinks pair, 419 and 420, closes the Home page block.
        /// </summary>
        MenuCmd_FormatRemoveHyperlinks = 419,
        MenuCmd_FormatRemoveHyperlinksDescription = 420,
        #endregion
        #endregion
        #endregion

        #region View Page
        #region View/Show
        /// <summary>
        /// The View/Show pairs take 421–426.
        /// </summary>
        MenuCmd_ViewShowGridlines = 421,
        MenuCmd_ViewShowGridlinesDescription = 422,
        MenuCmd_ViewShowHeadings = 423,
        MenuCmd_ViewShowHeadingsDescription = 424,
        MenuCmd_ViewShowFormulas = 425,
        MenuCmd_ViewShowFormulasDescription = 426,
        #endregion

        #region View/Window
        #region View/Window/FreezePanes
        /// <summary>
        /// The freeze-pane commands take 427–436 as five pairs, with the group first.
        /// </summary>
        MenuCmd_ViewFreezePanesCommandGroup = 427,
        MenuCmd_ViewFreezePanesCommandGroupDescription = 428,
        MenuCmd_ViewFreezePanes = 429,
        MenuCmd_ViewFreezePanesDescription = 430,
        MenuCmd_ViewUnfreezePanes = 431,
        MenuCmd_ViewUnfreezePanesDescription = 432,
        MenuCmd_ViewFreezeTopRow = 433,
        MenuCmd_ViewFreezeTopRowDescription = 434,
        MenuCmd_ViewFreezeFirstColumn = 435,
        MenuCmd_ViewFreezeFirstColumnDescription = 436,
        #endregion

        #region View/Window/WorkbookViews
        /// <summary>
        /// The workbook-view commands take 437–440, closing the View block at 440.
        /// </summary>
        MenuCmd_ViewMailMergeView = 437,
        MenuCmd_ViewMailMergeViewDescription = 438,
        MenuCmd_ViewNormalView = 439,
        MenuCmd_ViewNormalViewDescription = 440,
        #endregion
        #endregion
        #endregion

        #region Menu & Ribbon Insert Page
        #region Insert/Cells
        /// <summary>
        /// Insert/Cells spans 441–456. Sheets, rows and columns each get a ribbon pair followed by
        /// a context-menu pair; the insert-cells form pair and the group pair follow.
        /// </summary>
        MenuCmd_InsertSheet = 441,
        MenuCmd_InsertSheetDescription = 442,
        MenuCmd_InsertSheetContextMenuItem = 443,
        MenuCmd_InsertSheetContextMenuItemDescription = 444,
        MenuCmd_InsertSheetRows = 445,
        MenuCmd_InsertSheetRowsDescription = 446,
        MenuCmd_InsertSheetRowsContextMenuItem = 447,
        MenuCmd_InsertSheetRowsContextMenuItemDescription = 448,
        MenuCmd_InsertSheetColumns = 449,
        MenuCmd_InsertSheetColumnsDescription = 450,
        MenuCmd_InsertSheetColumnsContextMenuItem = 451,
        MenuCmd_InsertSheetColumnsContextMenuItemDescription = 452,
        MenuCmd_ShowInsertSheetCellsForm = 453,
        MenuCmd_ShowInsertSheetCellsFormDescription = 454,
        MenuCmd_InsertCellsCommandGroup = 455,
        MenuCmd_InsertCellsCommandGroupDescription = 456,
        #endregion
        #endregion

        #region Menu & Ribbon PageLayout Page
        #region PageLayout/PageSetup
        #region PageLayout/PageSetup/Margins
        /// <summary>
        /// Page setup spans 457–472: the margins group 457/458, paper kind 459–462, print area
        /// 463–468 and sheet options 469–472.
        /// </summary>
        MenuCmd_PageSetupMarginsCommandGroup = 457,
        MenuCmd_PageSetupMarginsCommandGroupDescription = 458,
        #endregion

        #region PageLayout/PageSetup/PaperKind
        MenuCmd_PageSetupSetPaperKind = 459,
        MenuCmd_PageSetupSetPaperKindDescription = 460,
        MenuCmd_PageSetupPaperKindCommandGroup = 461,
        MenuCmd_PageSetupPaperKindCommandGroupDescription = 462,
        #endregion

        #region PageLayout/PageSetup/PrintArea
        MenuCmd_PageSetupPrintAreaCommandGroup = 463,
        MenuCmd_PageSetupPrintAreaCommandGroupDescription = 464,
        MenuCmd_PageSetupSetPrintArea = 465,
        MenuCmd_PageSetupSetPrintAreaDescription = 466,
        MenuCmd_PageSetupClearPrintArea = 467,
        MenuCmd_PageSetupClearPrintAreaDescription = 468,
        #endregion

        #region PageLayout/PageSetup/SheetOptions
        MenuCmd_PageSetupPrintGridlines = 469,
        MenuCmd_PageSetupPrintGridlinesDescription = 470,
        MenuCmd_PageSetupPrintHeadings = 471,
        MenuCmd_PageSetupPrintHeadingsDescription = 472,
        #endregion
        #endregion
        #endregion

        #region Menu & Ribbon Home Page
        #region Home/Cells
        /// <summary>
        /// This second region titled Home/Cells continues numbering from the page-setup block's
        /// 472, not from the first Home/Cells block, which ended at 396. A region title gives no
        /// clue to the values inside it. The remove commands run 473–486, with the group pair first
        /// and then four values each for rows, columns and sheets.
        /// </summary>
        MenuCmd_RemoveCellsCommandGroup = 473,
        MenuCmd_RemoveCellsCommandGroupDescription = 474,
        MenuCmd_RemoveSheetRows = 475,
        MenuCmd_RemoveSheetRowsDescription = 476,
        MenuCmd_RemoveSheetRowsContextMenuItem = 477,
        MenuCmd_RemoveSheetRowsContextMenuItemDescription = 478,
        MenuCmd_RemoveSheetColumns = 479,
        MenuCmd_RemoveSheetColumnsDescription = 480,
        MenuCmd_RemoveSheetColumnsContextMenuItem = 481,
        MenuCmd_RemoveSheetColumnsContextMenuItemDescription = 482,
        MenuCmd_RemoveSheet = 483,
        MenuCmd_RemoveSheetDescription = 484,
        MenuCmd_RemoveSheetContextMenuItem = 485,
        MenuCmd_RemoveSheetContextMenuItemDescription = 486,

        #region Home/Cells/Format
        /// <summary>
        /// The format group pair is 487 and 488.
        /// </summary>
        MenuCmd_FormatCommandGroup = 487,
        MenuCmd_FormatCommandGroupDescription = 488,
        #endregion

        #region Home/Cells/Format/Visibility
        #region Home/Cells/Format/Visibility/Visibility
        /// <summary>
        /// The auto-fit pairs take 489–492, and the tab-color pair 493/494 follows.
        /// </summary>
        MenuCmd_FormatAutoFitRowHeight = 489,
        MenuCmd_FormatAutoFitRowHeightDescription = 490,
        MenuCmd_FormatAutoFitColumnWidth = 491,
        MenuCmd_FormatAutoFitColumnWidthDescription = 492,
        #endregion

        #region Home/Cells/Format/Visibility/OrganizeSheets
        MenuCmd_FormatTabColor = 493,
        MenuCmd_FormatTabColorDescription = 494,
        #endregion

        #region Home/Cells/Format/Visibility/HideAndUnhide
        /// <summary>
        /// The hide and unhide commands fill 495–520. Six command entries, for rows, columns and
        /// sheets in each direction, take four values each: a ribbon pair and a context-menu pair,
        /// 24 values in all. The group pair 519/520 closes the run.
        /// </summary>
        MenuCmd_HideRows = 495,
        MenuCmd_HideRowsDescription = 496,
        MenuCmd_HideRowsContextMenuItem = 497,
        MenuCmd_HideRowsContextMenuItemDescription = 498,
        MenuCmd_HideColumns = 499,
        MenuCmd_HideColumnsDescription = 500,
        MenuCmd_HideColumnsContextMenuItem = 501,
        MenuCmd_HideColumnsContextMenuItemDescription = 502,
        MenuCmd_HideSheet = 503,
        MenuCmd_HideSheetDescription = 504,
        MenuCmd_HideSheetContextMenuItem = 505,
        MenuCmd_HideSheetContextMenuItemDescription = 506,
        MenuCmd_UnhideRows = 507,
        MenuCmd_UnhideRowsDescription = 508,
        MenuCmd_UnhideRowsContextMenuItem = 509,
        MenuCmd_UnhideRowsContextMenuItemDescription = 510,
        MenuCmd_UnhideColumns = 511,
        MenuCmd_UnhideColumnsDescription = 512,
        MenuCmd_UnhideColumnsContextMenuItem = 513,
        MenuCmd_UnhideColumnsContextMenuItemDescription = 514,
        MenuCmd_UnhideSheet = 515,
        MenuCmd_UnhideSheetDescription = 516,
        MenuCmd_UnhideSheetContextMenuItem = 517,
        MenuCmd_UnhideSheetContextMenuItemDescription = 518,
        MenuCmd_HideAndUnhideCommandGroup = 519,
        MenuCmd_HideAndUnhideCommandGroupDescription = 520,
        #endregion

        #region Home/Cells/Format/OrganizeSheets
        /// <summary>
        /// Two regions share the title Home/Cells/Format/OrganizeSheets. Rename takes 521–524 here,
        /// the Dimensions block 525–530 comes between, and move-or-copy continues at 531–534 in the
        /// second one.
        /// </summary>
        MenuCmd_RenameSheet = 521,
        MenuCmd_RenameSheetDescription = 522,
        MenuCmd_RenameSheetContextMenuItem = 523,
        MenuCmd_RenameSheetContextMenuItemDescription = 524,
        #endregion

        #region Home/Cells/Format/Dimensions
        MenuCmd_FormatRowHeight = 525,
        MenuCmd_FormatRowHeightDescription = 526,
        MenuCmd_FormatColumnWidth = 527,
        MenuCmd_FormatColumnWidthDescription = 528,
        MenuCmd_FormatDefaultColumnWidth = 529,
        MenuCmd_FormatDefaultColumnWidthDescription = 530,
        #endregion

        #region Home/Cells/Format/OrganizeSheets
        MenuCmd_MoveOrCopySheet = 531,
        MenuCmd_MoveOrCopySheetDescription = 532,
        MenuCmd_MoveOrCopySheetContextMenuItem = 533,
        MenuCmd_MoveOrCopySheetContextMenuItemDescription = 534,
        #endregion

        #region Home/Cells/Format/FormatCells
        /// <summary>
        /// The Format Cells dialog entries take 535–548: six tab pairs, then a context-menu pair.
        /// </summary>
        MenuCmd_FormatCellsNumber = 535,
        MenuCmd_FormatCellsNumberDescription = 536,
        MenuCmd_FormatCellsAlignment = 537,
        MenuCmd_FormatCellsAlignmentDescription = 538,
        MenuCmd_FormatCellsFont = 539,
        MenuCmd_FormatCellsFontDescription = 540,
        MenuCmd_FormatCellsBorder = 541,
        MenuCmd_FormatCellsBorderDescription = 542,
        MenuCmd_FormatCellsFill = 543,
        MenuCmd_FormatCellsFillDescription = 544,
        MenuCmd_FormatCellsProtection = 545,
        MenuCmd_FormatCellsProtectionDescription = 546,
        MenuCmd_FormatCellsContextMenuItem = 547,
        MenuCmd_FormatCellsContextMenuItemDescription = 548,
        #endregion
        #endregion
        #endregion
        #endregion

        #region Menu & Ribbon Formulas Page

        #region Formulas/FunctionLibrary
        /// <summary>
        /// The function-library groups take 549–574, thirteen group pairs in declaration order.
        /// </summary>
        MenuCmd_FunctionsFinancialCommandGroup = 549,
        MenuCmd_FunctionsFinancialCommandGroupDescription = 550,
        MenuCmd_FunctionsLogicalCommandGroup = 551,
        MenuCmd_FunctionsLogicalCommandGroupDescription = 552,
        MenuCmd_FunctionsTextCommandGroup = 553,
        MenuCmd_FunctionsTextCommandGroupDescription = 554,
        MenuCmd_FunctionsDateAndTimeCommandGroup = 555,
        MenuCmd_FunctionsDateAndTimeCommandGroupDescription = 556,
        MenuCmd_FunctionsLookupAndReferenceCommandGroup = 557,
        MenuCmd_FunctionsLookupAndReferenceCommandGroupDescription = 558,
        MenuCmd_FunctionsMathAndTrigonometryCommandGroup = 559,
        MenuCmd_FunctionsMathAndTrigonometryCommandGroupDescription = 560,
        MenuCmd_FunctionsMoreCommandGroup = 561,
        MenuCmd_FunctionsMoreCommandGroupDescription = 562,
        MenuCmd_FunctionsStatisticalCommandGroup  = 563,
        MenuCmd_FunctionsStatisticalCommandGroupDescription = 564,
        MenuCmd_FunctionsEngineeringCommandGroup = 565,
        MenuCmd_FunctionsEngineeringCommandGroupDescription = 566,
        MenuCmd_FunctionsCubeCommandGroup  = 567,
        MenuCmd_FunctionsCubeCommandGroupDescription = 568,
        MenuCmd_FunctionsInformationCommandGroup = 569,
        MenuCmd_FunctionsInformationCommandGroupDescription = 570,
        MenuCmd_FunctionsCompatibilityCommandGroup = 571,
        MenuCmd_FunctionsCompatibilityCommandGroupDescription = 572,
        MenuCmd_FunctionsWebCommandGroup = 573,
        MenuCmd_FunctionsWebCommandGroupDescription = 574,

        #region Formulas/FunctionLibrary/AutoSum
        /// <summary>
        /// The AutoSum entries take 575–588: the group pair, an insert-specific-function pair and
        /// five single-function pairs.
        /// </summary>
        MenuCmd_FunctionsAutoSumCommandGroup = 575,
        MenuCmd_FunctionsAutoSumCommandGroupDescription = 576,
        MenuCmd_FunctionsInsertSpecificFunction = 577,
        MenuCmd_FunctionsInsertSpecificFunctionDescription = 578,
        MenuCmd_FunctionsInsertSum = 579,
        MenuCmd_FunctionsInsertSumDescription = 580,
        MenuCmd_FunctionsInsertAverage = 581,
        MenuCmd_FunctionsInsertAverageDescription = 582,
        MenuCmd_FunctionsInsertCountNumbers = 583,
        MenuCmd_FunctionsInsertCountNumbersDescription = 584,
        MenuCmd_FunctionsInsertMax = 585,
        MenuCmd_FunctionsInsertMaxDescription = 586,
        MenuCmd_FunctionsInsertMin = 587,
        MenuCmd_FunctionsInsertMinDescription = 588,

        #endregion
        #endregion

        #region Formulas/FormulaAuditing
        /// <summary>
        /// The formula-bar collapse/expand pair is 589 and 590.
        /// </summary>
        MenuCmd_CollapseOrExpandFormulaBar = 589,
        MenuCmd_CollapseOrExpandFormulaBarDescription = 590,
        #endregion
        #endregion

        #region TargetFrames description
        /// <summary>
        /// Four TargetFrameDescription_ members take 591–594.
        /// </summary>
        TargetFrameDescription_NewWindow = 591,
        TargetFrameDescription_ParentFrame = 592,
        TargetFrameDescription_SameFrame = 593,
        TargetFrameDescription_WholePage = 594,
        #endregion

        #region Hyperlink
        /// <summary>
        /// Four HyperlinkForm_ members take 595–598.
        /// </summary>
        HyperlinkForm_SelectedBookmarkNone = 595,
        HyperlinkForm_NodeCellReferences = 596,
        HyperlinkForm_NodeDefinedName = 597,
        HyperlinkForm_DisabledDisplayText = 598,
        #endregion

        #region ToolTip
        /// <summary>
        /// Eight Tooltip_ members take 599–606.
        /// </summary>
        Tooltip_Hyperlink = 599,
        Tooltip_FormulaBar = 600,
        Tooltip_NameBox = 601,
        Tooltip_ExpandFormulaBar = 602,
        Tooltip_CollapseFormulaBar = 603,
        Tooltip_FormulaBarCancelButton = 604,
        Tooltip_FormulaBarOkButton = 605,
        Tooltip_FormulaBarFunctionButton = 606,
        #endregion

        #region Defined name Scopes
        /// <summary>
        /// Four Scope_ members take 607–610.
        /// </summary>
        Scope_Workbook = 607,
        Scope_SheetIndex = 608,
        Scope_ExternalWorkbook = 609,
        Scope_DefinedName = 610,
        #endregion
        #region Paste from buffer
        /// <summary>
        /// The paste members take 611–622, but here a command and its description are not always
        /// neighbors. MenuCmd_PasteCsvText is 611, while MenuCmd_PasteCsvTextDescription is 618,
        /// declared seven lines further down. The tab-delimited pair is
        /// MenuCmd_PasteTabDelimitedText (616) with MenuCmd_PasteTabDelimitedDescription (617), so
        /// a pair's names are not always formed by appending Description to the full command name.
        /// </summary>
        MenuCmd_PasteCsvText = 611,
        MenuCmd_PasteXmlSpreadsheet = 612,
        MenuCmd_PasteXmlSpreadsheetDescription = 613,
        MenuCmd_PasteRtfText = 614,
        MenuCmd_PasteRtfTextDescription = 615,
        MenuCmd_PasteTabDelimitedText = 616,
        MenuCmd_PasteTabDelimitedDescription = 617,
        /// <summary>
        /// This 618 belongs with MenuCmd_PasteCsvText (611). Sorted by value, it falls between the
        /// tab-delimited description (617) and the data-interchange command (619).
        /// </summary>
        MenuCmd_PasteCsvTextDescription = 618,
        MenuCmd_PasteDataInterchangeFormat = 619,
        MenuCmd_PasteDataInterchangeFormatDescription = 620,
        /// <summary>
        /// The last paste pair, 621 and 622, closes the paste block.
        /// </summary>
        MenuCmd_PasteBiff8Content = 621,
        MenuCmd_PasteBiff8ContentDescription = 622,
        #endregion
        #region
        /// <summary>
        /// This lone description member, 623, sits in a region with no title; no command member
        /// with the matching base name appears in the enum.
        /// </summary>
        MenuCmd_AddNewWorksheetDescription = 623,
        #endregion

        #region Conditional Formatting
        /// <summary>
        /// The conditional formatting commands take 624–767, 144 members. Every command is followed
        /// by its description at the next value, so within this block each command carries an even
        /// value: 634 for the green-yellow-red color scale, 740 for the top-10 rule.
        /// </summary>
        MenuCmd_ConditionalFormattingRemoveFromSheet = 624,
        MenuCmd_ConditionalFormattingRemoveFromSheetDescription = 625,
        MenuCmd_ConditionalFormattingRemove = 626,
        MenuCmd_ConditionalFormattingRemoveDescription = 627,
        MenuCmd_ConditionalFormattingCommandGroup = 628,
        MenuCmd_ConditionalFormattingCommandGroupDescription = 629,
        MenuCmd_ConditionalFormattingColorScalesCommandGroup = 630,
        MenuCmd_ConditionalFormattingColorScalesCommandGroupDescription = 631,
        MenuCmd_ConditionalFormattingRemoveCommandGroup = 632,
        MenuCmd_ConditionalFormattingRemoveCommandGroupDescription = 633,
        MenuCmd_ConditionalFormattingColorScaleGreenYellowRed = 634,
        MenuCmd_ConditionalFormattingColorScaleGreenYellowRedDescription = 635,
        MenuCmd_ConditionalFormattingColorScaleRedYellowGreen = 636,
        MenuCmd_ConditionalFormattingColorScaleRedYellowGreenDescription = 637,
        MenuCmd_ConditionalFormattingColorScaleGreenWhiteRed = 638,
        MenuCmd_ConditionalFormattingColorScaleGreenWhiteRedDescription = 639,
        MenuCmd_ConditionalFormattingColorScaleRedWhiteGreen = 640,
        MenuCmd_ConditionalFormattingColorScaleRedWhiteGreenDescription = 641,
        MenuCmd_ConditionalFormattingColorScaleBlueWhiteRed = 642,
        MenuCmd_ConditionalFormattingColorScaleBlueWhiteRedDescription = 643,
        MenuCmd_ConditionalFormattingColorScaleRedWhiteBlue = 644,
        MenuCmd_ConditionalFormattingColorScaleRedWhiteBlueDescription = 645,
        MenuCmd_ConditionalFormattingColorScaleWhiteRed = 646,
        MenuCmd_ConditionalFormattingColorScaleWhiteRedDescription = 647,
        MenuCmd_ConditionalFormattingColorScaleRedWhite = 648,
        MenuCmd_ConditionalFormattingColorScaleRedWhiteDescription = 649,
        MenuCmd_ConditionalFormattingColorScaleGreenWhite = 650,
        MenuCmd_ConditionalFormattingColorScaleGreenWhiteDescription = 651,
        MenuCmd_ConditionalFormattingColorScaleWhiteGreen = 652,
        MenuCmd_ConditionalFormattingColorScaleWhiteGreenDescription = 653,
        MenuCmd_ConditionalFormattingColorScaleGreenYellow = 654,
        MenuCmd_ConditionalFormattingColorScaleGreenYellowDescription = 655,
        MenuCmd_ConditionalFormattingColorScaleYellowGreen = 656,
        MenuCmd_ConditionalFormattingColorScaleYellowGreenDescription = 657,
        MenuCmd_ConditionalFormattingDataBarsCommandGroup = 658,
        MenuCmd_ConditionalFormattingDataBarsCommandGroupDescription = 659,
        MenuCmd_ConditionalFormattingDataBarsGradientFillCommandGroup = 660,
        MenuCmd_ConditionalFormattingDataBarsGradientFillCommandGroupDescription = 661,
        MenuCmd_ConditionalFormattingDataBarsSolidFillCommandGroup = 662,
        MenuCmd_ConditionalFormattingDataBarsSolidFillCommandGroupDescription = 663,
        MenuCmd_ConditionalFormattingIconSetsCommandGroup = 664,
        MenuCmd_ConditionalFormattingIconSetsCommandGroupDescription = 665,
        MenuCmd_ConditionalFormattingIconSetsDirectionalCommandGroup = 666,
        MenuCmd_ConditionalFormattingIconSetsDirectionalCommandGroupDescription = 667,
        MenuCmd_ConditionalFormattingIconSetsShapesCommandGroup = 668,
        MenuCmd_ConditionalFormattingIconSetsShapesCommandGroupDescription = 669,
        MenuCmd_ConditionalFormattingIconSetsIndicatorsCommandGroup = 670,
        MenuCmd_ConditionalFormattingIconSetsIndicatorsCommandGroupDescription = 671,
        MenuCmd_ConditionalFormattingIconSetsRatingsCommandGroup = 672,
        MenuCmd_ConditionalFormattingIconSetsRatingsCommandGroupDescription = 673,
        /// <summary>
        /// The individual icon-set entries take 674–713 as twenty pairs, after the five icon-set
        /// group pairs at 664–673.
        /// </summary>
        MenuCmd_ConditionalFormattingIconSetArrows3Colored = 674,
        MenuCmd_ConditionalFormattingIconSetArrows3ColoredDescription = 675,
        MenuCmd_ConditionalFormattingIconSetArrows3Grayed = 676,
        MenuCmd_ConditionalFormattingIconSetArrows3GrayedDescription = 677,
        MenuCmd_ConditionalFormattingIconSetArrows4Colored = 678,
        MenuCmd_ConditionalFormattingIconSetArrows4ColoredDescription = 679,
        MenuCmd_ConditionalFormattingIconSetArrows4Grayed = 680,
        MenuCmd_ConditionalFormattingIconSetArrows4GrayedDescription = 681,
        MenuCmd_ConditionalFormattingIconSetArrows5Colored = 682,
        MenuCmd_ConditionalFormattingIconSetArrows5ColoredDescription = 683,
        MenuCmd_ConditionalFormattingIconSetArrows5Grayed = 684,
        MenuCmd_ConditionalFormattingIconSetArrows5GrayedDescription = 685,
        MenuCmd_ConditionalFormattingIconSetTriangles3 = 686,
        MenuCmd_ConditionalFormattingIconSetTriangles3Description = 687,
        MenuCmd_ConditionalFormattingIconSetTrafficLights3 = 688,
        MenuCmd_ConditionalFormattingIconSetTrafficLights3Description = 689,
        MenuCmd_ConditionalFormattingIconSetTrafficLights3Rimmed = 690,
        MenuCmd_ConditionalFormattingIconSetTrafficLights3RimmedDescription = 691,
        MenuCmd_ConditionalFormattingIconSetTrafficLights4 = 692,
        MenuCmd_ConditionalFormattingIconSetTrafficLights4Description = 693,
        MenuCmd_ConditionalFormattingIconSetSigns3 = 694,
        MenuCmd_ConditionalFormattingIconSetSigns3Description = 695,
        MenuCmd_ConditionalFormattingIconSetRedToBlack = 696,
        MenuCmd_ConditionalFormattingIconSetRedToBlackDescription = 697,
        MenuCmd_ConditionalFormattingIconSetSymbols3Circled = 698,
        MenuCmd_ConditionalFormattingIconSetSymbols3CircledDescription = 699,
        MenuCmd_ConditionalFormattingIconSetSymbols3 = 700,
        MenuCmd_ConditionalFormattingIconSetSymbols3Description = 701,
        MenuCmd_ConditionalFormattingIconSetFlags3 = 702,
        MenuCmd_ConditionalFormattingIconSetFlags3Description = 703,
        MenuCmd_ConditionalFormattingIconSetStars3 = 704,
        MenuCmd_ConditionalFormattingIconSetStars3Description = 705,
        MenuCmd_ConditionalFormattingIconSetRatings4 = 706,
        MenuCmd_ConditionalFormattingIconSetRatings4Description = 707,
        MenuCmd_ConditionalFormattingIconSetRatings5 = 708,
        MenuCmd_ConditionalFormattingIconSetRatings5Description = 709,
        MenuCmd_ConditionalFormattingIconSetQuarters5 = 710,
        MenuCmd_ConditionalFormattingIconSetQuarters5Description = 711,
        MenuCmd_ConditionalFormattingIconSetBoxes5 = 712,
        MenuCmd_ConditionalFormattingIconSetBoxes5Description = 713,
        /// <summary>
        /// The data-bar entries take 714–737, alternating gradient and solid for each color, twelve
        /// pairs in all.
        /// </summary>
        MenuCmd_ConditionalFormattingDataBarGradientBlue = 714,
        MenuCmd_ConditionalFormattingDataBarGradientBlueDescription = 715,
        MenuCmd_ConditionalFormattingDataBarSolidBlue = 716,
        MenuCmd_ConditionalFormattingDataBarSolidBlueDescription = 717,
        MenuCmd_ConditionalFormattingDataBarGradientGreen = 718,
        MenuCmd_ConditionalFormattingDataBarGradientGreenDescription = 719,
        MenuCmd_ConditionalFormattingDataBarSolidGreen = 720,
        MenuCmd_ConditionalFormattingDataBarSolidGreenDescription = 721,
        MenuCmd_ConditionalFormattingDataBarGradientRed = 722,
        MenuCmd_ConditionalFormattingDataBarGradientRedDescription = 723,
        MenuCmd_ConditionalFormattingDataBarSolidRed = 724,
        MenuCmd_ConditionalFormattingDataBarSolidRedDescription = 725,
        MenuCmd_ConditionalFormattingDataBarGradientOrange = 726,
        MenuCmd_ConditionalFormattingDataBarGradientOrangeDescription = 727,
        MenuCmd_ConditionalFormattingDataBarSolidOrange = 728,
        MenuCmd_ConditionalFormattingDataBarSolidOrangeDescription = 729,
        MenuCmd_ConditionalFormattingDataBarGradientLightBlue = 730,
        MenuCmd_ConditionalFormattingDataBarGradientLightBlueDescription = 731,
        MenuCmd_ConditionalFormattingDataBarSolidLightBlue = 732,
        MenuCmd_ConditionalFormattingDataBarSolidLightBlueDescription = 733,
        MenuCmd_ConditionalFormattingDataBarGradientPurple = 734,
        MenuCmd_ConditionalFormattingDataBarGradientPurpleDescription = 735,
        MenuCmd_ConditionalFormattingDataBarSolidPurple = 736,
        MenuCmd_ConditionalFormattingDataBarSolidPurpleDescription = 737,
        /// <summary>
        /// The top/bottom rules take 738–751, and the highlight-cell rules 752–767 close the
        /// conditional formatting block.
        /// </summary>
        MenuCmd_ConditionalFormattingTopBottomRuleCommandGroup = 738,
        MenuCmd_ConditionalFormattingTopBottomRuleCommandGroupDescription = 739,
        MenuCmd_ConditionalFormattingTop10RuleCommand = 740,
        MenuCmd_ConditionalFormattingTop10RuleCommandDescription = 741,
        MenuCmd_ConditionalFormattingBottom10RuleCommand = 742,
        MenuCmd_ConditionalFormattingBottom10RuleCommandDescription = 743,
        MenuCmd_ConditionalFormattingTop10PercentRuleCommand = 744,
        MenuCmd_ConditionalFormattingTop10PercentRuleCommandDescription = 745,
        MenuCmd_ConditionalFormattingBottom10PercentRuleCommand = 746,
        MenuCmd_ConditionalFormattingBottom10PercentRuleCommandDescription = 747,
        MenuCmd_ConditionalFormattingAboveAverageRuleCommand = 748,
        MenuCmd_ConditionalFormattingAboveAverageRuleCommandDescription = 749,
        MenuCmd_ConditionalFormattingBelowAverageRuleCommand = 750,
        MenuCmd_ConditionalFormattingBelowAverageRuleCommandDescription = 751,
        MenuCmd_ConditionalFormattingHighlightCellsRuleCommandGroup = 752,
        MenuCmd_ConditionalFormattingHighlightCellsRuleCommandGroupDescription = 753,
        MenuCmd_ConditionalFormattingGreaterThanRuleCommand = 754,
        MenuCmd_ConditionalFormattingGreaterThanRuleCommandDescription = 755,
        MenuCmd_ConditionalFormattingLessThanRuleCommand = 756,
        MenuCmd_ConditionalFormattingLessThanRuleCommandDescription = 757,
        MenuCmd_ConditionalFormattingEqualToRuleCommand = 758,
        MenuCmd_ConditionalFormattingEqualToRuleCommandDescription = 759,
        MenuCmd_ConditionalFormattingTextContainsRuleCommand = 760,
        MenuCmd_ConditionalFormattingTextContainsRuleCommandDescription = 761,
        MenuCmd_ConditionalFormattingDuplicateValuesRuleCommand = 762,
        MenuCmd_ConditionalFormattingDuplicateValuesRuleCommandDescription = 763,
        MenuCmd_ConditionalFormattingDateOccurringRuleCommand = 764,
        MenuCmd_ConditionalFormattingDateOccurringRuleCommandDescription = 765,
        MenuCmd_ConditionalFormattingBetweenRuleCommand = 766,
        MenuCmd_ConditionalFormattingBetweenRuleCommandDescription = 767,
        #endregion

        #region Sort
        /// <summary>
        /// The two sort pairs take 768–771.
        /// </summary>
        MenuCmd_SortAscending = 768,
        MenuCmd_SortAscendingDescription = 769,
        MenuCmd_SortDescending = 770,
        MenuCmd_SortDescendingDescription = 771,
        #endregion

        #region Ribbon & Context Menu Chart Page Category
        #region Ribbon & Context Menu Chart/Design Page
        #region Ribbon & Context Menu Chart/Design/Type
        #region Ribbon & Context Menu Chart/Design/Type/Column
        /// <summary>
        /// The chart insertion group pairs fill 772–817, and the individual chart types take
        /// 818–959. Throughout, each command is followed by its description at the next value, with
        /// commands on even values.
        /// </summary>
        MenuCmd_InsertChartColumnCommandGroup = 772,
        MenuCmd_InsertChartColumnCommandGroupDescription = 773,

        #region Ribbon & Context Menu Chart/Design/Type/Column/Column
        MenuCmd_InsertChartBarCommandGroup = 774,
        MenuCmd_InsertChartBarCommandGroupDescription = 775,
        MenuCmd_InsertChartColumn2DCommandGroup = 776,
        MenuCmd_InsertChartColumn2DCommandGroupDescription = 777,
        MenuCmd_InsertChartColumn3DCommandGroup = 778,
        MenuCmd_InsertChartColumn3DCommandGroupDescription = 779,
        #endregion
        #region Ribbon & Context Menu Chart/Design/Type/Column/Cylinder
        MenuCmd_InsertChartCylinderCommandGroup = 780,
        MenuCmd_InsertChartCylinderCommandGroupDescription = 781,
        #endregion
        #region Ribbon & Context Menu Chart/Design/Type/Column/Cone
        MenuCmd_InsertChartConeCommandGroup = 782,
        MenuCmd_InsertChartConeCommandGroupDescription = 783,
        #endregion
        #region Ribbon & Context Menu Chart/Design/Type/Column/Pyramid
        MenuCmd_InsertChartPyramidCommandGroup = 784,
        MenuCmd_InsertChartPyramidCommandGroupDescription = 785,
        #endregion

        #region Ribbon & Context Menu Chart/Design/Type/Column/Bar
        MenuCmd_InsertChartBar2DCommandGroup = 786,
        MenuCmd_InsertChartBar2DCommandGroupDescription = 787,
        MenuCmd_InsertChartBar3DCommandGroup = 788,
        MenuCmd_InsertChartBar3DCommandGroupDescription = 789,
        #endregion
        #region Ribbon & Context Menu Chart/Design/Type/Column/HorizontalCylinder
        MenuCmd_InsertChartHorizontalCylinderCommandGroup = 790,
        MenuCmd_InsertChartHorizontalCylinderCommandGroupDescription = 791,
        #endregion
        #region Ribbon & Context Menu Chart/Design/Type/Column/HorizontalCone
        MenuCmd_InsertChartHorizontalConeCommandGroup = 792,
        MenuCmd_InsertChartHorizontalConeCommandGroupDescription = 793,
        #endregion
        #region Ribbon & Context Menu Chart/Design/Type/Column/HorizontalPyramid
        MenuCmd_InsertChartHorizontalPyramidCommandGroup = 794,
        MenuCmd_InsertChartHorizontalPyramidCommandGroupDescription = 795,
        #endregion

        #region Ribbon & Context Menu Chart/Design/Type/Column/Pie
        MenuCmd_InsertChartPieCommandGroup = 796,
        MenuCmd_InsertChartPieCommandGroupDescription = 797,
        #endregion
        #region Ribbon & Context Menu Chart/Design/Type/Column/Pie2D
        MenuCmd_InsertChartPie2DCommandGroup = 798,
        MenuCmd_InsertChartPie2DCommandGroupDescription = 799,
        #endregion
        #region Ribbon & Context Menu Chart/Design/Type/Column/Pie3D
        MenuCmd_InsertChartPie3DCommandGroup = 800,
        MenuCmd_InsertChartPie3DCommandGroupDescription = 801,
        #endregion
        #region Ribbon & Context Menu Chart/Design/Type/Column/Doughnut2D
        MenuCmd_InsertChartDoughnut2DCommandGroup = 802,
        MenuCmd_InsertChartDoughnut2DCommandGroupDescription = 803,
        #endregion

        #region Ribbon & Context Menu Chart/Design/Type/Column/Line
        MenuCmd_InsertChartLineCommandGroup = 804,
        MenuCmd_InsertChartLineCommandGroupDescription = 805,
        MenuCmd_InsertChartLine2DCommandGroup = 806,
        MenuCmd_InsertChartLine2DCommandGroupDescription = 807,
        MenuCmd_InsertChartLine3DCommandGroup = 808,
        MenuCmd_InsertChartLine3DCommandGroupDescription = 809,
        #endregion
        #region Ribbon & Context Menu Chart/Design/Type/Column/Bubble
        MenuCmd_InsertChartBubbleCommandGroup = 810,
        MenuCmd_InsertChartBubbleCommandGroupDescription = 811,
        #endregion

        #region Ribbon & Context Menu Chart/Design/Type/Column/Other
        MenuCmd_InsertChartOtherCommandGroup = 812,
        MenuCmd_InsertChartOtherCommandGroupDescription = 813,
        MenuCmd_InsertChartStockCommandGroup = 814,
        MenuCmd_InsertChartStockCommandGroupDescription = 815,
        MenuCmd_InsertChartRadarCommandGroup = 816,
        MenuCmd_InsertChartRadarCommandGroupDescription = 817,
        #endregion

        MenuCmd_InsertChartColumnClustered2D = 818,
        MenuCmd_InsertChartColumnClustered2DDescription = 819,
        MenuCmd_InsertChartColumnStacked2D = 820,
        MenuCmd_InsertChartColumnStacked2DDescription = 821,
        MenuCmd_InsertChartColumnPercentStacked2D = 822,
        MenuCmd_InsertChartColumnPercentStacked2DDescription = 823,
        MenuCmd_InsertChartColumnClustered3D = 824,
        MenuCmd_InsertChartColumnClustered3DDescription = 825,
        MenuCmd_InsertChartColumnStacked3D = 826,
        MenuCmd_InsertChartColumnStacked3DDescription = 827,
        MenuCmd_InsertChartColumnPercentStacked3D = 828,
        MenuCmd_InsertChartColumnPercentStacked3DDescription = 829,
        MenuCmd_InsertChartCylinderClustered = 830,
        MenuCmd_InsertChartCylinderClusteredDescription = 831,
        MenuCmd_InsertChartCylinderStacked = 832,
        MenuCmd_InsertChartCylinderStackedDescription = 833,
        MenuCmd_InsertChartCylinderPercentStacked = 834,
        MenuCmd_InsertChartCylinderPercentStackedDescription = 835,
        MenuCmd_InsertChartConeClustered = 836,
        MenuCmd_InsertChartConeClusteredDescription = 837,
        MenuCmd_InsertChartConeStacked = 838,
        MenuCmd_InsertChartConeStackedDescription = 839,
        MenuCmd_InsertChartConePercentStacked = 840,
        MenuCmd_InsertChartConePercentStackedDescription = 841,
        MenuCmd_InsertChartPyramidClustered = 842,
        MenuCmd_InsertChartPyramidClusteredDescription = 843,
        MenuCmd_InsertChartPyramidStacked = 844,
        MenuCmd_InsertChartPyramidStackedDescription = 845,
        MenuCmd_InsertChartPyramidPercentStacked = 846,
        MenuCmd_InsertChartPyramidPercentStackedDescription = 847,
        MenuCmd_InsertChartBarClustered2D = 848,
        MenuCmd_InsertChartBarClustered2DDescription = 849,
        MenuCmd_InsertChartBarStacked2D = 850,
        MenuCmd_InsertChartBarStacked2DDescription = 851,
        MenuCmd_InsertChartBarPercentStacked2D = 852,
        MenuCmd_InsertChartBarPercentStacked2DDescription = 853,
        MenuCmd_InsertChartBarClustered3D = 854,
        MenuCmd_InsertChartBarClustered3DDescription = 855,
        MenuCmd_InsertChartBarStacked3D = 856,
        MenuCmd_InsertChartBarStacked3DDescription = 857,
        MenuCmd_InsertChartBarPercentStacked3D = 858,
        MenuCmd_InsertChartBarPercentStacked3DDescription = 859,
        MenuCmd_InsertChartHorizontalCylinderClustered = 860,
        MenuCmd_InsertChartHorizontalCylinderClusteredDescription = 861,
        MenuCmd_InsertChartHorizontalCylinderStacked = 862,
        MenuCmd_InsertChartHorizontalCylinderStackedDescription = 863,
        MenuCmd_InsertChartHorizontalCylinderPercentStacked = 864,
        MenuCmd_InsertChartHorizontalCylinderPercentStackedDescription = 865,
        MenuCmd_InsertChartHorizontalConeClustered = 866,
        MenuCmd_InsertChartHorizontalConeClusteredDescription = 867,
        MenuCmd_InsertChartHorizontalConeStacked = 868,
        MenuCmd_InsertChartHorizontalConeStackedDescription = 869,
        MenuCmd_InsertChartHorizontalConePercentStacked = 870,
        MenuCmd_InsertChartHorizontalConePercentStackedDescription = 871,
        MenuCmd_InsertChartHorizontalPyramidClustered = 872,
        MenuCmd_InsertChartHorizontalPyramidClusteredDescription = 873,
        MenuCmd_InsertChartHorizontalPyramidStacked = 874,
        MenuCmd_InsertChartHorizontalPyramidStackedDescription = 875,
        MenuCmd_InsertChartHorizontalPyramidPercentStacked = 876,
        MenuCmd_InsertChartHorizontalPyramidPercentStackedDescription = 877,
        MenuCmd_InsertChartColumn3D = 878,
        MenuCmd_InsertChartColumn3DDescription = 879,
        MenuCmd_InsertChartCylinder = 880,
        MenuCmd_InsertChartCylinderDescription = 881,
        MenuCmd_InsertChartCone = 882,
        MenuCmd_InsertChartConeDescription = 883,
        MenuCmd_InsertChartPyramid = 884,
        MenuCmd_InsertChartPyramidDescription = 885,
        MenuCmd_InsertChartPie2D = 886,
        MenuCmd_InsertChartPie2DDescription = 887,
        MenuCmd_InsertChartPieExploded2D = 888,
        MenuCmd_InsertChartPieExploded2DDescription = 889,
        MenuCmd_InsertChartPie3D = 890,
        MenuCmd_InsertChartPie3DDescription = 891,
        MenuCmd_InsertChartPieExploded3D = 892,
        MenuCmd_InsertChartPieExploded3DDescription = 893,
        MenuCmd_InsertChartDoughnut2D = 894,
        MenuCmd_InsertChartDoughnut2DDescription = 895,
        MenuCmd_InsertChartDoughnutExploded2D = 896,
        MenuCmd_InsertChartDoughnutExploded2DDescription = 897,
        MenuCmd_InsertChartLine = 898,
        MenuCmd_InsertChartLineDescription = 899,
        MenuCmd_InsertChartStackedLine = 900,
        MenuCmd_InsertChartStackedLineDescription = 901,
        MenuCmd_InsertChartPercentStackedLine = 902,
        MenuCmd_InsertChartPercentStackedLineDescription = 903,
        MenuCmd_InsertChartLineWithMarkers = 904,
        MenuCmd_InsertChartLineWithMarkersDescription = 905,
        MenuCmd_InsertChartStackedLineWithMarkers = 906,
        MenuCmd_InsertChartStackedLineWithMarkersDescription = 907,
        MenuCmd_InsertChartPercentStackedLineWithMarkers = 908,
        MenuCmd_InsertChartPercentStackedLineWithMarkersDescription = 909,
        MenuCmd_InsertChartLine3D = 910,
        MenuCmd_InsertChartLine3DDescription = 911,


        #region Ribbon & Context Menu Chart/Design/Type/Column/Area
        /// <summary>
        /// The Area region 912–929 and the Scatter region 930–941 continue the same unbroken
        /// sequence from the line charts ending at 911.
        /// </summary>
        MenuCmd_InsertChartAreaCommandGroup = 912,
        MenuCmd_InsertChartAreaCommandGroupDescription = 913,

        MenuCmd_InsertChartArea2DCommandGroup = 914,
        MenuCmd_InsertChartArea2DCommandGroupDescription = 915,
        MenuCmd_InsertChartArea3DCommandGroup = 916,
        MenuCmd_InsertChartArea3DCommandGroupDescription = 917,

		MenuCmd_InsertChartArea = 918,
        MenuCmd_InsertChartAreaDescription = 919,
        MenuCmd_InsertChartStackedArea = 920,
        MenuCmd_InsertChartStackedAreaDescription = 921,
        MenuCmd_InsertChartPercentStackedArea = 922,
        MenuCmd_InsertChartPercentStackedAreaDescription = 923,
        MenuCmd_InsertChartArea3D = 924,
        MenuCmd_InsertChartArea3DDescription = 925,
        MenuCmd_InsertChartStackedArea3D = 926,
        MenuCmd_InsertChartStackedArea3DDescription = 927,
        MenuCmd_InsertChartPercentStackedArea3D = 928,
        MenuCmd_InsertChartPercentStackedArea3DDescription = 929,
        #endregion

        #region Ribbon & Context Menu Chart/Design/Type/Column/Scatter
        MenuCmd_InsertChartScatterCommandGroup = 930,
        MenuCmd_InsertChartScatterCommandGroupDescription = 931,

        MenuCmd_InsertChartScatterMarkers = 932,
        MenuCmd_InsertChartScatterMarkersDescription = 933,
        MenuCmd_InsertChartScatterLines = 934,
        MenuCmd_InsertChartScatterLinesDescription = 935,
        MenuCmd_InsertChartScatterSmoothLines = 936,
        MenuCmd_InsertChartScatterSmoothLinesDescription = 937,
        MenuCmd_InsertChartScatterLinesAndMarkers = 938,
        MenuCmd_InsertChartScatterLinesAndMarkersDescription = 939,
        MenuCmd_InsertChartScatterSmoothLinesAndMarkers = 940,
        MenuCmd_InsertChartScatterSmoothLinesAndMarkersDescription = 941,
        #endregion

        /// <summary>
        /// The bubble, stock and radar commands take 942–959. The next member in declaration order
        /// carries 1118, not 960; 960 goes to the first Layout entry further down.
        /// </summary>
        MenuCmd_InsertChartBubble = 942,
        MenuCmd_InsertChartBubbleDescription = 943,
        MenuCmd_InsertChartBubble3D = 944,
        MenuCmd_InsertChartBubble3DDescription = 945,
        MenuCmd_InsertChartStockHighLowClose = 946,
        MenuCmd_InsertChartStockHighLowCloseDescription = 947,
        MenuCmd_InsertChartStockOpenHighLowClose = 948,
        MenuCmd_InsertChartStockOpenHighLowCloseDescription = 949,
        MenuCmd_InsertChartRadar = 950,
        MenuCmd_InsertChartRadarDescription = 951,
        MenuCmd_InsertChartRadarWithMarkers = 952,
        MenuCmd_InsertChartRadarWithMarkersDescription = 953,
        MenuCmd_InsertChartRadarFilled = 954,
        MenuCmd_InsertChartRadarFilledDescription = 955,
        MenuCmd_InsertChartStockVolumeHighLowClose = 956,
        MenuCmd_InsertChartStockVolumeHighLowCloseDescription = 957,
        MenuCmd_InsertChartStockVolumeOpenHighLowClose = 958,
        MenuCmd_InsertChartStockVolumeOpenHighLowCloseDescription = 959,
        #endregion        
        #endregion

        #region Ribbon & Context Menu Chart/Design/Data
        /// <summary>
        /// This switch-row/column pair is declared after 959 but numbered 1118/1119, while the axes
        /// group declared after it takes 960. Sorted by value, the pair sits between the error-bars
        /// entries (up to 1117) and MenuCmd_ChangeChartType (1120), so value order and declaration
        /// order diverge across the chart section.
        /// </summary>
        MenuCmd_ChartSwitchRowColumnCommand = 1118,
        MenuCmd_ChartSwitchRowColumnCommandDescription = 1119,
        #endregion

        /// <summary>
        /// This pair, 1120 and 1121, is declared in the Design page region after the Data region.
        /// Its context-menu member, MenuCmd_ChangeChartTypeContextMenuItem, is 1122 and is declared
        /// much later, under Context Menu Sheet.
        /// </summary>
        MenuCmd_ChangeChartType = 1120,
        MenuCmd_ChangeChartTypeDescription = 1121,
        #endregion

        #region Ribbon & Context Menu Chart/Layout Page
        #region Ribbon & Context Menu Chart/Layout/Labels
        #region Ribbon & Context Menu Chart/Layout/Labels/Axes
        /// <summary>
        /// Layout page numbering resumes at 960 and runs without a gap to 1001: the group pairs at
        /// 960–965, then nine horizontal-axis pairs (966–983) and nine vertical-axis pairs
        /// (984–1001). The chart regions nest several levels deep, so every #region added among
        /// them needs its matching #endregion or the file fails to compile.
        /// </summary>
        MenuCmd_ChartAxesCommandGroup = 960,
        MenuCmd_ChartAxesCommandGroupDescription = 961,

        MenuCmd_ChartPrimaryHorizontalAxisCommandGroup = 962,
        MenuCmd_ChartPrimaryHorizontalAxisCommandGroupDescription = 963,

        MenuCmd_ChartPrimaryVerticalAxisCommandGroup = 964,
        MenuCmd_ChartPrimaryVerticalAxisCommandGroupDescription = 965,

        MenuCmd_ChartHidePrimaryHorizontalAxisCommand = 966,
        MenuCmd_ChartHidePrimaryHorizontalAxisCommandDescription = 967,
        MenuCmd_ChartPrimaryHorizontalAxisLeftToRightCommand = 968,
        MenuCmd_ChartPrimaryHorizontalAxisLeftToRightCommandDescription = 969,
        MenuCmd_ChartPrimaryHorizontalAxisRightToLeftCommand = 970,
        MenuCmd_ChartPrimaryHorizontalAxisRightToLeftCommandDescription = 971,
        MenuCmd_ChartPrimaryHorizontalAxisHideLabelsCommand = 972,
        MenuCmd_ChartPrimaryHorizontalAxisHideLabelsCommandDescription = 973,
        MenuCmd_ChartPrimaryHorizontalAxisDefaultCommand = 974,
        MenuCmd_ChartPrimaryHorizontalAxisDefaultCommandDescription = 975,
        MenuCmd_ChartPrimaryHorizontalAxisScaleLogarithmCommand = 976,
        MenuCmd_ChartPrimaryHorizontalAxisScaleLogarithmCommandDescription = 977,
        MenuCmd_ChartPrimaryHorizontalAxisScaleThousandsCommand = 978,
        MenuCmd_ChartPrimaryHorizontalAxisScaleThousandsCommandDescription = 979,
        MenuCmd_ChartPrimaryHorizontalAxisScaleMillionsCommand = 980,
        MenuCmd_ChartPrimaryHorizontalAxisScaleMillionsCommandDescription = 981,
        MenuCmd_ChartPrimaryHorizontalAxisScaleBillionsCommand = 982,
        MenuCmd_ChartPrimaryHorizontalAxisScaleBillionsCommandDescription = 983,

        MenuCmd_ChartHidePrimaryVerticalAxisCommand = 984,
        MenuCmd_ChartHidePrimaryVerticalAxisCommandDescription = 985,
        MenuCmd_ChartPrimaryVerticalAxisLeftToRightCommand = 986,
        MenuCmd_ChartPrimaryVerticalAxisLeftToRightCommandDescription = 987,
        MenuCmd_ChartPrimaryVerticalAxisRightToLeftCommand = 988,
        MenuCmd_ChartPrimaryVerticalAxisRightToLeftCommandDescription = 989,
        MenuCmd_ChartPrimaryVerticalAxisHideLabelsCommand = 990,
        MenuCmd_ChartPrimaryVerticalAxisHideLabelsCommandDescription = 991,
        MenuCmd_ChartPrimaryVerticalAxisDefaultCommand = 992,
        MenuCmd_ChartPrimaryVerticalAxisDefaultCommandDescription = 993,
        MenuCmd_ChartPrimaryVerticalAxisScaleLogarithmCommand = 994,
        MenuCmd_ChartPrimaryVerticalAxisScaleLogarithmCommandDescription = 995,
        MenuCmd_ChartPrimaryVerticalAxisScaleThousandsCommand = 996,
        MenuCmd_ChartPrimaryVerticalAxisScaleThousandsCommandDescription = 997,
        MenuCmd_ChartPrimaryVerticalAxisScaleMillionsCommand = 998,
        MenuCmd_ChartPrimaryVerticalAxisScaleMillionsCommandDescription = 999,
        MenuCmd_ChartPrimaryVerticalAxisScaleBillionsCommand = 1000,
        MenuCmd_ChartPrimaryVerticalAxisScaleBillionsCommandDescription = 1001,
        #endregion
        #region Ribbon & Context Menu Chart/Layout/Labels/Axes/Gridlines
        /// <summary>
        /// Gridline values are split across declaration order. The horizontal group pair is
        /// 1004/1005 and its commands are 1008–1015. The vertical group pair, declared after those
        /// commands, is 1006/1007, and its commands are 1016–1023. Sorted by value, the two group
        /// pairs are adjacent (1004–1007) and precede both command runs.
        /// </summary>
        MenuCmd_ChartGridlinesCommandGroup = 1002,
        MenuCmd_ChartGridlinesCommandGroupDescription = 1003,

        MenuCmd_ChartPrimaryHorizontalGridlinesCommandGroup = 1004,
        MenuCmd_ChartPrimaryHorizontalGridlinesCommandGroupDescription = 1005,
        /// <summary>
        /// The value jumps from 1005 to 1008 here; 1006 and 1007 are taken by the vertical
        /// gridlines group pair declared further down.
        /// </summary>
        MenuCmd_ChartPrimaryHorizontalGridlinesNoneCommand = 1008,
        MenuCmd_ChartPrimaryHorizontalGridlinesNoneCommandDescription = 1009,
        MenuCmd_ChartPrimaryHorizontalGridlinesMajorCommand = 1010,
        MenuCmd_ChartPrimaryHorizontalGridlinesMajorCommandDescription = 1011,
        MenuCmd_ChartPrimaryHorizontalGridlinesMinorCommand = 1012,
        MenuCmd_ChartPrimaryHorizontalGridlinesMinorCommandDescription = 1013,
        MenuCmd_ChartPrimaryHorizontalGridlinesMajorAndMinorCommand = 1014,
        MenuCmd_ChartPrimaryHorizontalGridlinesMajorAndMinorCommandDescription = 1015,

        /// <summary>
        /// This member is declared after 1015 but valued 1006, filling the slot left open before
        /// 1008.
        /// </summary>
        MenuCmd_ChartPrimaryVerticalGridlinesCommandGroup = 1006,
        MenuCmd_ChartPrimaryVerticalGridlinesCommandGroupDescription = 1007,
        MenuCmd_ChartPrimaryVerticalGridlinesNoneCommand = 1016,
        MenuCmd_ChartPrimaryVerticalGridlinesNoneCommandDescription = 1017,
        MenuCmd_ChartPrimaryVerticalGridlinesMajorCommand = 1018,
        MenuCmd_ChartPrimaryVerticalGridlinesMajorCommandDescription = 1019,
        MenuCmd_ChartPrimaryVerticalGridlinesMinorCommand = 1020,
        MenuCmd_ChartPrimaryVerticalGridlinesMinorCommandDescription = 1021,
        MenuCmd_ChartPrimaryVerticalGridlinesMajorAndMinorCommand = 1022,
        MenuCmd_ChartPrimaryVerticalGridlinesMajorAndMinorCommandDescription = 1023,
        #endregion
        #region Ribbon & Context Menu Chart/Layout/Labels/Axes/AxesTitles
        /// <summary>
        /// The axis titles take 1024–1041: the overall group pair, a group pair per axis, then two
        /// horizontal and four vertical title command pairs.
        /// </summary>
        MenuCmd_ChartAxisTitlesCommandGroup = 1024,
        MenuCmd_ChartAxisTitlesCommandGroupDescription = 1025,

        MenuCmd_ChartPrimaryHorizontalAxisTitleCommandGroup = 1026,
        MenuCmd_ChartPrimaryHorizontalAxisTitleCommandGroupDescription = 1027,
        MenuCmd_ChartPrimaryVerticalAxisTitleCommandGroup = 1028,
        MenuCmd_ChartPrimaryVerticalAxisTitleCommandGroupDescription = 1029,

        MenuCmd_ChartPrimaryHorizontalAxisTitleNoneCommand = 1030,
        MenuCmd_ChartPrimaryHorizontalAxisTitleNoneCommandDescription = 1031,
        MenuCmd_ChartPrimaryHorizontalAxisTitleBelowCommand = 1032,
        MenuCmd_ChartPrimaryHorizontalAxisTitleBelowCommandDescription = 1033,

        MenuCmd_ChartPrimaryVerticalAxisTitleNoneCommand = 1034,
        MenuCmd_ChartPrimaryVerticalAxisTitleNoneCommandDescription = 1035,
        MenuCmd_ChartPrimaryVerticalAxisTitleRotatedCommand = 1036,
        MenuCmd_ChartPrimaryVerticalAxisTitleRotatedCommandDescription = 1037,
        MenuCmd_ChartPrimaryVerticalAxisTitleVerticalCommand = 1038,
        MenuCmd_ChartPrimaryVerticalAxisTitleVerticalCommandDescription = 1039,
        MenuCmd_ChartPrimaryVerticalAxisTitleHorizontalCommand = 1040,
        MenuCmd_ChartPrimaryVerticalAxisTitleHorizontalCommandDescription = 1041,
        #endregion
        #region Ribbon & Context Menu Chart/Layout/Labels/Chart Title
        /// <summary>
        /// The chart title pairs take 1042–1049: the group pair and three placement pairs.
        /// </summary>
        MenuCmd_ChartTitleCommandGroup = 1042,
        MenuCmd_ChartTitleCommandGroupDescription = 1043,

        MenuCmd_ChartTitleNoneCommand = 1044,
        MenuCmd_ChartTitleNoneCommandDescription = 1045,
        MenuCmd_ChartTitleCenteredOverlayCommand = 1046,
        MenuCmd_ChartTitleCenteredOverlayCommandDescription = 1047,
        MenuCmd_ChartTitleAboveCommand = 1048,
        MenuCmd_ChartTitleAboveCommandDescription = 1049,
        #endregion
        #region Ribbon & Context Menu Chart/Layout/Labels/Legend
        /// <summary>
        /// The legend entries take 1050–1065: the group pair, the none pair, four position pairs
        /// and two overlay position pairs.
        /// </summary>
        MenuCmd_ChartLegendCommandGroup = 1050,
        MenuCmd_ChartLegendCommandGroupDescription = 1051,

        MenuCmd_ChartLegendNoneCommand = 1052,
        MenuCmd_ChartLegendNoneCommandDescription = 1053,

        MenuCmd_ChartLegendAtRightCommand = 1054,
        MenuCmd_ChartLegendAtRightCommandDescription = 1055,
        MenuCmd_ChartLegendAtTopCommand = 1056,
        MenuCmd_ChartLegendAtTopCommandDescription = 1057,
        MenuCmd_ChartLegendAtLeftCommand = 1058,
        MenuCmd_ChartLegendAtLeftCommandDescription = 1059,
        MenuCmd_ChartLegendAtBottomCommand = 1060,
        MenuCmd_ChartLegendAtBottomCommandDescription = 1061,

        MenuCmd_ChartLegendOverlayAtRightCommand = 1062,
        MenuCmd_ChartLegendOverlayAtRightCommandDescription = 1063,
        MenuCmd_ChartLegendOverlayAtLeftCommand = 1064,
        MenuCmd_ChartLegendOverlayAtLeftCommandDescription = 1065,
        #endregion
        #region Ribbon & Context Menu Chart/Layout/Labels/DataLabels
        /// <summary>
        /// The data label entries take 1066–1089: the group pair and eleven label-position pairs.
        /// </summary>
        MenuCmd_ChartDataLabelsCommandGroup = 1066,
        MenuCmd_ChartDataLabelsCommandGroupDescription = 1067,

        MenuCmd_ChartDataLabelsNoneCommand = 1068,
        MenuCmd_ChartDataLabelsNoneCommandDescription = 1069,
        MenuCmd_ChartDataLabelsDefaultCommand = 1070,
        MenuCmd_ChartDataLabelsDefaultCommandDescription = 1071,
        MenuCmd_ChartDataLabelsCenterCommand = 1072,
        MenuCmd_ChartDataLabelsCenterCommandDescription = 1073,
        MenuCmd_ChartDataLabelsInsideEndCommand = 1074,
        MenuCmd_ChartDataLabelsInsideEndCommandDescription = 1075,
        MenuCmd_ChartDataLabelsInsideBaseCommand = 1076,
        MenuCmd_ChartDataLabelsInsideBaseCommandDescription = 1077,
        MenuCmd_ChartDataLabelsOutsideEndCommand = 1078,
        MenuCmd_ChartDataLabelsOutsideEndCommandDescription = 1079,
        MenuCmd_ChartDataLabelsBestFitCommand = 1080,
        MenuCmd_ChartDataLabelsBestFitCommandDescription = 1081,

        MenuCmd_ChartDataLabelsLeftCommand = 1082,
        MenuCmd_ChartDataLabelsLeftCommandDescription = 1083,
        MenuCmd_ChartDataLabelsRightCommand = 1084,
        MenuCmd_ChartDataLabelsRightCommandDescription = 1085,
        MenuCmd_ChartDataLabelsAboveCommand = 1086,
        MenuCmd_ChartDataLabelsAboveCommandDescription = 1087,
        MenuCmd_ChartDataLabelsBelowCommand = 1088,
        MenuCmd_ChartDataLabelsBelowCommandDescription = 1089,
        #endregion
        #endregion

        #region Ribbon & Context Menu Chart/Layout/Analysis
        #region Ribbon & Context Menu Chart/Layout/Analysis/Lines
        MenuCmd_ChartLinesCommandGroup = 1090,
        MenuCmd_ChartLinesCommandGroupDescription = 1091,

        MenuCmd_ChartLinesNoneCommand = 1092,
        MenuCmd_ChartLinesNoneCommandDescription = 1093,
        MenuCmd_ChartShowDropLinesCommand = 1094,
        MenuCmd_ChartShowDropLinesCommandDescription = 1095,
        MenuCmd_ChartShowHighLowLinesCommand = 1096,
        MenuCmd_ChartShowHighLowLinesCommandDescription = 1097,
        MenuCmd_ChartShowDropLinesAndHighLowLinesCommand = 1098,
        MenuCmd_ChartShowDropLinesAndHighLowLinesCommandDescription = 1099,
        MenuCmd_ChartShowSeriesLinesCommand = 1100,
        MenuCmd_ChartShowSeriesLinesCommandDescription = 1101,
        #endregion

        #region Ribbon & Context Menu Chart/Layout/Analysis/UpDownBars
        MenuCmd_ChartUpDownBarsCommandGroup = 1102,
        MenuCmd_ChartUpDownBarsCommandGroupDescription = 1103,

        MenuCmd_ChartHideUpDownBarsCommand = 1104,
        MenuCmd_ChartHideUpDownBarsCommandDescription = 1105,
        MenuCmd_ChartShowUpDownBarsCommand = 1106,
        MenuCmd_ChartShowUpDownBarsCommandDescription = 1107,
        #endregion

        #region Ribbon & Context Menu Chart/Layout/Analysis/ErrorBars
        MenuCmd_ChartErrorBarsCommandGroup = 1108,
        MenuCmd_ChartErrorBarsCommandGroupDescription = 1109,

        MenuCmd_ChartErrorBarsNoneCommand = 1110,
        MenuCmd_ChartErrorBarsNoneCommandDescription = 1111,
        MenuCmd_ChartErrorBarsPercentageCommand = 1112,
        MenuCmd_ChartErrorBarsPercentageCommandDescription = 1113,
        MenuCmd_ChartErrorBarsStandardErrorCommand = 1114,
        MenuCmd_ChartErrorBarsStandardErrorCommandDescription = 1115,
        MenuCmd_ChartErrorBarsStandardDeviationCommand = 1116,
        MenuCmd_ChartErrorBarsStandardDeviationCommandDescription = 1117,
        #endregion

        /// <summary>
        /// The select-data pair is 1123 and 1124. The value 1122, between this pair and the switch
        /// and change-type values (1118–1121), belongs to the change-chart-type context-menu member
        /// declared in the next region.
        /// </summary>
        MenuCmd_ChartSelectData = 1123,
        MenuCmd_ChartSelectDataDescription = 1124,
        #endregion
        #endregion

        #region Context Menu Sheet
        /// <summary>
        /// This context-menu member, 1125, has no Description member beside it. The next line, at
        /// 1126, starts the change-title pair, so the pairs that follow are 1126/1127, 1128/1129
        /// and 1130/1131.
        /// </summary>
        MenuCmd_ChartSelectDataContextMenuItem = 1125,
        MenuCmd_ChartChangeTitleContextMenuItem = 1126,
        MenuCmd_ChartChangeTitleContextMenuItemDescription = 1127,
        MenuCmd_ChartChangeHorizontalAxisTitleContextMenuItem = 1128,
        MenuCmd_ChartChangeHorizontalAxisTitleContextMenuItemDescription = 1129,
        MenuCmd_ChartChangeVerticalAxisTitleContextMenuItem = 1130,
        MenuCmd_ChartChangeVerticalAxisTitleContextMenuItemDescription = 1131,

        /// <summary>
        /// 1122 is declared here, after 1131. Sorted by value, it lands between
        /// MenuCmd_ChangeChartTypeDescription (1121) and MenuCmd_ChartSelectData (1123).
        /// </summary>
        MenuCmd_ChangeChartTypeContextMenuItem = 1122,
        /// <summary>
        /// These two description members, 1132 and 1133, have no command member with the matching
        /// base name anywhere in the enum.
        /// </summary>
        MenuCmd_MoveToNextSheetDescription = 1132,
        MenuCmd_MoveToPreviousSheetDescription = 1133,
        #endregion
        #endregion
        #endregion

        #region Error Messages caused User Interface
        /// <summary>
        /// These two Msg_ members, 1134 and 1135, sit far from the 0–154 Msg_ block, again showing
        /// that a prefix implies no value range.
        /// </summary>
        Msg_ErrorIncorrectErrorBarsCollectionCount = 1134,
        Msg_ErrorErrorBarsWithBarDirectionAlreadyExists = 1135,
        #endregion

        #region ConditionalFormattingStyleNames
        /// <summary>
        /// StyleName_Normal, 1136, is the only member with this prefix.
        /// </summary>
        StyleName_Normal = 1136,
        #endregion

        #region Paste Special
        /// <summary>
        /// Nine paste-special captions take 1137–1145.
        /// </summary>
        Caption_PasteSpecial_All = 1137,
        Caption_PasteSpecial_Formulas = 1138,
        Caption_PasteSpecial_Values = 1139,
        Caption_PasteSpecial_Formats = 1140,
        Caption_PasteSpecial_Comments = 1141,
        Caption_PasteSpecial_AllExceptBorders = 1142,
        Caption_PasteSpecial_ColumnWidths = 1143,
        Caption_PasteSpecial_FormulasAndNumberFormats = 1144,
        Caption_PasteSpecial_ValuesAndNumberFormats = 1145,
        #endregion

		#region MoveOrCopySheetForm
		/// <summary>
		/// The three MoveOrCopySheetForm_ members take 1146–1148.
		/// </summary>
		MoveOrCopySheetForm_Move = 1146,
		MoveOrCopySheetForm_Copy = 1147,
		MoveOrCopySheetForm_MoveToEnd = 1148,
		#endregion

        #region FontStyles
        /// <summary>
        /// Four FontStyle_ members take 1149–1152.
        /// </summary>
        FontStyle_Regular = 1149,
        FontStyle_Italic = 1150,
        FontStyle_Bold = 1151,
        FontStyle_BoldItalic = 1152,
        #endregion

        #region NumberFormatWinFormControl
        /// <summary>
        /// The two number-format captions are 1153 and 1154. The name-box member at 1155 and the
        /// rotation message at 1156 follow, each alone in its own region.
        /// </summary>
        Caption_FormatNumberCustom = 1153,
        Caption_FormatNumberDate= 1154,
        #endregion

        #region Errors in Name Box
        NameBox_SelectionModeFormat = 1155,
        #endregion

        #region Errors in Text Rotation Angle Value
        Msg_ErrorIncorectRotationAngleValue = 1156,
        #endregion

		#region Ods
		/// <summary>
		/// Five Ods messages take 1157–1161. A standalone message at 1162 follows, belonging to no
		/// region within the enum body.
		/// </summary>
		Msg_OdsCaseSensitiveIgnored = 1157,
		Msg_OdsCalendarIgnored = 1158,
		Msg_OdsUnknownDateFormat = 1159,
		Msg_OdsTooLowDateValue = 1160,
		Msg_OdsTimeFormatIgnored = 1161,
		#endregion

		Msg_ErrorCommandCannotPerformedWithMultipleSelections = 1162,

		#region BuiltInFunctions
		/// <summary>
		/// The built-in function messages take 1163–1167.
		/// </summary>
		Msg_BuiltInFunctionNotFound = 1163,
		Msg_BuiltInReplaceInvalidVolatile = 1164,
		Msg_BuiltInReplaceInvalidReturnType = 1165,
		Msg_BuiltInReplaceInvalidParametersCount = 1166,
		Msg_BuiltInReplaceInvalidParameter = 1167,
		#endregion 

        #region Commands
        /// <summary>
        /// The table-tools toggles take 1168–1179 as six pairs, with commands on even values here,
        /// unlike the odd-valued commands of the Home/Font block.
        /// </summary>
        MenuCmd_TableToolsToggleHeaderRowCommand = 1168,
        MenuCmd_TableToolsToggleHeaderRowCommandDescription = 1169,
        MenuCmd_TableToolsToggleTotalRowCommand = 1170,
        MenuCmd_TableToolsToggleTotalRowCommandDescription = 1171,
        MenuCmd_TableToolsToggleBandedColumnsCommand = 1172,
        MenuCmd_TableToolsToggleBandedColumnsCommandDescription = 1173,
        MenuCmd_TableToolsToggleBandedRowsCommand = 1174,
        MenuCmd_TableToolsToggleBandedRowsCommandDescription = 1175,
        MenuCmd_TableToolsToggleFirstColumnCommand = 1176,
        MenuCmd_TableToolsToggleFirstColumnCommandDescription = 1177,
        MenuCmd_TableToolsToggleLastColumnCommand = 1178,
        MenuCmd_TableToolsToggleLastColumnCommandDescription = 1179,
        #endregion

        #region Table
        /// <summary>
        /// The Table region mixes prefixes: two MenuCmd_ pairs at 1180–1183, then five Msg_ members
        /// at 1184–1188. The standalone message after the region takes 1189.
        /// </summary>
        MenuCmd_TableToolsRenameTableCommand = 1180,
        MenuCmd_TableToolsRenameTableCommandDescription = 1181,
        MenuCmd_TableToolsConvertToRange = 1182,
        MenuCmd_TableToolsConvertToRangeDescription = 1183,
        Msg_ErrorDataTableExporterOverflow = 1184,
        Msg_ErrorDataTableExporterConversionError = 1185,
        Msg_ErrorNoColumnInDataTable = 1186,
        Msg_ErrorNoColumnsInDataTable = 1187,
        Msg_ErrorRangeColumnCountIsNotTheSameAsColumnCountInDataTable = 1188,
        #endregion
        Msg_ErrorConditionalFormattingRank = 1189,

        #region MailMerge
        /// <summary>
        /// The mail merge entries fill 1190–1229. For most of the run the command comes first. From
        /// 1220 to 1227, however, each Description member is declared before its command and takes
        /// the lower value. The preview pair at 1228/1229 returns to command-first order.
        /// </summary>
        MenuCmd_MailMergeDocumentsModeCommand = 1190,
        MenuCmd_MailMergeDocumentsModeCommandDescription = 1191,
        MenuCmd_MailMergeOneDocumentModeCommand = 1192,
        MenuCmd_MailMergeOneDocumentModeCommandDescription = 1193,
        MenuCmd_MailMergeOneSheetModeCommand = 1194,
        MenuCmd_MailMergeOneSheetModeCommandDescription = 1195,
        MenuCmd_MailMergeHorizontalModeCommand = 1196,
        MenuCmd_MailMergeHorizontalModeCommandDescription = 1197,
        MenuCmd_MailMergeVerticalModeCommand = 1198,
        MenuCmd_MailMergeVerticalModeCommandDescription = 1199,
        MenuCmd_MailMergeOrientationCommandGroup = 1200,
        MenuCmd_MailMergeOrientationCommandGroupDescription = 1201,
        MenuCmd_MailMergeResetRangeCommand = 1202,
        MenuCmd_MailMergeResetRangeCommandDescription = 1203,
        MenuCmd_MailMergeSetDetailRangeCommand = 1204,
        MenuCmd_MailMergeSetDetailRangeCommandDescription = 1205,
        MenuCmd_MailMergeSetGroupCommand = 1206,
        MenuCmd_MailMergeSetGroupCommandDescription = 1207,
        MenuCmd_MailMergeSetGroupHeaderCommand = 1208,
        MenuCmd_MailMergeSetGroupHeaderCommandDescription = 1209,
        MenuCmd_MailMergeSetGroupFooterCommand = 1210,
        MenuCmd_MailMergeSetGroupFooterCommandDescription = 1211,
        MenuCmd_MailMergeSetFilterCommand = 1212,
        MenuCmd_MailMergeSetFilterCommandDescription = 1213,
        MenuCmd_MailMergeResetFilterCommand = 1214,
        MenuCmd_MailMergeResetFilterCommandDescription = 1215,
        MenuCmd_MailMergeSetFooterRangeCommand = 1216,
        MenuCmd_MailMergeSetFooterRangeCommandDescription = 1217,
        MenuCmd_MailMergeSetHeaderRangeCommand = 1218,
        MenuCmd_MailMergeSetHeaderRangeCommandDescription = 1219,
        /// <summary>
        /// The description comes first here: 1220 for this description, 1221 for the command group
        /// on the next line.
        /// </summary>
        MenuCmd_EditingMailMergeMasterDetailCommandGroupDescription = 1220,
        MenuCmd_EditingMailMergeMasterDetailCommandGroup = 1221,
        MenuCmd_MailMergeSetDetailLevelCommandDescription = 1222,
        MenuCmd_MailMergeSetDetailLevelCommand = 1223,
        MenuCmd_MailMergeSetDetailDataMemberCommandDescription = 1224,
        MenuCmd_MailMergeSetDetailDataMemberCommand = 1225,
        MenuCmd_MailMergeShowRangesCommandDescription = 1226,
        MenuCmd_MailMergeShowRangesCommand = 1227,
        MenuCmd_MailMergePreviewCommand = 1228,
        MenuCmd_MailMergePreviewCommandDescription = 1229,
        #endregion

        #region Review
        /// <summary>
        /// The review pairs take 1230–1239, five command-and-description pairs.
        /// </summary>
        MenuCmd_ReviewProtectSheet = 1230,
        MenuCmd_ReviewProtectSheetDescription = 1231,
        MenuCmd_ReviewUnprotectSheet = 1232,
        MenuCmd_ReviewUnprotectSheetDescription = 1233,
        MenuCmd_ReviewProtectWorkbook = 1234,
        MenuCmd_ReviewProtectWorkbookDescription = 1235,
        MenuCmd_ReviewUnprotectWorkbook = 1236,
        MenuCmd_ReviewUnprotectWorkbookDescription = 1237,
        MenuCmd_ReviewShowProtectedRangeManager = 1238,
        MenuCmd_ReviewShowProtectedRangeManagerDescription = 1239,
        #endregion

        #region Insert Table
        /// <summary>
        /// The insert-table pair is 1240/1241, and the format-as-table pair that follows is
        /// 1242/1243.
        /// </summary>
        MenuCmd_InsertTable = 1240,
        MenuCmd_InsertTableDescription = 1241,
        #endregion

        #region Format as table
        MenuCmd_FormatAsTable = 1242,
        MenuCmd_FormatAsTableDescription = 1243,
        #endregion
        
        #region Home 
        #region SortAndFilter
        /// <summary>
        /// The sort-and-filter group pair takes 1244/1245. The find-and-select entries follow at
        /// 1246–1261: the group pair and seven command pairs.
        /// </summary>
        MenuCmd_EditingSortAndFilterCommandGroup = 1244,
        MenuCmd_EditingSortAndFilterCommandGroupDescription = 1245,
        #endregion

        #region FindAndSelect
        MenuCmd_EditingFindAndSelectCommandGroup = 1246,
        MenuCmd_EditingFindAndSelectCommandGroupDescription = 1247,
        MenuCmd_EditingFind = 1248,
        MenuCmd_EditingFindDescription = 1249,
        MenuCmd_EditingReplace = 1250,
        MenuCmd_EditingReplaceDescription = 1251,
        MenuCmd_EditingSelectFormulas = 1252,
        MenuCmd_EditingSelectFormulasDescription = 1253,
        MenuCmd_EditingSelectComments = 1254,
        MenuCmd_EditingSelectCommentsDescription = 1255,
        MenuCmd_EditingSelectConditionalFormatting = 1256,
        MenuCmd_EditingSelectConditionalFormattingDescription = 1257,
        MenuCmd_EditingSelectConstants = 1258,
        MenuCmd_EditingSelectConstantsDescription = 1259,
        MenuCmd_EditingSelectDataValidation = 1260,
        MenuCmd_EditingSelectDataValidationDescription = 1261,
        #endregion
        #endregion

        #region Define name
        /// <summary>
        /// The define-name entries take 1262–1269: the group pair and three command pairs.
        /// </summary>
        MenuCmd_DefineNameCommandGroup = 1262,
        MenuCmd_DefineNameCommandGroupDescription = 1263,
        MenuCmd_DefineNameCommand = 1264,
        MenuCmd_DefineNameCommandDescription = 1265,
        MenuCmd_ShowNameManager = 1266,
        MenuCmd_ShowNameManagerDescription = 1267,
        MenuCmd_CreateDefinedNamesFromSelection = 1268,
        MenuCmd_CreateDefinedNamesFromSelectionDescription = 1269,
        #endregion

        #region Formulas
        #region Insert defined name
        /// <summary>
        /// The insert-defined-name entries take 1270–1273, and the calculation entries that follow
        /// take 1274–1283.
        /// </summary>
        MenuCmd_InsertDefinedName = 1270,
        MenuCmd_InsertDefinedNameDescription = 1271,
        MenuCmd_InsertDefinedNameCommandGroup = 1272,
        MenuCmd_InsertDefinedNameCommandGroupDescription = 1273,
        #endregion

        #region Calculation
        MenuCmd_CalculateNow = 1274,
        MenuCmd_CalculateNowDescription = 1275,
        MenuCmd_CalculateSheet = 1276,
        MenuCmd_CalculateSheetDescription = 1277,
        MenuCmd_CalculationOptionsCommandGroup = 1278,
        MenuCmd_CalculationOptionsCommandGroupDescription = 1279,
        MenuCmd_CalculationModeAutomatic = 1280,
        MenuCmd_CalculationModeAutomaticDescription = 1281,
        MenuCmd_CalculationModeManual = 1282,
        MenuCmd_CalculationModeManualDescription = 1283,
        #endregion
        #endregion

        #region Conditional formatting styles
        /// <summary>
        /// Six ConditionalFormattingStyle_ members take 1284–1289.
        /// </summary>
        ConditionalFormattingStyle_LightRedFillWithDarkRedText = 1284,
        ConditionalFormattingStyle_YellowFillWithDarkYellowText = 1285,
        ConditionalFormattingStyle_GreenFillWithDarkGreenText = 1286,
        ConditionalFormattingStyle_LightRedFill = 1287,
        ConditionalFormattingStyle_RedText = 1288,
        ConditionalFormattingStyle_RedBorder = 1289,
        #endregion

        #region Time periods
        /// <summary>
        /// Ten time-period captions take 1290–1299.
        /// </summary>
        Caption_TimePeriod_Yesterday = 1290,
        Caption_TimePeriod_Today = 1291,
        Caption_TimePeriod_Tomorrow = 1292,
        Caption_TimePeriod_Last7Days = 1293,
        Caption_TimePeriod_LastWeek = 1294,
        Caption_TimePeriod_ThisWeek = 1295,
        Caption_TimePeriod_NextWeek = 1296,
        Caption_TimePeriod_LastMonth = 1297,
        Caption_TimePeriod_ThisMonth = 1298,
        Caption_TimePeriod_NextMonth = 1299,
        #endregion

        #region Chart titles form
        /// <summary>
        /// The chart title form labels take 1300–1302.
        /// </summary>
        Caption_ChangeChartTitleFormLabel = 1300,
        Caption_ChangeChartHorizontalAxisTitleFormLabel = 1301,
        Caption_ChangeChartVerticalAxisTitleFormLabel = 1302,
        #endregion

        /// <summary>
        /// From 1303 through 1319 runs a series of standalone captions and messages that belong to
        /// no region within the enum body. Their values follow declaration order one per line.
        /// </summary>
        Msg_ErrorAddCondFmtToIncorrectSheet = 1303,

        Caption_CreateTable = 1304,
        Caption_GroupTableTools = 1305,
        Msg_ErrorResizeRangeToMergedCell = 1306,
        Msg_ShiftCellsInATableIsNotAllowed = 1307,
        Msg_ShiftCellInAutoFilterIsNotAllowed = 1308,
        Msg_ChangingRangeOfAutoFilterNotAllowed = 1309,
        Msg_IntersectedRangesCanNotBeChanged = 1310,
        Msg_DiffRangeTypesCanNotBeChanged = 1311,
        Msg_UnmergeMergedCellsClarification = 1312,
        Msg_TableOverlap = 1313,
        Msg_ErrorTableCannotBeCreatedInTheLastRow = 1314,
        Msg_ErrorInvalidObjectUsage = 1315,
        Msg_CondFmtExpressionCantBeAnArray = 1316,
        Msg_CondFmtExpressionCantContainErrorValues = 1317,
        Msg_CondFmtExpressionCantContainRelativeRefs = 1318,
        Msg_NoCellsWereFound = 1319,

        /// <summary>
        /// The FormatCellsForm_ members take 1320–1349: nine number and category descriptions
        /// (1320–1328), then alignment, text-direction and underline captions (1329–1349).
        /// </summary>
        FormatCellsForm_NumberDescription_General = 1320,
        FormatCellsForm_NumberDescription_Text = 1321,
        FormatCellsForm_CategoryDescription_Number = 1322,
        FormatCellsForm_CategoryDescription_Currency = 1323,
        FormatCellsForm_CategoryDescription_Accounting = 1324,
        FormatCellsForm_CategoryDescription_Date = 1325,
        FormatCellsForm_CategoryDescription_Time = 1326,
        FormatCellsForm_CategoryDescription_Percentage = 1327,
        FormatCellsForm_CategoryDescription_Custom = 1328,

        /// <summary>
        /// The alignment captions are eight horizontal (1329–1336) and five vertical (1337–1341).
        /// Text direction takes 1342–1344 and underline 1345–1349.
        /// </summary>
        FormatCellsForm_HorizontalAlignmentCaption_General = 1329,
        FormatCellsForm_HorizontalAlignmentCaption_LeftIndent = 1330,
        FormatCellsForm_HorizontalAlignmentCaption_Center = 1331,
        FormatCellsForm_HorizontalAlignmentCaption_RightIndent = 1332,
        FormatCellsForm_HorizontalAlignmentCaption_Fill = 1333,
        FormatCellsForm_HorizontalAlignmentCaption_Justify = 1334,
        FormatCellsForm_HorizontalAlignmentCaption_CenterAcrossSelection = 1335,
        FormatCellsForm_HorizontalAlignmentCaption_DistributedIndent = 1336,
        FormatCellsForm_VerticalAlignmentCaption_Top = 1337,
        FormatCellsForm_VerticalAlignmentCaption_Center = 1338,
        FormatCellsForm_VerticalAlignmentCaption_Bottom = 1339,
        FormatCellsForm_VerticalAlignmentCaption_Justify = 1340,
        FormatCellsForm_VerticalAlignmentCaption_Distributed = 1341,
        FormatCellsForm_TextDirectionCaption_Context= 1342,
        FormatCellsForm_TextDirectionCaption_LeftToRight = 1343,
        FormatCellsForm_TextDirectionCaption_RightToLeft = 1344,
        FormatCellsForm_UnderlineCaption_None = 1345,
        FormatCellsForm_UnderlineCaption_Single = 1346,
        FormatCellsForm_UnderlineCaption_Double = 1347,
        FormatCellsForm_UnderlineCaption_SingleAccounting = 1348,
        FormatCellsForm_UnderlineCaption_DoubleAccounting = 1349,

        #region FieldList
        /// <summary>
        /// This is the highest value in the enum, 1350; 1351 is the first value no member uses.
        /// </summary>
        FieldListDockPanel_Text = 1350,
        #endregion
    }
    #endregion

}
