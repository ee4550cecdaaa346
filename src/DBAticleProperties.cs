using torreNex.Data;
using System.Linq;
using System;
using System.Collections.Generic;

namespace torreNex.Business
{
    /// <summary>
    /// Data access for property definitions. Each instance owns its own LinqArticle context, so
    /// changes made through one instance are not seen as pending by another.
    /// </summary>
    public class DBAticleProperties
    {
        LinqArticle db = new LinqArticle();

        /// <summary>
        /// Gets a single torreNexProperty record by Guid.
        /// </summary>
        /// <param name="guid">The Guid uniquely identifying this record.</param>
        public torreNexProperty GetOne(System.Guid guid)
        {
            var result = from p in db.torreNexProperties where p.Guid == guid select p;
            return result.FirstOrDefault();
        }

        /// <summary>
        /// Gets a collection containing all torreNexProperty records of a module.
        /// </summary>
        public List<torreNexProperty> GetAll(int moduleID)
        {
            // Sorted by Position first, then OrderNumber, so OrderNumber only ranks properties
            // within the same Position.
            var result = from p in db.torreNexProperties where p.ModuleID.Equals(moduleID) orderby p.Position, p.OrderNumber select p;
            return result.ToList();
        }

        /// <summary>
        /// Deletes an torreNexProperty record.
        /// </summary>
        /// <param name="guid">the row guid</param>
        public bool Delete(System.Guid guid)
        {
            bool result = false;

            // Values are queued for deletion before the property itself so both removals go in the
            // same SubmitChanges call and the property never outlives its values.
            List<torreNexPropertyValue> propertyValues = db.torreNexPropertyValues.Where(p => p.PropertyGuid == guid).ToList();
            db.torreNexPropertyValues.DeleteAllOnSubmit(propertyValues);


            // A missing property is not an error: any queued values are still deleted and the
            // method can still return true.
            torreNexProperty item = GetOne(guid);
            if (item != null)
            {
                db.torreNexProperties.DeleteOnSubmit(item);
            }

            try
            {
                // Returns false on any exception instead of throwing, and takes the queued deletes
                // back so the next SubmitChanges on this instance does not retry them.
                db.SubmitChanges();
                result = true;
            }
            catch { db.DiscardPendingChanges(); }

            return result;
        }

        /// <summary>
        /// Inserts a row in the torreNexProperty database table.
        /// </summary>
        public bool Create(int moduleID, String property, String unit, int orderNumber, String propertyType, string propertyDef, string position, bool showPropertyName)
        {
            bool result = false;

            torreNexProperty newItem = new torreNexProperty
            {
                ModuleID = moduleID,
                Guid = System.Guid.NewGuid(),
                Property = property,
                Unit = unit,
                OrderNumber = orderNumber,
                PropertyType = propertyType,
                PropertyDef = propertyDef,
                Position = position,
                ShowPropertyName = showPropertyName
            };
            db.torreNexProperties.InsertOnSubmit(newItem);

            try
            {
                db.SubmitChanges();
                result = true;
            }
            catch { db.DiscardPendingChanges(); }

            return result;
        }

        /// <summary>
        /// Updates a row in the torreNexProperty table. Returns true if row updated.
        /// </summary>
        public bool Update(System.Guid guid, String property, String unit, int orderNumber, String propertyType, string propertyDef, string position, bool showPropertyName)
        {
            bool result = false;

            // Returns false without touching the database when no row has this guid.
            torreNexProperty item = GetOne(guid);
            if (item != null)
            {
                item.Property = property;
                item.Unit = unit;
                item.OrderNumber = orderNumber;
                item.PropertyType = propertyType;
                item.PropertyDef = propertyDef;
                item.Position = position;
                item.ShowPropertyName = showPropertyName;
                try
                {
                    db.SubmitChanges();
                    result = true;
                }
                catch { db.DiscardPendingChanges(); }

            }
            return result;
        }

        /// <summary>
        /// Deletes only the definitions. Values of these properties are not removed here, and any
        /// exception from SubmitChanges reaches the caller.
        /// </summary>
        public void DeleteByModule(int moduleID)
        {
            List<torreNexProperty> items = this.GetAll(moduleID);
            db.torreNexProperties.DeleteAllOnSubmit(items);
            db.SubmitChanges();
        
        
        }
    }
}
