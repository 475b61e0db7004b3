/*
 * Maps one row of the dbo.LoginSession table to an object for LINQ to SQL. It holds the session's
 * login, logout and last-seen times, its client operating system, browser, network and build
 * details, and the set of SessionNotificationSubscription rows linked to it. Every property setter
 * follows the same order: skip an unchanged value, call the matching partial Changing hook, raise
 * PropertyChanging, store the field, raise PropertyChanged with the property name, then call the
 * partial Changed hook. The constructor wires the subscription collection so that adding or
 * removing a subscription updates that subscription's LoginSession back-reference.
 */
namespace CalendarSync
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LoginSession")]
	public partial class LoginSession : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging
		/// notification, so listeners learn that the entity is about to change but not which
		/// property, and no allocation is made per write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		/// <summary>
		/// A DataContext tracking this entity can listen here to capture original values before the
		/// first change; the event fires before the field is overwritten, so a handler still sees
		/// the old value.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		
		private int _LoginSessionId;
		
		private int _ResourceId;
		
		private System.Nullable<int> _UserAccountType;
		
		private System.Nullable<System.DateTime> _LoginDate;

		private System.Nullable<System.DateTime> _LogoutDate;

		private System.Nullable<System.DateTime> _LastSeen;

		private string _OSName;

		private string _OSVersion;

		private string _OSMachineName;
		
		private string _OSUserName;
		
		private string _FrontendApplication;
		
		private string _BrowserName;

		private string _BrowserVersion;
		
		private string _IPAddress;
		
		private string _Hostname;
		
		private System.Nullable<int> _BuildNo;
		
		private System.Nullable<int> _BuildPatch;

		/// <summary>
		/// Holds the related subscriptions; it is created once in the constructor and the property
		/// setter only copies items into it rather than replacing it.
		/// </summary>
		private EntitySet<SessionNotificationSubscription> _SessionNotificationSubscriptions;

		#region Extensibility Method Definitions
		/// <summary>
		/// Each Changing hook receives the proposed value before it is stored, and each Changed
		/// hook runs after the notification; a hook declared here with no implementing part of the
		/// class does nothing when called.
		/// </summary>
		partial void OnCreated();
		partial void OnLoginSessionIdChanging(int value);
		partial void OnLoginSessionIdChanged();
		partial void OnResourceIdChanging(int value);
		partial void OnResourceIdChanged();
		partial void OnUserAccountTypeChanging(System.Nullable<int> value);
		partial void OnUserAccountTypeChanged();
		partial void OnLoginDateChanging(System.Nullable<System.DateTime> value);
		partial void OnLoginDateChanged();
		partial void OnLogoutDateChanging(System.Nullable<System.DateTime> value);
		partial void OnLogoutDateChanged();
		partial void OnLastSeenChanging(System.Nullable<System.DateTime> value);
		partial void OnLastSeenChanged();
		partial void OnOSNameChanging(string value);
		partial void OnOSNameChanged();
		partial void OnOSVersionChanging(string value);
		partial void OnOSVersionChanged();
		partial void OnOSMachineNameChanging(string value);
		partial void OnOSMachineNameChanged();
		partial void OnOSUserNameChanging(string value);
		partial void OnOSUserNameChanged();
		partial void OnFrontendApplicationChanging(string value);
		partial void OnFrontendApplicationChanged();
		partial void OnBrowserNameChanging(string value);
		partial void OnBrowserNameChanged();
		partial void OnBrowserVersionChanging(string value);
		partial void OnBrowserVersionChanged();
		partial void OnIPAddressChanging(string value);
		partial void OnIPAddressChanged();
		partial void OnHostnameChanging(string value);
		partial void OnHostnameChanged();
		partial void OnBuildNoChanging(System.Nullable<int> value);
		partial void OnBuildNoChanged();
		partial void OnBuildPatchChanging(System.Nullable<int> value);
		partial void OnBuildPatchChanged();
		#endregion

		public LoginSession()
		{
			// The two delegates make the set call attach_ and detach_ for each subscription added
			// or removed; the set is built before OnCreated so any hook code already finds the
			// collection.
			this._SessionNotificationSubscriptions = new EntitySet<SessionNotificationSubscription>(new Action<SessionNotificationSubscription>(this.attach_SessionNotificationSubscriptions), new Action<SessionNotificationSubscription>(this.detach_SessionNotificationSubscriptions));
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity key, and AutoSync.OnInsert makes LINQ to SQL read the
		/// generated value back into the field after an insert, so a new object holds 0 until it is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoginSessionId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LoginSessionId
		{
			get
			{
				return this._LoginSessionId;
			}
			set
			{
				// The equality check stops no-op writes from raising events or marking the entity
				// changed; setting 42 when the field already holds 42 does nothing.
				if ((this._LoginSessionId != value))
				{
					this.OnLoginSessionIdChanging(value);
					this.SendPropertyChanging();
					this._LoginSessionId = value;
					this.SendPropertyChanged("LoginSessionId");
					this.OnLoginSessionIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResourceId", DbType="Int NOT NULL")]
		public int ResourceId
		{
			get
			{
				return this._ResourceId;
			}
			set
			{
				if ((this._ResourceId != value))
				{
					this.OnResourceIdChanging(value);
					this.SendPropertyChanging();
					this._ResourceId = value;
					this.SendPropertyChanged("ResourceId");
					this.OnResourceIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountType", DbType="Int")]
		public System.Nullable<int> UserAccountType
		{
			get
			{
				return this._UserAccountType;
			}
			set
			{
				// Lifted comparison on nullable ints treats two nulls as equal and null against
				// any number as different, so null to null is skipped, but null to 3 or 3 to null
				// runs the full notification sequence.
				if ((this._UserAccountType != value))
				{
					this.OnUserAccountTypeChanging(value);
					this.SendPropertyChanging();
					this._UserAccountType = value;
					this.SendPropertyChanged("UserAccountType");
					this.OnUserAccountTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoginDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LoginDate
		{
			get
			{
				return this._LoginDate;
			}
			set
			{
				if ((this._LoginDate != value))
				{
					this.OnLoginDateChanging(value);
					this.SendPropertyChanging();
					this._LoginDate = value;
					this.SendPropertyChanged("LoginDate");
					this.OnLoginDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogoutDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LogoutDate
		{
			get
			{
				return this._LogoutDate;
			}
			set
			{
				if ((this._LogoutDate != value))
				{
					this.OnLogoutDateChanging(value);
					this.SendPropertyChanging();
					this._LogoutDate = value;
					this.SendPropertyChanged("LogoutDate");
					this.OnLogoutDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastSeen", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastSeen
		{
			get
			{
				return this._LastSeen;
			}
			set
			{
				if ((this._LastSeen != value))
				{
					this.OnLastSeenChanging(value);
					this.SendPropertyChanging();
					this._LastSeen = value;
					this.SendPropertyChanged("LastSeen");
					this.OnLastSeenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSName", DbType="nvarchar(128)")]
		public string OSName
		{
			get
			{
				return this._OSName;
			}
			set
			{
				// String inequality compares contents, so assigning a different string instance
				// with the same characters raises no events, while null and the empty string count
				// as different values.
				if ((this._OSName != value))
				{
					this.OnOSNameChanging(value);
					this.SendPropertyChanging();
					this._OSName = value;
					this.SendPropertyChanged("OSName");
					this.OnOSNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSVersion", DbType="nvarchar(128)")]
		public string OSVersion
		{
			get
			{
				return this._OSVersion;
			}
			set
			{
				if ((this._OSVersion != value))
				{
					this.OnOSVersionChanging(value);
					this.SendPropertyChanging();
					this._OSVersion = value;
					this.SendPropertyChanged("OSVersion");
					this.OnOSVersionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSMachineName", DbType="nvarchar(128)")]
		public string OSMachineName
		{
			get
			{
				return this._OSMachineName;
			}
			set
			{
				if ((this._OSMachineName != value))
				{
					this.OnOSMachineNameChanging(value);
					this.SendPropertyChanging();
					this._OSMachineName = value;
					this.SendPropertyChanged("OSMachineName");
					this.OnOSMachineNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSUserName", DbType="nvarchar(128)")]
		public string OSUserName
		{
			get
			{
				return this._OSUserName;
			}
			set
			{
				if ((this._OSUserName != value))
				{
					this.OnOSUserNameChanging(value);
					this.SendPropertyChanging();
					this._OSUserName = value;
					this.SendPropertyChanged("OSUserName");
					this.OnOSUserNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FrontendApplication", DbType="nvarchar(128)")]
		public string FrontendApplication
		{
			get
			{
				return this._FrontendApplication;
			}
			set
			{
				if ((this._FrontendApplication != value))
				{
					this.OnFrontendApplicationChanging(value);
					this.SendPropertyChanging();
					this._FrontendApplication = value;
					this.SendPropertyChanged("FrontendApplication");
					this.OnFrontendApplicationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BrowserName", DbType="NVarChar(128)")]
		public string BrowserName
		{
			get
			{
				return this._BrowserName;
			}
			set
			{
				if ((this._BrowserName != value))
				{
					this.OnBrowserNameChanging(value);
					this.SendPropertyChanging();
					this._BrowserName = value;
					this.SendPropertyChanged("BrowserName");
					this.OnBrowserNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BrowserVersion", DbType="NVarChar(1000)")]
		public string BrowserVersion
		{
			get
			{
				return this._BrowserVersion;
			}
			set
			{
				if ((this._BrowserVersion != value))
				{
					this.OnBrowserVersionChanging(value);
					this.SendPropertyChanging();
					this._BrowserVersion = value;
					this.SendPropertyChanged("BrowserVersion");
					this.OnBrowserVersionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IPAddress", DbType="NVarChar(255)")]
		public string IPAddress
		{
			get
			{
				return this._IPAddress;
			}
			set
			{
				if ((this._IPAddress != value))
				{
					this.OnIPAddressChanging(value);
					this.SendPropertyChanging();
					this._IPAddress = value;
					this.SendPropertyChanged("IPAddress");
					this.OnIPAddressChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hostname", DbType="NVarChar(1000)")]
		public string Hostname
		{
			get
			{
				return this._Hostname;
			}
			set
			{
				if ((this._Hostname != value))
				{
					this.OnHostnameChanging(value);
					this.SendPropertyChanging();
					this._Hostname = value;
					this.SendPropertyChanged("Hostname");
					this.OnHostnameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BuildNo", DbType="Int")]
		public System.Nullable<int> BuildNo
		{
			get
			{
				return this._BuildNo;
			}
			set
			{
				if ((this._BuildNo != value))
				{
					this.OnBuildNoChanging(value);
					this.SendPropertyChanging();
					this._BuildNo = value;
					this.SendPropertyChanged("BuildNo");
					this.OnBuildNoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BuildPatch", DbType="Int")]
		public System.Nullable<int> BuildPatch
		{
			get
			{
				return this._BuildPatch;
			}
			set
			{
				if ((this._BuildPatch != value))
				{
					this.OnBuildPatchChanging(value);
					this.SendPropertyChanging();
					this._BuildPatch = value;
					this.SendPropertyChanged("BuildPatch");
					this.OnBuildPatchChanged();
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey join this row's LoginSessionId to the subscription's SessionId
		/// column, giving the one-to-many relation read through this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LoginSession_SessionNotificationSubscription", Storage="_SessionNotificationSubscriptions", ThisKey="LoginSessionId", OtherKey="SessionId")]
		public EntitySet<SessionNotificationSubscription> SessionNotificationSubscriptions
		{
			get
			{
				return this._SessionNotificationSubscriptions;
			}
			set
			{
				// Assign replaces the set's contents with the given items instead of swapping the
				// collection object, so the attach and detach callbacks run for the items added
				// and removed, and back-references stay in step.
				this._SessionNotificationSubscriptions.Assign(value);
			}
		}

		/// <summary>
		/// Called from each setter before the field is written and from attach and detach before
		/// the association changes; the handler list is checked for null because raising an event
		/// with no subscribers would throw.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the shared changing args, a new args object carrying the property name is built
		/// on each call, so a bound view can refresh just that property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a subscription joins the set: this session first announces a change, then the
		/// subscription's LoginSession is pointed at this session, which keeps both sides of the
		/// relation consistent.
		/// </summary>
		private void attach_SessionNotificationSubscriptions(SessionNotificationSubscription entity)
		{
			this.SendPropertyChanging();
			entity.LoginSession = this;
		}
		
		/// <summary>
		/// Runs when a subscription leaves the set; after announcing the change, the subscription's
		/// LoginSession is set to null so it no longer points at this session.
		/// </summary>
		private void detach_SessionNotificationSubscriptions(SessionNotificationSubscription entity)
		{
			this.SendPropertyChanging();
			entity.LoginSession = null;
		}
	}
}
