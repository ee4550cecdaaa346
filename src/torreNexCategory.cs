/*
 * Maps rows of dbo.torreNexCategories, the categories of a module's articles, for LINQ to SQL
 * change tracking. The categories form a tree through ParentID, with 0 at the roots. The tree
 * exists here only as a column value, with no association from a category to its parent. Setters
 * raise PropertyChanging and PropertyChanged only when the value differs. The
 * torreNexItemCategories set keeps each link's torreNexCategory reference in step as links are
 * added or removed.
 */
namespace torreNex.Business
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;

    /// <summary>
    /// An article category; ParentID 0 marks a root category.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.torreNexCategories")]
    public class torreNexCategory : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Identity key; holds 0 until the row is inserted, then the value is synced back.
        /// </summary>
        private int _CategoryID;

        private int _ModuleID;

        private string _Category;

        /// <summary>
        /// Nullable, unlike the other dates in these tables, so a category may have no
        /// LastModified.
        /// </summary>
        private System.Nullable<System.DateTime> _LastModified;

        /// <summary>
        /// Holds 0 for a root and otherwise the CategoryID of the parent; in Program, Giao thông
        /// holds the ID of Thời sự.
        /// </summary>
        private int _ParentID;

        private int _SortOrder;

        private string _ImageUrl;

        private string _Description;

        private EntitySet<torreNexItemCategory> _torreNexItemCategories;

        public torreNexCategory()
        {
            // Attach and detach handlers keep the set and each link's torreNexCategory reference
            // in step.
            this._torreNexItemCategories = new EntitySet<torreNexItemCategory>(new Action<torreNexItemCategory>(this.attach_torreNexItemCategories), new Action<torreNexItemCategory>(this.detach_torreNexItemCategories));
        }

        /// <summary>
        /// IsDbGenerated with AutoSync.OnInsert: the database supplies the value, and it is copied
        /// back after the insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CategoryID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int CategoryID
        {
            get
            {
                return this._CategoryID;
            }
            set
            {
                if ((this._CategoryID != value))
                {
                    this.SendPropertyChanging();
                    this._CategoryID = value;
                    this.SendPropertyChanged("CategoryID");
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Category", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
        public string Category
        {
            get
            {
                return this._Category;
            }
            set
            {
                if ((this._Category != value))
                {
                    this.SendPropertyChanging();
                    this._Category = value;
                    this.SendPropertyChanged("Category");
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
                // The lifted != on a nullable DateTime counts null against a date as a change and
                // null against null as no change, so only a real change raises the events.
                if ((this._LastModified != value))
                {
                    this.SendPropertyChanging();
                    this._LastModified = value;
                    this.SendPropertyChanged("LastModified");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentID", DbType="Int NOT NULL")]
        public int ParentID
        {
            get
            {
                return this._ParentID;
            }
            set
            {
                if ((this._ParentID != value))
                {
                    this.SendPropertyChanging();
                    this._ParentID = value;
                    this.SendPropertyChanged("ParentID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortOrder", DbType="Int NOT NULL")]
        public int SortOrder
        {
            get
            {
                return this._SortOrder;
            }
            set
            {
                if ((this._SortOrder != value))
                {
                    this.SendPropertyChanging();
                    this._SortOrder = value;
                    this.SendPropertyChanged("SortOrder");
                }
            }
        }

        /// <summary>
        /// ImageUrl and Description have neither NOT NULL nor CanBeNull=false, so both may be saved
        /// as null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImageUrl", DbType="NVarChar(255)")]
        public string ImageUrl
        {
            get
            {
                return this._ImageUrl;
            }
            set
            {
                if ((this._ImageUrl != value))
                {
                    this.SendPropertyChanging();
                    this._ImageUrl = value;
                    this.SendPropertyChanged("ImageUrl");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if ((this._Description != value))
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// The item-category links on CategoryID; adding or removing one sets or clears its torreNexCategory reference.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="torreNexCategory_torreNexItemCategory", Storage="_torreNexItemCategories", ThisKey="CategoryID", OtherKey="CategoryID")]
        public EntitySet<torreNexItemCategory> torreNexItemCategories
        {
            get
            {
                return this._torreNexItemCategories;
            }
            set
            {
                // Assign replaces the contents; each entry moved in or out runs attach or detach.
                this._torreNexItemCategories.Assign(value);
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is subscribed; the shared args carry no property name.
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

        private void attach_torreNexItemCategories(torreNexItemCategory entity)
        {
            this.SendPropertyChanging();
            // Notifies that this category is changing, then points the added link at it.
            entity.torreNexCategory = this;
        }

        private void detach_torreNexItemCategories(torreNexItemCategory entity)
        {
            this.SendPropertyChanging();
            // Clears the removed link's reference to this category after the notice.
            entity.torreNexCategory = null;
        }
    }
}
