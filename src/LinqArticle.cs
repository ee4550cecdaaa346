using System.Configuration;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace torreNex.Business
{
    internal class LinqArticle : ArticleDataContext
    {
        /// <summary>
        /// Connects through the MSSQLConnectionString app setting; a missing key passes null to the
        /// base constructor.
        /// </summary>
        public LinqArticle()
            : base(ConfigurationManager.AppSettings["MSSQLConnectionString"])
        {

        }

        /// <summary>
        /// Takes back what a failed SubmitChanges left pending, so the next submit on this context
        /// does not send it again: new rows are dropped, rows queued for delete are kept, and
        /// changed rows get back the values they were read with.
        /// </summary>
        public void DiscardPendingChanges()
        {
            ChangeSet pending = GetChangeSet();
            foreach (object entity in pending.Inserts)
                GetTable(entity.GetType()).DeleteOnSubmit(entity);
            foreach (object entity in pending.Deletes)
                GetTable(entity.GetType()).InsertOnSubmit(entity);
            foreach (object entity in pending.Updates)
            {
                object current = entity, original = GetTable(entity.GetType()).GetOriginalEntityState(entity);
                foreach (MetaDataMember member in Mapping.GetMetaType(entity.GetType()).PersistentDataMembers)
                {
                    if (!member.IsAssociation)
                        member.StorageAccessor.SetBoxedValue(ref current, member.StorageAccessor.GetBoxedValue(original));
                }
            }
        }
    }
}
