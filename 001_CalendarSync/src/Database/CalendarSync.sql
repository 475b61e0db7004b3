-- Tables and routines of the scheduling database (wbMaster) that the calendar sync uses.
-- Run once on an empty database (sqlcmd -i CalendarSync.sql, or any client that splits at GO).

CREATE TABLE [dbo].[SysVal] (
	[SysValID] nvarchar(50) NOT NULL PRIMARY KEY,
	[Value] nvarchar(max) NULL
)
GO
CREATE TABLE [dbo].[Emp] (
	[EmpID] int NOT NULL PRIMARY KEY,
	[DomainLoginName] nvarchar(255) NULL
)
GO
CREATE TABLE [dbo].[Ress] (
	[RessID] int NOT NULL PRIMARY KEY,
	[RessNavn] nvarchar(255) NULL,
	[RessAktiv] bit NOT NULL DEFAULT 1,
	[EmpID] int NULL,
	[CalendarImportType] int NULL,
	[CalendarImportUser] nvarchar(255) NULL,
	[CalendarImportPassword] nvarchar(255) NULL,
	[GoogleCalendarRefreshToken] nvarchar(max) NULL,
	[CalendarImportSyncAction] int NULL,
	[CalendarImportFailedLoginAttemptCount] int NOT NULL DEFAULT 0,
	[CalenderImportLastSyncSuccessful] bit NOT NULL DEFAULT 0,
	[CalendarImportTimeZoneOffset] decimal(4,2) NULL,
	[CalendarImportLastSyncKey] nvarchar(255) NULL,
	[CalendarImportLastSync] datetime NULL,
	[CalenderSyncServerURL] nvarchar(255) NULL,
	[CalendarSyncServerVersion] int NULL
)
GO
CREATE TABLE [dbo].[CalendarImport] (
	[RecordId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ResourceId] int NOT NULL,
	[TaskId] int NULL,
	[EventId] nvarchar(255) NULL,
	[Subject] nvarchar(255) NULL,
	[Body] nvarchar(max) NULL,
	[StartDate] datetime NULL,
	[EndDate] datetime NULL,
	[AllDay] bit NOT NULL DEFAULT 0,
	[IsPrivat] bit NOT NULL DEFAULT 0,
	[IsRepeating] bit NOT NULL DEFAULT 0,
	[IsTask] bit NOT NULL DEFAULT 0,
	[Priority] int NULL,
	[AppointmentCreated] datetime NULL,
	[IsWorkBook] bit NOT NULL DEFAULT 0,
	[IsAbsence] bit NOT NULL DEFAULT 0,
	[AbsenceId] int NULL,
	[IsPipelineActivity] bit NOT NULL DEFAULT 0,
	[PipelineActivityId] int NULL,
	[DoCreate] bit NOT NULL DEFAULT 0,
	[DoUpdate] bit NOT NULL DEFAULT 0,
	[DoDelete] bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[CalendarImportLog] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Created] datetime NOT NULL,
	[ResourceId] int NOT NULL,
	[SessionId] nvarchar(50) NULL,
	[MessageText] nvarchar(max) NULL,
	[ExceptionMessage] nvarchar(max) NULL,
	[Exception] nvarchar(max) NULL
)
GO
CREATE TABLE [dbo].[ResourceActivityExternalLink] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ResourceId] int NOT NULL,
	[RessourceActivityId] int NOT NULL,
	[EventId] nvarchar(255) NOT NULL
)
GO
CREATE TABLE [dbo].[LoginSession] (
	[LoginSessionId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ResourceId] int NOT NULL,
	[UserAccountType] int NULL,
	[LoginDate] datetime NULL,
	[LogoutDate] datetime NULL,
	[LastSeen] datetime NULL,
	[OSName] nvarchar(128) NULL,
	[OSVersion] nvarchar(128) NULL,
	[OSMachineName] nvarchar(128) NULL,
	[OSUserName] nvarchar(128) NULL,
	[FrontendApplication] nvarchar(128) NULL,
	[BrowserName] nvarchar(128) NULL,
	[BrowserVersion] nvarchar(1000) NULL,
	[IPAddress] nvarchar(255) NULL,
	[Hostname] nvarchar(1000) NULL,
	[BuildNo] int NULL,
	[BuildPatch] int NULL
)
GO
CREATE TABLE [dbo].[SessionNotificationSubscriptions] (
	[SubscriptionId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SessionId] int NOT NULL,
	[ChannelName] nvarchar(255) NULL
)
GO
CREATE TABLE [dbo].[SessionNotifications] (
	[NotificationId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SubscriptionId] int NOT NULL,
	[Data] nvarchar(255) NULL
)
GO
CREATE TABLE [dbo].[Conversations] (
	[ConvId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[RessID] int NULL,
	[Message] nvarchar(max) NULL,
	[Type] int NULL,
	[RefId1] int NULL,
	[RefId2] int NULL,
	[RefId3] int NULL,
	[FromSystem] bit NULL,
	[IsRead] bit NULL,
	[SenderRessID] int NULL,
	[Notify] bit NULL,
	[TextKey] nvarchar(100) NULL,
	[IsArchived] bit NULL,
	[IsActive] bit NULL,
	[Created] datetime NULL
)
GO
CREATE FUNCTION [dbo].[GetSysVal] (@SysValID nvarchar(50))
RETURNS nvarchar(max)
AS
BEGIN
	RETURN (SELECT [Value] FROM [dbo].[SysVal] WHERE [SysValID] = @SysValID)
END
GO
CREATE PROCEDURE [dbo].[ConversationsAdd]
	@RessID int, @Message nvarchar(max), @Type int OUTPUT, @RefId1 int OUTPUT, @RefId2 int OUTPUT, @RefId3 int OUTPUT,
	@FromSystem bit, @IsRead bit, @SenderRessID int, @Notify bit, @TextKey nvarchar(100), @IsArchived bit, @IsActive bit,
	@ConvId int OUTPUT
AS
BEGIN
	SET NOCOUNT ON;
	INSERT INTO [dbo].[Conversations] ([RessID], [Message], [Type], [RefId1], [RefId2], [RefId3], [FromSystem], [IsRead],
		[SenderRessID], [Notify], [TextKey], [IsArchived], [IsActive], [Created])
	VALUES (@RessID, @Message, @Type, @RefId1, @RefId2, @RefId3, @FromSystem, @IsRead,
		@SenderRessID, @Notify, @TextKey, @IsArchived, @IsActive, CURRENT_TIMESTAMP);
	SET @ConvId = SCOPE_IDENTITY();
END
GO
