/*
 * Maps the dblandarel database for LINQ to SQL and exposes one change-tracked Table property per
 * mapped entity type, each fetched through GetTable when read. Every constructor passes a
 * connection (a string or an IDbConnection) and a mapping source to DataContext, then calls the
 * OnCreated hook, which a partial declaration may implement. Entity classes such as
 * torreNexItemCategory and torreNexStat carry the attributes that the attribute mapping source
 * reads.
 */
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Linq.Expressions;
namespace torreNex.Business
{
	[System.Data.Linq.Mapping.DatabaseAttribute(Name="dblandarel")]
	public partial class ArticleDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One attribute-based mapping source is shared by every context built without an explicit
		/// one, so the mapping model is built per type rather than per instance.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		#region Extensibility Method Declarations
		partial void OnCreated();
		#endregion

        /// Constructor
        public ArticleDataContext() : 
                base(global::torreNex.Business.Properties.Settings.Default.dblandarelConnectionString, mappingSource)
        {
            OnCreated();
        }
		public ArticleDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public ArticleDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// The parameter shadows the static field here, so the caller's mapping source, not the
		/// shared attribute source, reaches the base constructor.
		/// </summary>
		public ArticleDataContext(string connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public ArticleDataContext(System.Data.IDbConnection connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<torreNexStat> torreNexStats
		{
			get
			{
				return this.GetTable<torreNexStat>();
			}
		}
		
		public System.Data.Linq.Table<torreNexItemCategory> torreNexItemCategories
		{
			get
			{
				return this.GetTable<torreNexItemCategory>();
			}
		}
		
		public System.Data.Linq.Table<ud_Module> ud_Modules
		{
			get
			{
				return this.GetTable<ud_Module>();
			}
		}
		
		public System.Data.Linq.Table<torreNexItemAttachment> torreNexItemAttachments
		{
			get
			{
				return this.GetTable<torreNexItemAttachment>();
			}
		}
		
		public System.Data.Linq.Table<torreNexAttachment> torreNexAttachments
		{
			get
			{
				return this.GetTable<torreNexAttachment>();
			}
		}
		
		public System.Data.Linq.Table<torreNexCategory> torreNexCategories
		{
			get
			{
				return this.GetTable<torreNexCategory>();
			}
		}
		
		public System.Data.Linq.Table<torreNex> torreNexs
		{
			get
			{
				return this.GetTable<torreNex>();
			}
		}
		
		public System.Data.Linq.Table<torreNexPropertyValue> torreNexPropertyValues
		{
			get
			{
				return this.GetTable<torreNexPropertyValue>();
			}
		}
		
		public System.Data.Linq.Table<torreNexProperty> torreNexProperties
		{
			get
			{
				return this.GetTable<torreNexProperty>();
			}
		}
		
		public System.Data.Linq.Table<torreNexComment> torreNexComments
		{
			get
			{
				return this.GetTable<torreNexComment>();
			}
		}
	}
}
#pragma warning restore 1591
