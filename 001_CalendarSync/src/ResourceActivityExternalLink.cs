/*
 * Maps one row of dbo.ResourceActivityExternalLink for LINQ to SQL, pairing a ResourceId and a
 * RessourceActivityId with an EventId string under a database-generated key. Each setter uses one
 * guarded sequence: skip an unchanged value, call the partial Changing hook, raise
 * PropertyChanging, store the field, raise PropertyChanged, then call the partial Changed hook.
 */
namespace CalendarSync
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ResourceActivityExternalLink")]
	public partial class ResourceActivityExternalLink : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every changing notification; the empty name means listeners are not told which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		private int _Id;
		
		private int _ResourceId;
		
		private int _RessourceActivityId;
		
		private string _EventId;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnResourceIdChanging(int value);
		partial void OnResourceIdChanged();
		partial void OnRessourceActivityIdChanging(int value);
		partial void OnRessourceActivityIdChanged();
		partial void OnEventIdChanging(string value);
		partial void OnEventIdChanged();
		#endregion

		/// <summary>
		/// Only runs the OnCreated hook, because this entity has no association collection to set
		/// up first.
		/// </summary>
		public ResourceActivityExternalLink()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Identity key filled by the database; AutoSync.OnInsert copies it back after an insert,
		/// so it reads 0 on a new object that has not been saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RessourceActivityId", DbType="Int NOT NULL")]
		public int RessourceActivityId
		{
			get
			{
				return this._RessourceActivityId;
			}
			set
			{
				if ((this._RessourceActivityId != value))
				{
					this.OnRessourceActivityIdChanging(value);
					this.SendPropertyChanging();
					this._RessourceActivityId = value;
					this.SendPropertyChanged("RessourceActivityId");
					this.OnRessourceActivityIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped as NOT NULL with CanBeNull=false, so the mapping treats EventId as required for
		/// every row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventId", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		public string EventId
		{
			get
			{
				return this._EventId;
			}
			set
			{
				if ((this._EventId != value))
				{
					this.OnEventIdChanging(value);
					this.SendPropertyChanging();
					this._EventId = value;
					this.SendPropertyChanged("EventId");
					this.OnEventIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised before each field write so a change tracker can record original values; nothing
		/// is raised when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Reports the name of the property just changed, after the new value has been stored.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
