/*
 * Maps rows of dbo.torreNexComments, each a comment under a module with a publish flag and a
 * creation time, for LINQ to SQL change tracking. Setters raise PropertyChanging, then
 * PropertyChanged, only when the value differs. Unlike the article and category classes, this
 * class declares no associations, so nothing in this mapping ties a comment to an article.
 */
namespace torreNex.Business
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;

    /// <summary>
    /// A comment on an article, held back until it is published.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.torreNexComments")]
    public class torreNexComment : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Identity primary key assigned by the database; AutoSync.OnInsert copies it back after
        /// the insert.
        /// </summary>
        private int _BlogCommentID;

        private int _ModuleID;

        /// <summary>
        /// NOT NULL, and a new object starts at false, so a comment saved without setting it is
        /// unpublished.
        /// </summary>
        private bool _IsPublished;

        /// <summary>
        /// Must be set before insert: an unset value is DateTime.MinValue, which lies outside the
        /// SQL Server datetime range the column uses.
        /// </summary>
        private System.DateTime _DateCreated;

        public torreNexComment()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlogCommentID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int BlogCommentID
        {
            get
            {
                return this._BlogCommentID;
            }
            set
            {
                // Equal values skip both events, so the data context sees no change.
                if ((this._BlogCommentID != value))
                {
                    this.SendPropertyChanging();
                    this._BlogCommentID = value;
                    this.SendPropertyChanged("BlogCommentID");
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsPublished", DbType="Bit NOT NULL")]
        public bool IsPublished
        {
            get
            {
                return this._IsPublished;
            }
            set
            {
                if ((this._IsPublished != value))
                {
                    this.SendPropertyChanging();
                    this._IsPublished = value;
                    this.SendPropertyChanged("IsPublished");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreated", DbType="DateTime NOT NULL")]
        public System.DateTime DateCreated
        {
            get
            {
                return this._DateCreated;
            }
            set
            {
                if ((this._DateCreated != value))
                {
                    this.SendPropertyChanging();
                    this._DateCreated = value;
                    this.SendPropertyChanged("DateCreated");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// No subscriber means no event; the args object is shared and carries no name.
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
