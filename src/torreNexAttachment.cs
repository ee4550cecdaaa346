/*
 * Maps each row of the dbo.torreNexAttachments table to an object that LINQ to SQL can load, track
 * and save, holding a file's display name, server-side file name, size, download count and
 * last-modified time for a module. LINQ to SQL fills the private fields directly through each
 * column's Storage setting, so loading raises no events. Later assignments go through the setters,
 * which act only on a real change: they raise PropertyChanging before the write and
 * PropertyChanged after it, so a change tracker can record the old value first and then mark the
 * row dirty.
 */
namespace torreNex.Business
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;

    /// <summary>
    /// Represents a table in the mojoPortal database
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.torreNexAttachments")]
    public class torreNexAttachment : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
        /// <summary>
        /// One shared instance with an empty property name is reused for every PropertyChanging
        /// event; it signals a pending change without naming the property and avoids an allocation
        /// per assignment.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _FileID;
        
        private int _ModuleID;
        
        private string _FileName;
        
        private string _ServerFileName;
        
        private int _SizeInKB;

        private System.Nullable<int> _DownloadCount;

        private System.Nullable<System.DateTime> _LastModified;

        public torreNexAttachment()
        {
        }
		
        /// <summary>
        /// The database assigns this identity key on insert, and AutoSync.OnInsert makes LINQ to
        /// SQL read the new value back into _FileID after the insert is submitted; before that a
        /// new object holds 0 unless it is set by hand.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int FileID
        {
            get
            {
                return this._FileID;
            }
            set
            {
                if ((this._FileID != value))
                {
                    this.SendPropertyChanging();
                    this._FileID = value;
                    this.SendPropertyChanged("FileID");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleID", DbType="Int NOT NULL")]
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
                    this.SendPropertyChanging();
                    this._ModuleID = value;
                    this.SendPropertyChanged("ModuleID");
                }
            }
        }
		
        /// <summary>
        /// The column is NOT NULL, so the database rejects a row saved with a null FileName or
        /// ServerFileName.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileName", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
        public string FileName
        {
            get
            {
                return this._FileName;
            }
            set
            {
                // String != compares contents ordinally, not references, so assigning an equal
                // string built elsewhere raises no events.
                if ((this._FileName != value))
                {
                    this.SendPropertyChanging();
                    this._FileName = value;
                    this.SendPropertyChanged("FileName");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServerFileName", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
        public string ServerFileName
        {
            get
            {
                return this._ServerFileName;
            }
            set
            {
                if ((this._ServerFileName != value))
                {
                    this.SendPropertyChanging();
                    this._ServerFileName = value;
                    this.SendPropertyChanged("ServerFileName");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SizeInKB", DbType="Int NOT NULL")]
        public int SizeInKB
        {
            get
            {
                return this._SizeInKB;
            }
            set
            {
                if ((this._SizeInKB != value))
                {
                    this.SendPropertyChanging();
                    this._SizeInKB = value;
                    this.SendPropertyChanged("SizeInKB");
                }
            }
        }
		
        /// <summary>
        /// A never-set count reads as null here, not 0, and null is saved as a NULL column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DownloadCount", DbType="Int")]
        public System.Nullable<int> DownloadCount
        {
            get
            {
                return this._DownloadCount;
            }
            set
            {
                // The nullable comparison is lifted: null against null counts as equal, and null
                // against any number counts as a change, so going from null to 0 raises both
                // events.
                if ((this._DownloadCount != value))
                {
                    this.SendPropertyChanging();
                    this._DownloadCount = value;
                    this.SendPropertyChanged("DownloadCount");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastModified", DbType="DateTime")]
        public System.Nullable<System.DateTime> LastModified
        {
            get
            {
                return this._LastModified;
            }
            set
            {
                if ((this._LastModified != value))
                {
                    this.SendPropertyChanging();
                    this._LastModified = value;
                    this.SendPropertyChanged("LastModified");
                }
            }
        }
		
        public event PropertyChangingEventHandler PropertyChanging;
		
        public event PropertyChangedEventHandler PropertyChanged;
		
        /// <summary>
        /// Runs before the field is written so a listener still sees the old value; the null check
        /// skips the call when nobody has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
		
        /// <summary>
        /// Raised after the write and carries the property's name, so a listener can tell which
        /// column changed.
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
