/*
 * Maps rows of dbo.torreNexProperties, the definitions of extra fields a module's articles can
 * carry, for LINQ to SQL change tracking. Each row is keyed by a Guid the caller supplies rather
 * than by an identity column. torreNexPropertyValue rows refer back to that Guid through their
 * PropertyGuid. Setters raise PropertyChanging before a store and PropertyChanged after it, and
 * skip both when the value is unchanged.
 */
namespace torreNex.Business
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;

    /// <summary>
    /// A property definition of a module's articles.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.torreNexProperties")]
    public class torreNexProperty : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Primary key without IsDbGenerated: the database does not fill it, so it must be
        /// assigned, for example from Guid.NewGuid, before the row is inserted.
        /// </summary>
        private System.Guid _Guid;

        private int _ModuleID;

        /// <summary>
        /// The property's display name; NOT NULL with CanBeNull=false, so null cannot be saved.
        /// </summary>
        private string _Property;

        /// <summary>
        /// Optional unit text of up to 50 characters.
        /// </summary>
        private string _Unit;

        /// <summary>
        /// NOT NULL ordering value; a new object starts at 0.
        /// </summary>
        private int _OrderNumber;

        private string _PropertyType;

        /// <summary>
        /// NVarChar(MAX) and nullable; the mapping puts no constraint on its format.
        /// </summary>
        private string _PropertyDef;

        private string _Position;

        /// <summary>
        /// NOT NULL flag; false unless set.
        /// </summary>
        private bool _ShowPropertyName;

        public torreNexProperty()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Guid", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        public System.Guid Guid
        {
            get
            {
                return this._Guid;
            }
            set
            {
                // Guid compares by value, so assigning an equal Guid raises nothing.
                if ((this._Guid != value))
                {
                    this.SendPropertyChanging();
                    this._Guid = value;
                    this.SendPropertyChanged("Guid");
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Property", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
        public string Property
        {
            get
            {
                return this._Property;
            }
            set
            {
                if ((this._Property != value))
                {
                    this.SendPropertyChanging();
                    this._Property = value;
                    this.SendPropertyChanged("Property");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(50)")]
        public string Unit
        {
            get
            {
                return this._Unit;
            }
            set
            {
                if ((this._Unit != value))
                {
                    this.SendPropertyChanging();
                    this._Unit = value;
                    this.SendPropertyChanged("Unit");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderNumber", DbType="Int NOT NULL")]
        public int OrderNumber
        {
            get
            {
                return this._OrderNumber;
            }
            set
            {
                if ((this._OrderNumber != value))
                {
                    this.SendPropertyChanging();
                    this._OrderNumber = value;
                    this.SendPropertyChanged("OrderNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyType", DbType="NVarChar(50)")]
        public string PropertyType
        {
            get
            {
                return this._PropertyType;
            }
            set
            {
                if ((this._PropertyType != value))
                {
                    this.SendPropertyChanging();
                    this._PropertyType = value;
                    this.SendPropertyChanged("PropertyType");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyDef", DbType="NVarChar(MAX)")]
        public string PropertyDef
        {
            get
            {
                return this._PropertyDef;
            }
            set
            {
                if ((this._PropertyDef != value))
                {
                    this.SendPropertyChanging();
                    this._PropertyDef = value;
                    this.SendPropertyChanged("PropertyDef");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position", DbType="NVarChar(50)")]
        public string Position
        {
            get
            {
                return this._Position;
            }
            set
            {
                if ((this._Position != value))
                {
                    this.SendPropertyChanging();
                    this._Position = value;
                    this.SendPropertyChanged("Position");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShowPropertyName", DbType="Bit NOT NULL")]
        public bool ShowPropertyName
        {
            get
            {
                return this._ShowPropertyName;
            }
            set
            {
                if ((this._ShowPropertyName != value))
                {
                    this.SendPropertyChanging();
                    this._ShowPropertyName = value;
                    this.SendPropertyChanged("ShowPropertyName");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is null when no one subscribes, and then nothing is raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds new args carrying the property name for each notice.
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
