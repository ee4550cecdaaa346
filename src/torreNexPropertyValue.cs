/*
 * Maps rows of dbo.torreNexPropertyValues, each holding one article's value for one property
 * definition, for LINQ to SQL change tracking. The row names its article by ItemID and its
 * definition by PropertyGuid, but neither link is declared as an association. Matching them to
 * torreNex.ItemID and torreNexProperty.Guid therefore rests on the values the caller writes.
 * Setters notify only on a real change.
 */
namespace torreNex.Business
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;

    /// <summary>
    /// The value one article holds for one property.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.torreNexPropertyValues")]
    public class torreNexPropertyValue : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// The row's own key, supplied by the caller, since IsDbGenerated is not set.
        /// </summary>
        private System.Guid _Guid;

        private int _ModuleID;

        /// <summary>
        /// A plain Int column that is neither a key nor generated here; it holds the ItemID of the
        /// article.
        /// </summary>
        private int _ItemID;

        /// <summary>
        /// The Guid of the torreNexProperty this value belongs to.
        /// </summary>
        private System.Guid _PropertyGuid;

        /// <summary>
        /// The value as text of any length, or null; this mapping enforces no type from the
        /// definition.
        /// </summary>
        private string _PropertyValue;

        public torreNexPropertyValue()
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemID", DbType="Int NOT NULL")]
        public int ItemID
        {
            get
            {
                return this._ItemID;
            }
            set
            {
                // Changing ItemID moves the value to another article; like every setter, it
                // notifies only on a new value.
                if ((this._ItemID != value))
                {
                    this.SendPropertyChanging();
                    this._ItemID = value;
                    this.SendPropertyChanged("ItemID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyGuid", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid PropertyGuid
        {
            get
            {
                return this._PropertyGuid;
            }
            set
            {
                if ((this._PropertyGuid != value))
                {
                    this.SendPropertyChanging();
                    this._PropertyGuid = value;
                    this.SendPropertyChanged("PropertyGuid");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyValue", DbType="NVarChar(MAX)")]
        public string PropertyValue
        {
            get
            {
                return this._PropertyValue;
            }
            set
            {
                if ((this._PropertyValue != value))
                {
                    this.SendPropertyChanging();
                    this._PropertyValue = value;
                    this.SendPropertyChanged("PropertyValue");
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
