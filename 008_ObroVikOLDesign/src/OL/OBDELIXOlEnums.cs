using System;

namespace ObroVik.OL
{
	/// <summary>
	/// Explorer regions a form may be dropped on; bit i is item i of the drop-down checklist editor.
	/// </summary>
	[Flags]
	public enum OBDELIXOlExplorerAllowedDropRegions
	{
		TopSubpane = 1,
		BottomSubpane = 2,
		RightSubpane = 4,
		LeftSubpane = 8,
		BottomOutlookBar = 16,
		BottomNavigationPane = 32,
		BottomTodoBar = 64,
		TopReadingPane = 128,
		BottomReadingPane = 256,
		LeftReadingPane = 512,
		RightReadingPane = 1024,
		ReadingPane = 2048,
		FolderView = 4096,
		DockTop = 8192,
		DockBottom = 16384,
		DockRight = 32768,
		DockLeft = 65536
	}

	/// <summary>
	/// Inspector regions a form may be dropped on.
	/// </summary>
	[Flags]
	public enum OBDELIXOlInspectorAllowedDropRegions
	{
		TopSubpane = 1,
		BottomSubpane = 2,
		RightSubpane = 4,
		LeftSubpane = 8,
		InspectorRegion = 16
	}

	/// <summary>
	/// Item types of the folders an explorer form is shown for; bits 1..128 in the order of their names.
	/// </summary>
	[Flags]
	public enum OBDELIXOlExplorerItemTypes
	{
		olMailItem = 1,
		olAppointmentItem = 2,
		olContactItem = 4,
		olTaskItem = 8,
		olJournalItem = 16,
		olNoteItem = 32,
		olPostItem = 64,
		olDistributionListItem = 128
	}

	/// <summary>
	/// Item types an inspector form is shown for.
	/// </summary>
	[Flags]
	public enum OBDELIXOlInspectorItemTypes
	{
		oitRecipient = 1,
		oitAppointmant = 2,
		oitMeetingRequest = 4,
		oitMeetingCancellation = 8,
		oitMeetingResponseNegative = 16,
		oitMeetingResponsePositive = 32,
		oitMeetingResponseTentative = 64,
		oitContact = 128,
		oitJournal = 256,
		oitMail = 512,
		oitPost = 1024,
		oitTask = 2048,
		oitTaskRequest = 4096,
		oitTaskRequestUpdate = 8192,
		oitTaskRequestAccept = 16384,
		oitTaskRequestDecline = 32768,
		oitDistributionList = 65536,
		oitReport = 131072,
		oitSharing = 262144,
		oitMobile = 524288
	}

	/// <summary>
	/// Inspector modes a form is shown in.
	/// </summary>
	[Flags]
	public enum OBDELIXOlInspectorMode
	{
		oimRead = 1,
		oimCompose = 2
	}
}
