/*
 * Maps one row of dbo.torreNexStats, which holds entry, comment and trackback counts for a module
 * plus an optional module GUID. The row is keyed by ModuleID, which the database does not
 * generate, so a caller must set it before inserting. Each setter returns early on an equal value.
 * Otherwise it calls the Changing hook, raises PropertyChanging for change tracking, stores the
 * value, raises PropertyChanged and calls the Changed hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace torreNex.Business
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.torreNexStats")]
	public partial class torreNexStat : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		
		private int _ModuleID;
		
		private int _EntryCount;
		
		private int _CommentCount;
		
		private int _TrackBackCount;
		
		private System.Nullable<System.Guid> _ModuleGuid;
		
		#region Extensibility Method Declarations
		partial void OnCreated();
		partial void OnModuleIDChanging(int value);
		partial void OnModuleIDChanged();
		partial void OnEntryCountChanging(int value);
		partial void OnEntryCountChanged();
		partial void OnCommentCountChanging(int value);
		partial void OnCommentCountChanged();
		partial void OnTrackBackCountChanging(int value);
		partial void OnTrackBackCountChanged();
		partial void OnModuleGuidChanging(System.Nullable<System.Guid> value);
		partial void OnModuleGuidChanged();
    	#endregion

		
		public torreNexStat()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Primary key supplied by the caller, so the table holds at most one row per module.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ModuleID
		{
			get
			{
				return this._ModuleID;
			}
			set
			{
				if ((this._ModuleID != value))
				{
					this.OnModuleIDChanging(value);
					this.SendPropertyChanging();
					this._ModuleID = value;
					this.SendPropertyChanged("ModuleID");
					this.OnModuleIDChanged();
				}
			}
		}
		
		/// <summary>
		/// No range or sign check is made; any int that differs from the stored one is kept and
		/// reported as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntryCount", DbType="Int NOT NULL")]
		public int EntryCount
		{
			get
			{
				return this._EntryCount;
			}
			set
			{
				if ((this._EntryCount != value))
				{
					this.OnEntryCountChanging(value);
					this.SendPropertyChanging();
					this._EntryCount = value;
					this.SendPropertyChanged("EntryCount");
					this.OnEntryCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentCount", DbType="Int NOT NULL")]
		public int CommentCount
		{
			get
			{
				return this._CommentCount;
			}
			set
			{
				if ((this._CommentCount != value))
				{
					this.OnCommentCountChanging(value);
					this.SendPropertyChanging();
					this._CommentCount = value;
					this.SendPropertyChanged("CommentCount");
					this.OnCommentCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrackBackCount", DbType="Int NOT NULL")]
		public int TrackBackCount
		{
			get
			{
				return this._TrackBackCount;
			}
			set
			{
				if ((this._TrackBackCount != value))
				{
					this.OnTrackBackCountChanging(value);
					this.SendPropertyChanging();
					this._TrackBackCount = value;
					this.SendPropertyChanged("TrackBackCount");
					this.OnTrackBackCountChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable to match the column that allows NULL; the lifted != treats two nulls as equal
		/// and treats null against a GUID as different, so setting null on a null value raises no
		/// events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleGuid", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ModuleGuid
		{
			get
			{
				return this._ModuleGuid;
			}
			set
			{
				if ((this._ModuleGuid != value))
				{
					this.OnModuleGuidChanging(value);
					this.SendPropertyChanging();
					this._ModuleGuid = value;
					this.SendPropertyChanged("ModuleGuid");
					this.OnModuleGuidChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// LINQ to SQL listens to this event to snapshot the entity's original values before its
		/// first change, which is why it fires before the field is written.
		/// </summary>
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
		/// Static, so every instance reuses one args object instead of allocating one for each
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
