/*
 * Maps one row of dbo.torreNexItemCategories, the link that places an article (torreNex) in a
 * category (torreNexCategory). Scalar setters skip equal values and otherwise run the partial
 * Changing hook, raise PropertyChanging, store the value, raise PropertyChanged and run the
 * Changed hook. This order lets LINQ to SQL change tracking see the old value before it is
 * replaced. The two association properties keep the foreign-key fields and both parents'
 * torreNexItemCategories collections in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace torreNex.Business
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.torreNexItemCategories")]
	public partial class torreNexItemCategory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		
		private int _ID;
		
		private int _ItemID;
		
		private int _CategoryID;
		
		/// <summary>
		/// Default EntityRef values start unloaded, so HasLoadedOrAssignedValue stays false until
		/// the reference is loaded or assigned, which is what lets the raw key setters run.
		/// </summary>
		private EntityRef<torreNexCategory> _torreNexCategory;
		
		private EntityRef<torreNex> _torreNex;
		
		#region Extensibility Method Declarations
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnItemIDChanging(int value);
		partial void OnItemIDChanged();
		partial void OnCategoryIDChanging(int value);
		partial void OnCategoryIDChanged();
    	#endregion

		
		public torreNexItemCategory()
		{
			this._torreNexCategory = default(EntityRef<torreNexCategory>);
			this._torreNex = default(EntityRef<torreNex>);
			OnCreated();
		}
		
		/// <summary>
		/// The database generates the key, and AutoSync OnInsert copies it back into ID after the
		/// insert, so a new link reads 0 until it is submitted.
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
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
					// Once the article reference is loaded or assigned, the raw key is fixed;
					// change the torreNex property instead, which keeps both in step.
					if (this._torreNex.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnItemIDChanging(value);
					this.SendPropertyChanging();
					this._ItemID = value;
					this.SendPropertyChanged("ItemID");
					this.OnItemIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CategoryID", DbType="Int NOT NULL")]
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
					// Same rule as ItemID: after the category reference is in use, only the
					// torreNexCategory property may change the key.
					if (this._torreNexCategory.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCategoryIDChanging(value);
					this.SendPropertyChanging();
					this._CategoryID = value;
					this.SendPropertyChanged("CategoryID");
					this.OnCategoryIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="torreNexCategory_torreNexItemCategory", Storage="_torreNexCategory", ThisKey="CategoryID", OtherKey="CategoryID", IsForeignKey=true)]
		public torreNexCategory torreNexCategory
		{
			get
			{
				return this._torreNexCategory.Entity;
			}
			set
			{
				torreNexCategory previousValue = this._torreNexCategory.Entity;
				// Also runs when the reference was never loaded, so assigning null then still
				// resets CategoryID to 0.
				if (((previousValue != value) 
							|| (this._torreNexCategory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._torreNexCategory.Entity = null;
						previousValue.torreNexItemCategories.Remove(this);
					}
					this._torreNexCategory.Entity = value;
					if ((value != null))
					{
						value.torreNexItemCategories.Add(this);
						// Writes the field rather than the CategoryID property, so the
						// already-has-value guard and the CategoryID hooks are bypassed; assigning
						// a category whose CategoryID is 7 sets this link's CategoryID to 7.
						this._CategoryID = value.CategoryID;
					}
					else
					{
						this._CategoryID = default(int);
					}
					this.SendPropertyChanged("torreNexCategory");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="torreNex_torreNexItemCategory", Storage="_torreNex", ThisKey="ItemID", OtherKey="ItemID", IsForeignKey=true)]
		public torreNex torreNex
		{
			get
			{
				return this._torreNex.Entity;
			}
			set
			{
				torreNex previousValue = this._torreNex.Entity;
				// Same pattern as torreNexCategory: the old article's collection loses this link,
				// the new one gains it, and ItemID follows the new article's ItemID or becomes 0
				// for null.
				if (((previousValue != value) 
							|| (this._torreNex.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._torreNex.Entity = null;
						previousValue.torreNexItemCategories.Remove(this);
					}
					this._torreNex.Entity = value;
					if ((value != null))
					{
						value.torreNexItemCategories.Add(this);
						this._ItemID = value.ItemID;
					}
					else
					{
						this._ItemID = default(int);
					}
					this.SendPropertyChanged("torreNex");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
			{
				// One shared args object with an empty property name is sent for every change
				// instead of naming the property.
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
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
