/*
 * Reads and writes property value rows through one LINQ data context per instance, looking them up
 * by row Guid, item ID or module ID. Create, Update and Delete queue a change, call SubmitChanges,
 * and on any exception call DiscardPendingChanges and return false. DeleteByModule has no such
 * catch.
 */
using torreNex.Data;
using System.Linq;
using System;
using System.Collections.Generic;

namespace torreNex.Business
{
    public class DBArticlePropertyValue
    {
        /// <summary>
        /// All methods share this context, so an entity loaded by GetOne stays tracked and Update
        /// can edit it in place before submitting.
        /// </summary>
        LinqArticle db = new LinqArticle();
       
        public torreNexPropertyValue GetOne(System.Guid guid)
        {
            var result = from p in db.torreNexPropertyValues where p.Guid == guid select p;
            // Returns null when no row has this Guid.
            return result.FirstOrDefault();
        }

        public List<torreNexPropertyValue> GetByArticleID(int articleID)
        {
            var result = from p in db.torreNexPropertyValues where p.ItemID == articleID select p;
            return result.ToList();
        }

        public List<torreNexPropertyValue> GetAll(int moduleID)
        {
            var result = from p in db.torreNexPropertyValues where p.ModuleID == moduleID select p;
            return result.ToList();
        }

        public bool Delete(System.Guid guid)
        {
            bool result = false;

            torreNexPropertyValue item = GetOne(guid);
            // An unknown Guid queues nothing, yet SubmitChanges still runs, so the method returns
            // true unless that call throws.
            if (item != null)
            {
                db.torreNexPropertyValues.DeleteOnSubmit(item);
            }

            try
            {
                db.SubmitChanges();
                result = true;
            }
            catch { db.DiscardPendingChanges(); }

            return result;
        }

        public bool Create(int moduleID, int itemID, Guid propertyGuid, string propertyValue)
        {
            bool result = false;
            // The row Guid is generated here rather than passed in, and the bool result does not
            // hand it back to the caller.
            torreNexPropertyValue newItem = new torreNexPropertyValue
            {
                ModuleID = moduleID,
                ItemID = itemID,
                Guid = System.Guid.NewGuid(),
                PropertyGuid = propertyGuid,
                PropertyValue = propertyValue
            };
            db.torreNexPropertyValues.InsertOnSubmit(newItem);

            try
            {
                db.SubmitChanges();
                result = true;
            }
            catch { db.DiscardPendingChanges(); }

            return result;
        }

        public bool Update(System.Guid guid, Guid propertyGuid, String propertyValue)
        {
            bool result = false;

            torreNexPropertyValue item = GetOne(guid);
            // An unknown Guid returns false without calling SubmitChanges.
            if (item != null)
            {
                item.PropertyGuid = propertyGuid;
                item.PropertyValue = propertyValue;
                try
                {
                    db.SubmitChanges();
                    result = true;
                }
                catch { db.DiscardPendingChanges(); }

            }
            return result;
        }

        public void DeleteByModule(int moduleID)
        {
            List<torreNexPropertyValue> items = this.GetAll(moduleID);
            // Exceptions from SubmitChanges reach the caller here, unlike in the other write
            // methods.
            db.torreNexPropertyValues.DeleteAllOnSubmit(items);   
            db.SubmitChanges();
        }

    }
}
