/*
 * Maps one row of dbo.torreNex, an article of a module, to an object that LINQ to SQL can track
 * and write. Each property setter does nothing when the new value equals the old one. Otherwise it
 * raises PropertyChanging before storing the value and PropertyChanged with the property name
 * after; this is how the data context learns that a row must be updated. ItemID is an identity key
 * the database fills on insert. The torreNexItemCategories set keeps the article's category links
 * in step with their back-references through the attach and detach handlers.
 */
namespace torreNex.Business
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;

    /// <summary>
    /// An article of a module; its categories are reached through torreNexItemCategories.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.torreNex")]
    public class torreNex : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// One shared, nameless args object serves every PropertyChanging event of every instance;
        /// only PropertyChanged carries the property name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Holds 0 until the row is inserted and the identity value is synced back.
        /// </summary>
        private int _ItemID;

        private int _ModuleID;

        private string _Heading;

        private string _Abstract;

        private string _Description;

        private string _Tag;

        private System.DateTime _StartDate;

        private System.DateTime _CreatedDate;

        private bool _IsPublished;

        private bool _IsHot;

        private int _HitCount;

        private int _CommentCount;

        /// <summary>
        /// Created once in the constructor and never replaced; the property setter only reassigns
        /// its contents.
        /// </summary>
        private EntitySet<torreNexItemCategory> _torreNexItemCategories;

        public torreNex()
        {
            // Wires the attach and detach handlers, so adding a link to the set sets its torreNex
            // reference and removing one clears it.
            this._torreNexItemCategories = new EntitySet<torreNexItemCategory>(new Action<torreNexItemCategory>(this.attach_torreNexItemCategories), new Action<torreNexItemCategory>(this.detach_torreNexItemCategories));
        }

        /// <summary>
        /// IsDbGenerated leaves this column to the database on insert. AutoSync.OnInsert copies the
        /// new value back after SubmitChanges, which Program relies on when it reads
        /// articles[0].ItemID.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int ItemID
        {
            get
            {
                return this._ItemID;
            }
            set
            {
                // The equality check keeps a repeated assignment from raising events, so setting a
                // field to its current value leaves the entity unchanged for the data context.
                if ((this._ItemID != value))
                {
                    // Raised before the store, so a listener still sees the old value.
                    this.SendPropertyChanging();
                    this._ItemID = value;
                    this.SendPropertyChanged("ItemID");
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
        /// CanBeNull=false matches the NOT NULL column: a null Heading cannot be saved.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Heading", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
        public string Heading
        {
            get
            {
                return this._Heading;
            }
            set
            {
                if ((this._Heading != value))
                {
                    this.SendPropertyChanging();
                    this._Heading = value;
                    this.SendPropertyChanged("Heading");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Abstract", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        public string Abstract
        {
            get
            {
                return this._Abstract;
            }
            set
            {
                if ((this._Abstract != value))
                {
                    this.SendPropertyChanging();
                    this._Abstract = value;
                    this.SendPropertyChanged("Abstract");
                }
            }
        }

        /// <summary>
        /// UpdateCheck.Never leaves this NText column out of the optimistic concurrency check on
        /// updates and deletes. A change made elsewhere to Description therefore does not cause a
        /// conflict.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NText NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
        /// Free tag text; Program's rows hold comma-separated tags such as "Hà Nội, Giao thông".
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tag", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
        public string Tag
        {
            get
            {
                return this._Tag;
            }
            set
            {
                if ((this._Tag != value))
                {
                    this.SendPropertyChanging();
                    this._Tag = value;
                    this.SendPropertyChanged("Tag");
                }
            }
        }

        /// <summary>
        /// Kept apart from CreatedDate: Program sets StartDate hours into the past, while
        /// CreatedDate is the time of insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="DateTime NOT NULL")]
        public System.DateTime StartDate
        {
            get
            {
                return this._StartDate;
            }
            set
            {
                if ((this._StartDate != value))
                {
                    this.SendPropertyChanging();
                    this._StartDate = value;
                    this.SendPropertyChanged("StartDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedDate", DbType="DateTime NOT NULL")]
        public System.DateTime CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                if ((this._CreatedDate != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedDate = value;
                    this.SendPropertyChanged("CreatedDate");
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

        /// <summary>
        /// IsHot, HitCount and CommentCount are NOT NULL, and Program's helper never sets them. New
        /// rows therefore take false and 0 from the C# defaults.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsHot", DbType="Bit NOT NULL")]
        public bool IsHot
        {
            get
            {
                return this._IsHot;
            }
            set
            {
                if ((this._IsHot != value))
                {
                    this.SendPropertyChanging();
                    this._IsHot = value;
                    this.SendPropertyChanged("IsHot");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HitCount", DbType="Int NOT NULL")]
        public int HitCount
        {
            get
            {
                return this._HitCount;
            }
            set
            {
                if ((this._HitCount != value))
                {
                    this.SendPropertyChanging();
                    this._HitCount = value;
                    this.SendPropertyChanged("HitCount");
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
                    this.SendPropertyChanging();
                    this._CommentCount = value;
                    this.SendPropertyChanged("CommentCount");
                }
            }
        }

        /// <summary>
        /// The item-category links on ItemID; adding or removing one sets or clears its torreNex reference.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="torreNex_torreNexItemCategory", Storage="_torreNexItemCategories", ThisKey="ItemID", OtherKey="ItemID")]
        public EntitySet<torreNexItemCategory> torreNexItemCategories
        {
            get
            {
                return this._torreNexItemCategories;
            }
            set
            {
                // Assign replaces the set's contents with those of value; entries that leave or
                // enter go through the detach and attach handlers.
                this._torreNexItemCategories.Assign(value);
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscriber the event is null, and nothing is raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Creates a new args object on each call, carrying the name of the property that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanging on the article before pointing the link's torreNex reference at
        /// it.
        /// </summary>
        private void attach_torreNexItemCategories(torreNexItemCategory entity)
        {
            this.SendPropertyChanging();
            entity.torreNex = this;
        }

        private void detach_torreNexItemCategories(torreNexItemCategory entity)
        {
            // Gives the same notice on removal; the link then loses its reference to this article.
            this.SendPropertyChanging();
            entity.torreNex = null;
        }
    }
}
