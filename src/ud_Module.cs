/*
 * Maps rows of the dbo.mp_Modules table to objects that LINQ to SQL can query and update. Each row
 * holds a module's title, role lists, cache time, visibility flags, personal-page options and
 * identifying GUIDs. As in the other entity classes here, materialization writes the private
 * fields directly through each column's Storage setting. Later assignments pass through setters
 * that compare against the current value and raise PropertyChanging before the write and
 * PropertyChanged after it. A column is read or written through this class only if it is declared
 * here with a ColumnAttribute.
 */
namespace torreNex.Business
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using mojoPortal.Business;

    /// <summary>
    /// Represents a table in the mojoPortal database
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mp_Modules")]
    public class ud_Module : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
        /// <summary>
        /// A single empty-name args object is reused for each PropertyChanging event; it signals a
        /// pending change without naming the property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// These backing fields hold the values LINQ to SQL loads. Nullable types mark columns that
        /// may be NULL, while plain int and bool map NOT NULL columns and default to 0 and false on
        /// a new object.
        /// </summary>
        private int _ModuleID;
        
        private System.Nullable<int> _SiteID;
        
        private int _ModuleDefID;
        
        private string _ModuleTitle;
        
        private string _AuthorizedEditRoles;
        
        private int _CacheTime;
        
        private System.Nullable<bool> _ShowTitle;
        
        private int _EditUserID;
        
        private bool _AvailableForMyPage;

	    private bool _AllowMultipleInstancesOnMyPage;
		
        private string _Icon;
        
        private System.Nullable<int> _CreatedByUserID;
        
        private System.Nullable<System.DateTime> _CreatedDate;
        
        private int _CountOfUseOnMyPage;
        
        private System.Nullable<System.Guid> _Guid;
        
        private System.Nullable<System.Guid> _FeatureGuid;
        
        private System.Nullable<System.Guid> _SiteGuid;
        
        private System.Nullable<System.Guid> _EditUserGuid;

        private bool _HideFromUnAuth;

	    private bool _HideFromAuth;

        private string _ViewRoles;

        private string _DraftEditRoles;

        public ud_Module()
        {
        }
		
        /// <summary>
        /// Identity primary key: the database generates it, and AutoSync.OnInsert reads it back
        /// into _ModuleID after the insert is submitted, so code that needs the new key must read
        /// it after SubmitChanges.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
        /// SiteID is nullable in both the field and the column, so a row may carry no site number;
        /// in the setter, null against a number counts as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SiteID", DbType="Int")]
        public System.Nullable<int> SiteID
        {
            get
            {
                return this._SiteID;
            }
            set
            {
                if ((this._SiteID != value))
                {
                    this.SendPropertyChanging();
                    this._SiteID = value;
                    this.SendPropertyChanged("SiteID");
                }
            }
        }
		
        /// <summary>
        /// ModuleDefID is a required int with no association declared here, so LINQ to SQL loads it
        /// as a plain number and no linked object is reachable through this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleDefID", DbType="Int NOT NULL")]
        public int ModuleDefID
        {
            get
            {
                return this._ModuleDefID;
            }
            set
            {
                if ((this._ModuleDefID != value))
                {
                    this.SendPropertyChanging();
                    this._ModuleDefID = value;
                    this.SendPropertyChanged("ModuleDefID");
                }
            }
        }
		
        /// <summary>
        /// ModuleTitle has no CanBeNull setting and its column allows NULL, so null is a valid
        /// title, and assigning null over null raises no events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleTitle", DbType="NVarChar(255)")]
        public string ModuleTitle
        {
            get
            {
                return this._ModuleTitle;
            }
            set
            {
                if ((this._ModuleTitle != value))
                {
                    this.SendPropertyChanging();
                    this._ModuleTitle = value;
                    this.SendPropertyChanged("ModuleTitle");
                }
            }
        }
		
        /// <summary>
        /// NVarChar(MAX) holds the role list as one string of unbounded length; this class stores
        /// it as given and neither splits nor checks it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AuthorizedEditRoles", DbType="NVarChar(MAX)")]
        public string AuthorizedEditRoles
        {
            get
            {
                return this._AuthorizedEditRoles;
            }
            set
            {
                // String != compares text, so only a different role string raises events; a
                // difference in case or order alone still counts as a change.
                if ((this._AuthorizedEditRoles != value))
                {
                    this.SendPropertyChanging();
                    this._AuthorizedEditRoles = value;
                    this.SendPropertyChanged("AuthorizedEditRoles");
                }
            }
        }
		
        /// <summary>
        /// CacheTime is NOT NULL, so a new object saves 0 unless it is assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CacheTime", DbType="Int NOT NULL")]
        public int CacheTime
        {
            get
            {
                return this._CacheTime;
            }
            set
            {
                if ((this._CacheTime != value))
                {
                    this.SendPropertyChanging();
                    this._CacheTime = value;
                    this.SendPropertyChanged("CacheTime");
                }
            }
        }
		
        /// <summary>
        /// Bit maps to a nullable bool, which gives three states: true, false, and null when the
        /// column is unset.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShowTitle", DbType="Bit")]
        public System.Nullable<bool> ShowTitle
        {
            get
            {
                return this._ShowTitle;
            }
            set
            {
                if ((this._ShowTitle != value))
                {
                    this.SendPropertyChanging();
                    this._ShowTitle = value;
                    this.SendPropertyChanged("ShowTitle");
                }
            }
        }
		
        /// <summary>
        /// EditUserID is a required int while EditUserGuid further down is a nullable GUID; the two
        /// are set independently, and nothing here keeps them in step.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EditUserID", DbType="Int NOT NULL")]
        public int EditUserID
        {
            get
            {
                return this._EditUserID;
            }
            set
            {
                if ((this._EditUserID != value))
                {
                    this.SendPropertyChanging();
                    this._EditUserID = value;
                    this.SendPropertyChanged("EditUserID");
                }
            }
        }
		
        /// <summary>
        /// Bit NOT NULL columns map to plain bool, so a new object submits false for these flags
        /// unless they are assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AvailableForMyPage", DbType="Bit NOT NULL")]
        public bool AvailableForMyPage
        {
            get
            {
                return this._AvailableForMyPage;
            }
            set
            {
                if ((this._AvailableForMyPage != value))
                {
                    this.SendPropertyChanging();
                    this._AvailableForMyPage = value;
                    this.SendPropertyChanged("AvailableForMyPage");
                }
            }
        }
		
        /// <summary>
        /// AllowMultipleInstancesOnMyPage is stored separately from AvailableForMyPage, and the
        /// class checks no combination of the two.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllowMultipleInstancesOnMyPage", DbType="Bit NOT NULL")]
        public bool AllowMultipleInstancesOnMyPage
        {
            get
            {
                return this._AllowMultipleInstancesOnMyPage;
            }
            set
            {
                if ((this._AllowMultipleInstancesOnMyPage != value))
                {
                    this.SendPropertyChanging();
                    this._AllowMultipleInstancesOnMyPage = value;
                    this.SendPropertyChanged("AllowMultipleInstancesOnMyPage");
                }
            }
        }
		
        /// <summary>
        /// Icon is an optional column, so null is an allowed value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Icon", DbType="NVarChar(255)")]
        public string Icon
        {
            get
            {
                return this._Icon;
            }
            set
            {
                if ((this._Icon != value))
                {
                    this.SendPropertyChanging();
                    this._Icon = value;
                    this.SendPropertyChanged("Icon");
                }
            }
        }
		
        /// <summary>
        /// CreatedByUserID is nullable while EditUserID is not, so a row may lack a creator number
        /// but always has an edit user number.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedByUserID", DbType="Int")]
        public System.Nullable<int> CreatedByUserID
        {
            get
            {
                return this._CreatedByUserID;
            }
            set
            {
                if ((this._CreatedByUserID != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedByUserID = value;
                    this.SendPropertyChanged("CreatedByUserID");
                }
            }
        }
		
        /// <summary>
        /// CreatedDate uses lifted value equality in the setter, so setting the same instant again
        /// raises nothing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> CreatedDate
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
		
        /// <summary>
        /// This count is stored exactly as given; the class never changes it on its own, so callers
        /// are responsible for keeping it current.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountOfUseOnMyPage", DbType="Int NOT NULL")]
        public int CountOfUseOnMyPage
        {
            get
            {
                return this._CountOfUseOnMyPage;
            }
            set
            {
                if ((this._CountOfUseOnMyPage != value))
                {
                    this.SendPropertyChanging();
                    this._CountOfUseOnMyPage = value;
                    this.SendPropertyChanged("CountOfUseOnMyPage");
                }
            }
        }
		
        /// <summary>
        /// The property is named Guid, so inside this class the simple name Guid would resolve to
        /// this property rather than the type; that is why every GUID field and property spells out
        /// System.Guid.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Guid", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> Guid
        {
            get
            {
                return this._Guid;
            }
            set
            {
                // Nullable Guid comparison is lifted: two nulls are equal, and null against any
                // GUID value is a change.
                if ((this._Guid != value))
                {
                    this.SendPropertyChanging();
                    this._Guid = value;
                    this.SendPropertyChanged("Guid");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeatureGuid", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> FeatureGuid
        {
            get
            {
                return this._FeatureGuid;
            }
            set
            {
                if ((this._FeatureGuid != value))
                {
                    this.SendPropertyChanging();
                    this._FeatureGuid = value;
                    this.SendPropertyChanged("FeatureGuid");
                }
            }
        }
		
        /// <summary>
        /// SiteGuid and SiteID are separate columns, and setting one leaves the other as it was.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SiteGuid", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> SiteGuid
        {
            get
            {
                return this._SiteGuid;
            }
            set
            {
                if ((this._SiteGuid != value))
                {
                    this.SendPropertyChanging();
                    this._SiteGuid = value;
                    this.SendPropertyChanged("SiteGuid");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EditUserGuid", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> EditUserGuid
        {
            get
            {
                return this._EditUserGuid;
            }
            set
            {
                if ((this._EditUserGuid != value))
                {
                    this.SendPropertyChanging();
                    this._EditUserGuid = value;
                    this.SendPropertyChanged("EditUserGuid");
                }
            }
        }
		
        /// <summary>
        /// HideFromUnAuth and HideFromAuth are two separate NOT NULL flags, and nothing here stops
        /// both from being true at once.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HideFromUnAuth", DbType="Bit NOT NULL")]
        public bool HideFromUnAuth
        {
            get
            {
                return this._HideFromUnAuth;
            }
            set
            {
                if ((this._HideFromUnAuth != value))
                {
                    this.SendPropertyChanging();
                    this._HideFromUnAuth = value;
                    this.SendPropertyChanged("HideFromUnAuth");
                }
            }
        }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HideFromAuth", DbType="Bit NOT NULL")]
        public bool HideFromAuth
        {
            get
            {
                return this._HideFromAuth;
            }
            set
            {
                if ((this._HideFromAuth != value))
                {
                    this.SendPropertyChanging();
                    this._HideFromAuth = value;
                    this.SendPropertyChanged("HideFromAuth");
                }
            }
        }
		
        /// <summary>
        /// ViewRoles and DraftEditRoles, like AuthorizedEditRoles, are free-length strings that
        /// this class passes through unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ViewRoles", DbType="NVarChar(MAX)")]
        public string ViewRoles
        {
            get
            {
                return this._ViewRoles;
            }
            set
            {
                if ((this._ViewRoles != value))
                {
                    this.SendPropertyChanging();
                    this._ViewRoles = value;
                    this.SendPropertyChanged("ViewRoles");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DraftEditRoles", DbType="NVarChar(MAX)")]
        public string DraftEditRoles
        {
            get
            {
                return this._DraftEditRoles;
            }
            set
            {
                if ((this._DraftEditRoles != value))
                {
                    this.SendPropertyChanging();
                    this._DraftEditRoles = value;
                    this.SendPropertyChanged("DraftEditRoles");
                }
            }
        }
		
        public event PropertyChangingEventHandler PropertyChanging;
		
        public event PropertyChangedEventHandler PropertyChanged;
		
        /// <summary>
        /// Raised before the field changes so a tracker can copy the old state; the method is
        /// virtual so a derived class can extend or replace the notification.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
		
        /// <summary>
        /// A new PropertyChangedEventArgs is built on each call because it carries the specific
        /// property name, unlike the shared changing args.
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
