#pragma warning disable 1591

namespace CalendarSync
{
	using System;
	using System.Configuration;
	using System.Data;
	using System.Data.Common;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Reflection;

	/// <summary>
	/// The scheduling database (wbMaster) as the sync uses it. The connection comes from the ADO.NET
	/// provider named by the providerName of the wbMasterConnectionString entry in the configuration
	/// (System.Data.SqlClient when there is none), looked up once. Schema and routines: Database/CalendarSync.sql.
	/// </summary>
	public partial class DataClassesDataContext : System.Data.Linq.DataContext
	{
		private static MappingSource mappingSource = new AttributeMappingSource();

		public DataClassesDataContext() :
				base(CreateConnection(global::CalendarSync.Properties.Settings.Default.wbMasterConnectionString), mappingSource)
		{
		}

		public DataClassesDataContext(string connection) :
				base(CreateConnection(connection), mappingSource)
		{
		}

		private static DbProviderFactory factory;

		private static IDbConnection CreateConnection(string connectionString)
		{
			if (factory == null)
			{
				var entry = ConfigurationManager.ConnectionStrings["CalendarSync.Properties.Settings.wbMasterConnectionString"];
				factory = DbProviderFactories.GetFactory(entry == null || string.IsNullOrEmpty(entry.ProviderName) ? "System.Data.SqlClient" : entry.ProviderName);
			}
			DbConnection connection = factory.CreateConnection();
			connection.ConnectionString = connectionString;
			return connection;
		}

		public Table<Ress> Resses { get { return this.GetTable<Ress>(); } }
		public Table<Emp> Emps { get { return this.GetTable<Emp>(); } }
		public Table<CalendarImport> CalendarImports { get { return this.GetTable<CalendarImport>(); } }
		public Table<DataClasses.CalendarImportLog> CalendarImportLogs { get { return this.GetTable<DataClasses.CalendarImportLog>(); } }
		public Table<ResourceActivityExternalLink> ResourceActivityExternalLinks { get { return this.GetTable<ResourceActivityExternalLink>(); } }
		public Table<LoginSession> LoginSessions { get { return this.GetTable<LoginSession>(); } }
		public Table<SessionNotificationSubscription> SessionNotificationSubscriptions { get { return this.GetTable<SessionNotificationSubscription>(); } }
		public Table<SessionNotification> SessionNotifications { get { return this.GetTable<SessionNotification>(); } }

		/// <summary>The value of a system variable (table SysVal), null when it is not set.</summary>
		[Function(Name="dbo.GetSysVal", IsComposable=true)]
		[return: Parameter(DbType="NVarChar(MAX)")]
		public string GetSysVal([Parameter(Name="SysValID", DbType="NVarChar(50)")] string sysValID)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), sysValID).ReturnValue));
		}

		/// <summary>Adds a message to a resource's conversations; convId gets the new conversation's id.</summary>
		[Function(Name="dbo.ConversationsAdd")]
		public int ConversationsAdd(
			[Parameter(Name="RessID", DbType="Int")] System.Nullable<int> ressID,
			[Parameter(Name="Message", DbType="NVarChar(MAX)")] string message,
			[Parameter(Name="Type", DbType="Int")] ref System.Nullable<int> type,
			[Parameter(Name="RefId1", DbType="Int")] ref System.Nullable<int> refId1,
			[Parameter(Name="RefId2", DbType="Int")] ref System.Nullable<int> refId2,
			[Parameter(Name="RefId3", DbType="Int")] ref System.Nullable<int> refId3,
			[Parameter(Name="FromSystem", DbType="Bit")] System.Nullable<bool> fromSystem,
			[Parameter(Name="IsRead", DbType="Bit")] System.Nullable<bool> isRead,
			[Parameter(Name="SenderRessID", DbType="Int")] System.Nullable<int> senderRessID,
			[Parameter(Name="Notify", DbType="Bit")] System.Nullable<bool> notify,
			[Parameter(Name="TextKey", DbType="NVarChar(100)")] string textKey,
			[Parameter(Name="IsArchived", DbType="Bit")] System.Nullable<bool> isArchived,
			[Parameter(Name="IsActive", DbType="Bit")] System.Nullable<bool> isActive,
			[Parameter(Name="ConvId", DbType="Int")] ref System.Nullable<int> convId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ressID, message, type, refId1, refId2, refId3, fromSystem, isRead, senderRessID, notify, textKey, isArchived, isActive, convId);
			type = ((System.Nullable<int>)(result.GetParameterValue(2)));
			refId1 = ((System.Nullable<int>)(result.GetParameterValue(3)));
			refId2 = ((System.Nullable<int>)(result.GetParameterValue(4)));
			refId3 = ((System.Nullable<int>)(result.GetParameterValue(5)));
			convId = ((System.Nullable<int>)(result.GetParameterValue(13)));
			return ((int)(result.ReturnValue));
		}
	}

	/// <summary>A resource (person) of the scheduler, with its calendar import settings.</summary>
	[Table(Name="dbo.Ress")]
	public partial class Ress
	{
		private EntityRef<Emp> _Emp;

		[Column(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int RessID { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string RessNavn { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool RessAktiv { get; set; }
		[Column(DbType="Int")]
		public System.Nullable<int> EmpID { get; set; }
		[Column(DbType="Int")]
		public System.Nullable<int> CalendarImportType { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string CalendarImportUser { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string CalendarImportPassword { get; set; }
		[Column(DbType="NVarChar(MAX)")]
		public string GoogleCalendarRefreshToken { get; set; }
		[Column(DbType="Int")]
		public System.Nullable<int> CalendarImportSyncAction { get; set; }
		[Column(DbType="Int NOT NULL")]
		public int CalendarImportFailedLoginAttemptCount { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool CalenderImportLastSyncSuccessful { get; set; }
		[Column(DbType="Decimal(4,2)")]
		public System.Nullable<decimal> CalendarImportTimeZoneOffset { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string CalendarImportLastSyncKey { get; set; }
		[Column(DbType="DateTime")]
		public System.Nullable<DateTime> CalendarImportLastSync { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string CalenderSyncServerURL { get; set; }
		[Column(DbType="Int")]
		public System.Nullable<int> CalendarSyncServerVersion { get; set; }

		[Association(Name="Emp_Ress", Storage="_Emp", ThisKey="EmpID", OtherKey="EmpID", IsForeignKey=true)]
		public Emp Emp
		{
			get { return this._Emp.Entity; }
			set { this._Emp.Entity = value; }
		}
	}

	/// <summary>The employee behind a resource.</summary>
	[Table(Name="dbo.Emp")]
	public partial class Emp
	{
		[Column(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int EmpID { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string DomainLoginName { get; set; }
	}

	/// <summary>
	/// A calendar item of a resource in the window. IsWorkBook rows are WorkBook's tasks for the calendar
	/// (DoCreate/DoUpdate/DoDelete ask the sync to apply them); the other rows are items imported from
	/// the calendar (the flags tell the scheduler what changed).
	/// </summary>
	[Table(Name="dbo.CalendarImport")]
	public partial class CalendarImport
	{
		[Column(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.OnInsert)]
		public int RecordId { get; set; }
		[Column(DbType="Int NOT NULL")]
		public int ResourceId { get; set; }
		[Column(DbType="Int")]
		public System.Nullable<int> TaskId { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string EventId { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string Subject { get; set; }
		[Column(DbType="NVarChar(MAX)")]
		public string Body { get; set; }
		[Column(DbType="DateTime")]
		public System.Nullable<DateTime> StartDate { get; set; }
		[Column(DbType="DateTime")]
		public System.Nullable<DateTime> EndDate { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool AllDay { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool IsPrivat { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool IsRepeating { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool IsTask { get; set; }
		[Column(DbType="Int")]
		public System.Nullable<int> Priority { get; set; }
		[Column(DbType="DateTime")]
		public System.Nullable<DateTime> AppointmentCreated { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool IsWorkBook { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool IsAbsence { get; set; }
		[Column(DbType="Int")]
		public System.Nullable<int> AbsenceId { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool IsPipelineActivity { get; set; }
		[Column(DbType="Int")]
		public System.Nullable<int> PipelineActivityId { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool DoCreate { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool DoUpdate { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool DoDelete { get; set; }
	}
}

namespace CalendarSync.DataClasses
{
	using System;
	using System.Data.Linq.Mapping;

	/// <summary>The same data context under the name the import log uses.</summary>
	public partial class DataClassesDataContext : CalendarSync.DataClassesDataContext
	{
		public DataClassesDataContext(string connection) : base(connection)
		{
		}
	}

	/// <summary>One line of a resource's import log; SessionId groups the lines of one run.</summary>
	[Table(Name="dbo.CalendarImportLog")]
	public partial class CalendarImportLog
	{
		[Column(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.OnInsert)]
		public int Id { get; set; }
		[Column(DbType="DateTime NOT NULL")]
		public DateTime Created { get; set; }
		[Column(DbType="Int NOT NULL")]
		public int ResourceId { get; set; }
		[Column(DbType="NVarChar(50)")]
		public string SessionId { get; set; }
		[Column(DbType="NVarChar(MAX)")]
		public string MessageText { get; set; }
		[Column(DbType="NVarChar(MAX)")]
		public string ExceptionMessage { get; set; }
		[Column(DbType="NVarChar(MAX)")]
		public string Exception { get; set; }
	}
}
#pragma warning restore 1591
