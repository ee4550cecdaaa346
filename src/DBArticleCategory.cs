/*
 * Reads and edits article categories, their parent and child tree, and the rows that tie articles
 * to categories, all through one LinqArticle context held for the life of each instance. Queries
 * return entities that context still tracks, so edits made to them go out with the next
 * SubmitChanges any method here makes. When a submit fails, Create and Update revert their pending
 * work with DiscardPendingChanges, while Delete and DeleteChildren return false. Categories are
 * ordered by SortOrder ascending, with the newest LastModified first among equal sort orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace torreNex.Business
{
    public class DBArticleCategory
    {
        /// <summary>
        /// Shared by every method, so entities returned by one call stay tracked and a later submit
        /// sends any edits made to them.
        /// </summary>
        readonly LinqArticle db = new LinqArticle();

        public torreNexCategory GetOne(int categoryID)
        {
            var category = from p in db.torreNexCategories
                           where p.CategoryID.Equals(categoryID)
                           select p;
            return category.FirstOrDefault();
        }

        public torreNexItemCategory GetArticleItemCategory(int itemID)
        {
            var links = from p in db.torreNexItemCategories
                        where p.ItemID.Equals(itemID)
                        select p;
            return links.FirstOrDefault();
        }

        public List<torreNexItemCategory> GetAllArticleItemCategory(int catID)
        {
            var links = from p in db.torreNexItemCategories
                        where p.CategoryID.Equals(catID)
                        select p;
            return links.ToList();
        }

        /// <summary>
        /// Returns an empty, unsaved category (CategoryID 0) when the article has no link row, but
        /// null when a link exists whose category row is missing; if an article has several links,
        /// only the first is used.
        /// </summary>
        public torreNexCategory GetOneByArticleID(int itemID)
        {
            torreNexCategory cat = new torreNexCategory();
            torreNexItemCategory item = GetArticleItemCategory(itemID);
            if (item != null)
            {
                cat = (from p in db.torreNexCategories
                       where p.CategoryID.Equals(item.CategoryID)
                       select p).FirstOrDefault();
            }
            return cat;
        }

        public List<torreNexCategory> GetAll(int moduleID)
        {
            var categories = from p in db.torreNexCategories
                             where p.ModuleID.Equals(moduleID)
                             orderby p.SortOrder, p.LastModified descending
                             select p;
            return categories.ToList();
        }

        public List<torreNexCategory> GetAll(int moduleID, int number)
        {
            var categories = from p in db.torreNexCategories
                             where p.ModuleID.Equals(moduleID)
                             orderby p.SortOrder, p.LastModified descending
                             select p;
            // Count runs its own query before Take; with 10 rows, number 3 returns the first 3 in
            // order and number 20 returns all 10.
            if (categories.Count() > number)
            {
                return categories.Take(number).ToList();
            }
            else
                return categories.ToList();

        }

        public List<torreNexCategory> GetChildren(int categoryId)
        {
            return (from p in db.torreNexCategories
                    where p.ParentID.Equals(categoryId)
                    orderby p.SortOrder, p.LastModified descending
                    select p).ToList();
        }

        /// <summary>
        /// Same return shape as GetOneByArticleID: an empty category for an unknown categoryId, and
        /// null when no row has the ParentID as its CategoryID, as for a root with ParentID 0.
        /// </summary>
        public torreNexCategory GetParent(int categoryId)
        {
            var item = GetOne(categoryId);
            torreNexCategory cat = new torreNexCategory();
            if (item != null)
            {
                cat = (from p in db.torreNexCategories
                       where p.CategoryID == item.ParentID
                       select p).FirstOrDefault();
            }
            return cat;
        }

        /// <summary>
        /// Appends ancestors nearest first by recursion; for 3 under 2 under root 1, the list gets
        /// 2 then 1, and it stops when GetParent yields null or an empty category with CategoryID
        /// 0.
        /// </summary>
        public void GetParentCategory(int categoryID, ref List<torreNexCategory> listCategory)
        {
            var cat = this.GetParent(categoryID);
            if (cat != null && cat.CategoryID > 0)
            {
                listCategory.Add(cat);
                this.GetParentCategory(cat.CategoryID, ref listCategory);
            }

        }

        public List<torreNexCategory> GetRoot(int moduleID)
        {
            var categories = from p in db.torreNexCategories
                             where p.ModuleID.Equals(moduleID) && p.ParentID.Equals(0)
                             orderby p.SortOrder, p.LastModified descending
                             select p;
            return categories.ToList();
        }

        /// <summary>
        /// The link rows are queued first, so the submits made inside DeleteChildren and its nested
        /// Delete calls send them early. The category itself is queued only if it exists and
        /// DeleteChildren's own submit succeeded; the results of the nested Delete calls are not
        /// checked. An exception from the final submit is swallowed and returned as false.
        /// </summary>
        public bool Delete(int categoryID)
        {
            bool success = false;
            List<torreNexItemCategory> itemCategory = GetAllArticleItemCategory(categoryID);
            db.torreNexItemCategories.DeleteAllOnSubmit(itemCategory);
            torreNexCategory cat = GetOne(categoryID);
            if (cat != null && DeleteChildren(categoryID))
            {
                db.torreNexCategories.DeleteOnSubmit(cat);
            }
            try
            {
                db.SubmitChanges();
                success = true;
            }
            catch
            {
            }
            return success;
        }

        public bool DeleteChildren(int categoryID)
        {
            bool success = false;
            var cats = GetChildren(categoryID);
            foreach (var cat in cats)
            {
                Delete(cat.CategoryID);
            }
            try
            {
                db.SubmitChanges();
                success = true;
            }
            catch
            {
            }
            return success;
        }

        /// <summary>
        /// LastModified is stamped in UTC; after a failed insert DiscardPendingChanges drops the
        /// new row so a later submit on this shared context does not send it again.
        /// </summary>
        public bool Create(int moduleID, string category, int parentID, int sortOrder, string imageUrl, string description)
        {
            bool success = false;
            torreNexCategory cat = new torreNexCategory
            {
                ModuleID = moduleID,
                Category = category,
                LastModified = DateTime.UtcNow,
                ParentID = parentID,
                SortOrder = sortOrder,
                ImageUrl = imageUrl,
                Description = description
            };

            db.torreNexCategories.InsertOnSubmit(cat);
            try
            {
                db.SubmitChanges();
                success = true;
            }
            catch
            {
                db.DiscardPendingChanges();
            }
            return success;
        }

        /// <summary>
        /// Returns false without a database write when categoryID is unknown; a failed submit puts
        /// back the values the entity was read with.
        /// </summary>
        public bool Update(int categoryID, string category, int parentID, int sortOrder, string imageUrl, string description)
        {
            bool success = false;
            var cat = GetOne(categoryID);
            if (cat != null)
            {
                cat.Category = category;
                cat.ParentID = parentID;
                cat.SortOrder = sortOrder;
                cat.LastModified = DateTime.UtcNow;
                cat.ImageUrl = imageUrl;
                cat.Description = description;
                try
                {
                    db.SubmitChanges();
                    success = true;
                }
                catch
                {
                    db.DiscardPendingChanges();
                }
            }
            return success;
        }

        /// <summary>
        /// Deletes only category rows, without the link cleanup that Delete does, and has no try,
        /// so a submit failure reaches the caller.
        /// </summary>
        public void DeleteByModule(int moduleID)
        {
            var cats = from p in db.torreNexCategories
                       where p.ModuleID.Equals(moduleID)
                       select p;
            db.torreNexCategories.DeleteAllOnSubmit(cats);
            db.SubmitChanges();
        }

        /// <summary>
        /// Returns the module's articles, not categories, oldest CreatedDate first.
        /// </summary>
        public List<torreNex> Getall(int moduleid)
        {
            var lst = from o in db.torreNexs
                      where o.ModuleID == moduleid
                      orderby o.CreatedDate
                      select o;

            return lst.ToList();
        }
    }
}
