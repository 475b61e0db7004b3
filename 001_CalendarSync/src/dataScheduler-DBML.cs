/*
 * Maps two SQL Server tables onto LINQ to SQL entity classes: subscriptions that belong to a login
 * session, and notifications that belong to a subscription. Each class raises PropertyChanging
 * before and PropertyChanged after a mapped value changes, so a DataContext can track edits. The
 * one-to-many link between subscription and notification is kept consistent from both ends. The
 * subscription's EntitySet calls attach and detach handlers that set each notification's
 * back-reference. The notification's reference setter adds itself to or removes itself from that
 * set and copies the key. Warning 1591, missing XML documentation, is silenced for the whole file.
 */
#pragma warning disable 1591

namespace CalendarSync
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Entity for dbo.SessionNotificationSubscriptions, the child of LoginSession and the parent of
	/// SessionNotification.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SessionNotificationSubscriptions")]
	public class SessionNotificationSubscription : INotifyPropertyChanging, INotifyPropertyChanged
	{		
		/// <summary>
		/// Shared by every change notification, so PropertyChanging listeners are told only that
		/// something changes, never which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SubscriptionId;
		
		private int _SessionId;
		
		private string _ChannelName;
		
		/// <summary>
		/// Notifications whose SubscriptionId matches this subscription's SubscriptionId.
		/// </summary>
		private EntitySet<SessionNotification> _SessionNotifications;
		
		private EntityRef<LoginSession> _LoginSession;
		
		public SessionNotificationSubscription()
		{
			// Adding an item to the set or removing one from it runs attach_SessionNotifications
			// or detach_SessionNotifications, which keep the notification's back-reference in
			// step.
			this._SessionNotifications = new EntitySet<SessionNotification>(new Action<SessionNotification>(this.attach_SessionNotifications), new Action<SessionNotification>(this.detach_SessionNotifications));
			this._LoginSession = default(EntityRef<LoginSession>);
		}
		
		/// <summary>
		/// The database assigns the identity, and AutoSync.OnInsert copies it back after insert, so
		/// the value is 0 on a new object until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubscriptionId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int SubscriptionId
		{
			get
			{
				return this._SubscriptionId;
			}
			set
			{
				if ((this._SubscriptionId != value))
				{
					this.SendPropertyChanging();
					this._SubscriptionId = value;
					this.SendPropertyChanged("SubscriptionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SessionId", DbType="Int NOT NULL")]
		public int SessionId
		{
			get
			{
				return this._SessionId;
			}
			set
			{
				if ((this._SessionId != value))
				{
					// Once the LoginSession reference is loaded or assigned, a raw key edit would
					// disagree with it, so the setter throws; change the LoginSession property
					// instead.
					if (this._LoginSession.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SessionId = value;
					this.SendPropertyChanged("SessionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChannelName", DbType="NVarChar(255)")]
		public string ChannelName
		{
			get
			{
				return this._ChannelName;
			}
			set
			{
				if ((this._ChannelName != value))
				{
					this.SendPropertyChanging();
					this._ChannelName = value;
					this.SendPropertyChanged("ChannelName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SessionNotificationSubscription_SessionNotification", Storage="_SessionNotifications", ThisKey="SubscriptionId", OtherKey="SubscriptionId")]
		public EntitySet<SessionNotification> SessionNotifications
		{
			get
			{
				return this._SessionNotifications;
			}
			set
			{
				// Assign replaces the set's contents with value's items, and each added or removed
				// item passes through the attach or detach handler.
				this._SessionNotifications.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LoginSession_SessionNotificationSubscription", Storage="_LoginSession", ThisKey="SessionId", OtherKey="LoginSessionId", IsForeignKey=true)]
		public LoginSession LoginSession
		{
			get
			{
				return this._LoginSession.Entity;
			}
			set
			{
				LoginSession previousValue = this._LoginSession.Entity;
				// The second test lets the first assignment run even when both values are null.
				// For example, assigning null to a fresh object still sets _SessionId to 0 and
				// marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._LoginSession.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If the removal calls back into
						// this setter with null, previousValue then equals value and the reference
						// counts as assigned, so that call does nothing.
						this._LoginSession.Entity = null;
						previousValue.SessionNotificationSubscriptions.Remove(this);
					}
					this._LoginSession.Entity = value;
					if ((value != null))
					{
						value.SessionNotificationSubscriptions.Add(this);
						// Writes the field directly, because the SessionId setter would throw now
						// that the reference is assigned.
						this._SessionId = value.LoginSessionId;
					}
					else
					{
						// A null owner leaves the key at 0.
						this._SessionId = default(int);
					}
					this.SendPropertyChanged("LoginSession");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Setting the back-reference also runs that notification's setter, which copies this
		/// SubscriptionId into it.
		/// </summary>
		private void attach_SessionNotifications(SessionNotification entity)
		{
			this.SendPropertyChanging();
			entity.SessionNotificationSubscription = this;
		}
		
		private void detach_SessionNotifications(SessionNotification entity)
		{
			this.SendPropertyChanging();
			// Clearing the back-reference resets the notification's SubscriptionId to 0.
			entity.SessionNotificationSubscription = null;
		}
	}

	/// <summary>
	/// Entity for dbo.SessionNotifications, with each row tied to one subscription through
	/// SubscriptionId.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SessionNotifications")]
	public class SessionNotification : INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _NotificationId;
		
		private int _SubscriptionId;
		
		private string _Data;
		
		/// <summary>
		/// Reference to the owning subscription, at its default until it is loaded or assigned.
		/// </summary>
		private EntityRef<SessionNotificationSubscription> _SessionNotificationSubscription;
		
		public SessionNotification()
		{
			this._SessionNotificationSubscription = default(EntityRef<SessionNotificationSubscription>);
		}
		
		/// <summary>
		/// Identity filled in by the database and synced back after insert, so it is 0 before then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NotificationId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int NotificationId
		{
			get
			{
				return this._NotificationId;
			}
			set
			{
				if ((this._NotificationId != value))
				{
					this.SendPropertyChanging();
					this._NotificationId = value;
					this.SendPropertyChanged("NotificationId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubscriptionId", DbType="Int NOT NULL")]
		public int SubscriptionId
		{
			get
			{
				return this._SubscriptionId;
			}
			set
			{
				if ((this._SubscriptionId != value))
				{
					// Once the subscription reference exists, this raw key is locked and must
					// change through SessionNotificationSubscription.
					if (this._SessionNotificationSubscription.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SubscriptionId = value;
					this.SendPropertyChanged("SubscriptionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="NVarChar(255)")]
		public string Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SessionNotificationSubscription_SessionNotification", Storage="_SessionNotificationSubscription", ThisKey="SubscriptionId", OtherKey="SubscriptionId", IsForeignKey=true)]
		public SessionNotificationSubscription SessionNotificationSubscription
		{
			get
			{
				return this._SessionNotificationSubscription.Entity;
			}
			set
			{
				SessionNotificationSubscription previousValue = this._SessionNotificationSubscription.Entity;
				// As in LoginSession's setter, the first assignment runs even for null, so the
				// reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._SessionNotificationSubscription.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before removal, so a null callback from the old subscription's
						// detach handler finds previousValue equal to value and returns.
						this._SessionNotificationSubscription.Entity = null;
						previousValue.SessionNotifications.Remove(this);
					}
					this._SessionNotificationSubscription.Entity = value;
					if ((value != null))
					{
						// Add on the new owner's set runs its attach handler, which sets this
						// property again to the same value. That repeat call sees an equal,
						// already assigned reference and does nothing.
						value.SessionNotifications.Add(this);
						// Field write bypasses the SubscriptionId setter's foreign-key guard.
						this._SubscriptionId = value.SubscriptionId;
					}
					else
					{
						this._SubscriptionId = default(int);
					}
					this.SendPropertyChanged("SessionNotificationSubscription");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
