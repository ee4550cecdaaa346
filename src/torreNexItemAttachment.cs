/*
 * Maps each row of dbo.torreNexItemAttachments, which holds a module number, an item number and a
 * file number side by side, to a change-tracked LINQ to SQL object. Field values arrive directly
 * from the database through each column's Storage setting. The property setters raise
 * PropertyChanging and PropertyChanged only when the assigned value differs from the stored one.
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
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.torreNexItemAttachments")]
    public class torreNexItemAttachment : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
        /// <summary>
        /// Shared empty-name args are reused for each changing notification, so no object is
        /// allocated per assignment.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _ID;
        
        private int _ModuleID;
        
        private int _ItemID;

        private int _FileID;

        public torreNexItemAttachment()
        {
        }
		
        /// <summary>
        /// ID is the identity key generated on insert; AutoSync.OnInsert copies it back into _ID
        /// once the row is submitted, and on a new object it stays 0 until then unless it is
        /// assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemID", DbType="Int NOT NULL")]
        public int ItemID
        {
            get
            {
                return this._ItemID;
            }
            set
            {
                if ((this._ItemID != value))
                {
                    this.SendPropertyChanging();
                    this._ItemID = value;
                    this.SendPropertyChanged("ItemID");
                }
            }
        }

	    /// <summary>
	    /// Unlike FileID in the attachment table, this column is a plain NOT NULL int rather than
	    /// an identity, so the value must be set before submitting; otherwise its default of 0 is
	    /// saved as is.
	    /// </summary>
	    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileID", DbType="Int NOT NULL")]
        public int FileID
        {
            get
            {
                return this._FileID;
            }
            set
            {
                // Equal values return early, so reassigning the same number marks nothing as
                // changed.
                if ((this._FileID != value))
                {
                    this.SendPropertyChanging();
                    this._FileID = value;
                    this.SendPropertyChanged("FileID");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
		
        public event PropertyChangedEventHandler PropertyChanged;
		
        /// <summary>
        /// Called before each write so listeners observe the old value; the null check skips
        /// raising the event when no handler is attached.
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
    }
}
