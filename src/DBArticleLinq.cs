/*
 * Reads articles, their category links, categories and site modules through one LINQ data context,
 * and writes one change back. Most methods query articles by module, category or site, keep only
 * published articles whose StartDate is before the current UTC time, and sort by StartDate or
 * HitCount. Most paging methods come in pairs. A Get... method returns one 1-based page and
 * reports a page count; the matching GetOthers... method runs the same query and returns
 * everything except that page. The search and tag methods load candidate rows first and match text
 * in memory. DecreaseCommentCount reuses GetOne so that the entity it changes is tracked by the
 * shared context before saving.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using torreNex.Data;
using ud_Utilities;

namespace torreNex.Business
{
    public class DBArticleLinq
    {
        /// <summary>
        /// Every method uses this single context. DecreaseCommentCount depends on it: GetOne loads
        /// the article through this same instance, so the later SubmitChanges call sees the change
        /// made to it.
        /// </summary>
        readonly LinqArticle db = new LinqArticle();

        /// <summary>
        /// Lấy 1 đối tượng bài viết theo itemID
        /// </summary>
        /// <param name="itemID">Primary Key</param>
        /// <returns>1 đối tượng bài viết, null nếu không tìm thấy</returns>
        public torreNex GetOne(int itemID)
        {
            var q = from p in db.torreNexs where p.ItemID.Equals(itemID) select p;
            return q.FirstOrDefault();
        }

        /// <summary>
        /// Returns every category whose ModuleID matches, with no requested order. An unknown
        /// module gives an empty list.
        /// </summary>
        public List<torreNexCategory> GetCategories(int moduleID)
        {
            var q = from p in db.torreNexCategories where p.ModuleID.Equals(moduleID) select p;
            return q.ToList();
        }

        public List<torreNex> GetAll(int moduleID)
        {
            // Unlike GetArticleByModuleID, this query has no StartDate cut-off, so published
            // articles dated in the future are included too. The newest StartDate comes first.
            var q = from p in db.torreNexs
                    orderby p.StartDate descending
                    where p.ModuleID.Equals(moduleID) && p.IsPublished == true 
                    select p;
            return q.ToList();
        }

        public List<torreNex> GetAllByCategoryID(int categoryID)
        {
            // Takes item IDs from links to this exact category only. Child categories are not
            // followed here, unlike in GetPageCategory.
            var listItem = from p in db.torreNexItemCategories
                           where p.CategoryID == categoryID
                           select p.ItemID;

            // There is no IsPublished or StartDate test, so unpublished and future-dated articles
            // linked to the category are returned as well. An article linked several times still
            // appears once, because rows come from the article table and the links only feed the
            // Contains test.
            var q = from p in db.torreNexs
                    orderby p.StartDate descending
                    where listItem.ToList().Contains(p.ItemID)
                    select p;
            return q.ToList();
        }

        /// <summary>
        /// The scope is picked by sentinels. With moduleID -1, every module of siteID is searched
        /// and categoryID is ignored. Otherwise, categoryID -1 searches the whole module, and any
        /// other value searches only articles linked to that category. Matching runs in memory
        /// after all candidates load, with no IsPublished filter and no requested order.
        /// </summary>
        public List<torreNex> SearchByTitle(int siteID, int moduleID, int categoryID, string searchTerm)
        {            
           
            List<torreNex> listTmp = new List<torreNex>();            
            // The term is lowercased once so each comparison below is lowercase against lowercase.
            // A null term throws NullReferenceException here.
            searchTerm = searchTerm.ToLowerInvariant();

            if (moduleID != -1)
            {
                // This is a deferred query, evaluated only when the categoryID != -1 branch below
                // uses it.
                var listItem = from p in db.torreNexItemCategories
                               where p.CategoryID == categoryID
                               select p.ItemID;

                List<torreNex> listArticleByMaster;
                if (categoryID != -1)
                    listArticleByMaster = db.torreNexs.Where
                        (
                            p =>
                            p.ModuleID == moduleID
                            && listItem.ToList().Contains(p.ItemID)
                        ).ToList<torreNex>();
                else
                    listArticleByMaster = db.torreNexs.Where
                           (
                               p => p.ModuleID == moduleID
                           ).ToList<torreNex>();

                foreach (torreNex e in listArticleByMaster)
                {
                    // Each heading is tested in two forms: lowercased, and passed through
                    // Utilities.ConvertToUnsign and then lowercased. A match in either form keeps
                    // the article. Example: term "ABC" becomes "abc" and matches a heading
                    // "xAbCx". An empty term matches every candidate, and a null Heading throws.
                    if ((e.Heading.ToLowerInvariant().Contains(searchTerm)) ||
                        (Utilities.ConvertToUnsign(e.Heading).ToLowerInvariant().Contains(searchTerm)) ||
                        (searchTerm == string.Empty))
                        listTmp.Add(e);
                }
            }
            else
            {
                // Collects the IDs of every module on the site; articles in any of them are
                // candidates.
                var listModuleID = from p in db.ud_Modules
                                   where p.SiteID == siteID
                                   select p.ModuleID;

                List<torreNex> listArticleBySite = db.torreNexs.Where
                        (
                            p => listModuleID.ToList().Contains(p.ModuleID)
                        ).ToList<torreNex>();

                foreach (torreNex e in listArticleBySite)
                {
                    if ((e.Heading.ToLowerInvariant().Contains(searchTerm)) ||
                        (Utilities.ConvertToUnsign(e.Heading).ToLowerInvariant().Contains(searchTerm)) ||
                        (searchTerm == string.Empty))
                        listTmp.Add(e);
                }
            }
            return listTmp;
        }

        /// <summary>
        /// Uses the same scope rules as SearchByTitle, but tests Description and Abstract instead
        /// of Heading.
        /// </summary>
        public List<torreNex> SearchByContent(int siteID, int moduleID, int categoryID, string searchTerm)
        {
            List<torreNex> listTmp = new List<torreNex>();
            searchTerm = searchTerm.ToLowerInvariant();

            if (moduleID != -1)
            {
                var listItem = from p in db.torreNexItemCategories
                               where p.CategoryID == categoryID
                               select p.ItemID;


                List<torreNex> listArticleByMaster;
                if (categoryID != -1)
                    listArticleByMaster = db.torreNexs.Where
                        (
                            p =>
                            p.ModuleID == moduleID
                            && listItem.ToList().Contains(p.ItemID)
                        ).ToList<torreNex>();
                else
                    listArticleByMaster = db.torreNexs.Where
                           (
                               p => p.ModuleID == moduleID
                           ).ToList<torreNex>();

                foreach (torreNex e in listArticleByMaster)
                {
                    // An article is kept if either field contains the term, in raw or converted
                    // form. A null Description or Abstract throws on ToLowerInvariant even when an
                    // earlier test already matched, since || only short-circuits after a true
                    // result.
                    if ((e.Description.ToLowerInvariant().Contains(searchTerm))
                        || (e.Abstract.ToLowerInvariant().Contains(searchTerm))
                        || (Utilities.ConvertToUnsign(e.Description).ToLowerInvariant().Contains(searchTerm))
                        || (Utilities.ConvertToUnsign(e.Abstract).ToLowerInvariant().Contains(searchTerm))
                        || (searchTerm == string.Empty))
                        listTmp.Add(e);
                }
            }
            else
            {
                var listModuleID = from p in db.ud_Modules
                                   where p.SiteID == siteID
                                   select p.ModuleID;

                List<torreNex> listArticleBySite = db.torreNexs.Where
                        (
                            p => listModuleID.ToList().Contains(p.ModuleID)
                        ).ToList<torreNex>();

                foreach (torreNex e in listArticleBySite)
                {
                    if ((e.Description.ToLowerInvariant().Contains(searchTerm))
                        || (e.Abstract.ToLowerInvariant().Contains(searchTerm))
                        || (Utilities.ConvertToUnsign(e.Description).ToLowerInvariant().Contains(searchTerm))
                        || (Utilities.ConvertToUnsign(e.Abstract).ToLowerInvariant().Contains(searchTerm))
                        || (searchTerm == string.Empty))
                        listTmp.Add(e);
                }
            }
            return listTmp;
        }

        /// <summary>
        /// Combines the tests of the other two searches: Heading, Description and Abstract, each
        /// raw and converted. The scope rules are as in SearchByTitle.
        /// </summary>
        public List<torreNex> Search(int siteID, int moduleID, int categoryID, string searchTerm)
        {
            List<torreNex> listTmp = new List<torreNex>();
            searchTerm = searchTerm.ToLowerInvariant();

            if (moduleID != -1)
            {
                var listItem = from p in db.torreNexItemCategories
                               where p.CategoryID == categoryID
                               select p.ItemID;

                List<torreNex> listArticleByMaster;
                if (categoryID != -1)
                    listArticleByMaster = db.torreNexs.Where
                        (
                            p =>
                            p.ModuleID == moduleID
                            && listItem.ToList().Contains(p.ItemID)
                        ).ToList<torreNex>();
                else
                    listArticleByMaster = db.torreNexs.Where
                           (
                               p => p.ModuleID == moduleID
                           ).ToList<torreNex>();

                foreach (torreNex e in listArticleByMaster)
                {
                    // Any one of the six tests is enough. Their order only decides how early the
                    // evaluation stops.
                    if ((e.Heading.ToLowerInvariant().Contains(searchTerm))
                        || (e.Description.ToLowerInvariant().Contains(searchTerm))
                        || (e.Abstract.ToLowerInvariant().Contains(searchTerm))
                        || (Utilities.ConvertToUnsign(e.Heading).ToLowerInvariant().Contains(searchTerm))
                        || (Utilities.ConvertToUnsign(e.Description).ToLowerInvariant().Contains(searchTerm))
                        || (Utilities.ConvertToUnsign(e.Abstract).ToLowerInvariant().Contains(searchTerm))
                        || (searchTerm == string.Empty))
                        listTmp.Add(e);
                }
            }
            else
            {
                var listModuleID = from p in db.ud_Modules
                                   where p.SiteID == siteID
                                   select p.ModuleID;

                List<torreNex> listArticleBySite = db.torreNexs.Where
                        (
                            p => listModuleID.ToList().Contains(p.ModuleID)
                        ).ToList<torreNex>();

                foreach (torreNex e in listArticleBySite)
                {
                    if ((e.Heading.ToLowerInvariant().Contains(searchTerm))
                        || (e.Description.ToLowerInvariant().Contains(searchTerm))
                        || (e.Abstract.ToLowerInvariant().Contains(searchTerm))
                        || (Utilities.ConvertToUnsign(e.Heading).ToLowerInvariant().Contains(searchTerm))
                        || (Utilities.ConvertToUnsign(e.Description).ToLowerInvariant().Contains(searchTerm))
                        || (Utilities.ConvertToUnsign(e.Abstract).ToLowerInvariant().Contains(searchTerm))
                        || (searchTerm == string.Empty))
                        listTmp.Add(e);
                }
            }
            return listTmp;
        }

        /// <summary>
        /// Returns page currentPage (counted from 1) of the module's published, already started
        /// articles, newest first, and reports the page count through totalPages.
        /// </summary>
        public List<torreNex> GetPageByModuleId(int moduleId, int pageSize, int currentPage, out int totalPages)
        {
            var q = from p in db.torreNexs
                    orderby p.StartDate descending
                    where p.ModuleID.Equals(moduleId) && p.IsPublished == true
                    && (p.StartDate < DateTime.UtcNow)
                    select p;

            // Integer division counts the full pages; the next line adds one for a partial page.
            // Example: 25 articles with pageSize 10 gives 2, then 3. With 5 articles and pageSize
            // 10 nothing is added, because 5 > 10 fails, so totalPages stays 0. With pageSize 0,
            // totalPages is 1.
            totalPages = pageSize == 0 ? 1 : q.Count() / pageSize;

            if ((pageSize != 0 && q.Count() % pageSize != 0) && q.Count() > pageSize) totalPages += 1;

            // Skip and Take cut out the page. Example: currentPage 3 with pageSize 10 skips 20 and
            // takes up to 10, which is 5 of 25. A pageSize of 0 yields an empty list.
            return q.Skip<torreNex>((currentPage - 1) * pageSize).Take<torreNex>(pageSize).ToList();
        }

        public List<torreNex> GetOthersPageByModuleId(int moduleId, int pageSize, int currentPage)
        {
            // Uses the same filter and order as GetPageByModuleId, so the slice removed below is
            // the page that method returns for the same arguments.
            List<torreNex> q = (from p in db.torreNexs
                                  orderby p.StartDate descending
                                  where p.ModuleID.Equals(moduleId) && p.IsPublished == true
                                  && (p.StartDate < DateTime.UtcNow)
                                  select p).ToList();

            // This keeps every article except those on currentPage. Example: 30 articles, pageSize
            // 10, currentPage 2 removes items 10 to 19 and returns the other 20; on the last page
            // only its own items are removed. A currentPage past the last page empties the list.
            if (q.Count > pageSize * currentPage)
                q.RemoveRange((currentPage - 1) * pageSize, pageSize);
            else if (q.Count > (currentPage - 1) * pageSize)
                q.RemoveRange((currentPage - 1) * pageSize, q.Count - (currentPage - 1) * pageSize);
            else
                q.Clear();

            // With pageSize 0 the first test removes zero items, so every article comes back. With
            // currentPage 0 on a non-empty list, RemoveRange gets a negative index and throws
            // ArgumentOutOfRangeException.
            return q;
        }


        /// <summary>
        /// Selects articles linked to the category or to any direct child, meaning categories whose
        /// ParentID equals categoryID. Deeper descendants are not included. Paging and totalPages
        /// follow the same rules as GetPageByModuleId.
        /// </summary>
        public List<torreNex> GetPageCategory(int categoryID, int pageSize, int currentPage, out int totalPages)
        {
            var listChild = from c in db.torreNexCategories
                            where c.ParentID == categoryID
                            select c.CategoryID;

            // An article linked to both the parent and a child still yields one row, because the
            // outer query selects from articles and only tests membership.
            var listItem = from q in db.torreNexItemCategories
                           where q.CategoryID == categoryID || listChild.ToList().Contains(q.CategoryID)
                           select q.ItemID;

            var temp_q = from p in db.torreNexs
                         orderby p.StartDate descending
                         where listItem.ToList().Contains(p.ItemID) && p.IsPublished == true
                         && (p.StartDate < DateTime.UtcNow)
                         select p;

            totalPages = pageSize == 0 ? 1 : temp_q.Count() / pageSize;

            if ((pageSize != 0 && temp_q.Count() % pageSize != 0) && temp_q.Count() > pageSize) totalPages += 1;

            return temp_q.Skip<torreNex>((currentPage - 1) * pageSize).Take<torreNex>(pageSize).ToList();
        }


        /// <summary>
        /// Works like GetPageCategory but sorts by oldest StartDate first, so page 1 holds the
        /// earliest started articles. No GetOthers counterpart uses this order.
        /// </summary>
        public List<torreNex> GetPageCategoryReverse(int categoryID, int pageSize, int currentPage, out int totalPages)
        {
            var listChild = from c in db.torreNexCategories
                            where c.ParentID == categoryID
                            select c.CategoryID;

            var listItem = from q in db.torreNexItemCategories
                           where q.CategoryID == categoryID || listChild.ToList().Contains(q.CategoryID)
                           select q.ItemID;

            var temp_q = from p in db.torreNexs
                         orderby p.StartDate
                         where listItem.ToList().Contains(p.ItemID) && p.IsPublished == true
                         && (p.StartDate < DateTime.UtcNow)
                         select p;

            totalPages = pageSize == 0 ? 1 : temp_q.Count() / pageSize;

            if ((pageSize != 0 && temp_q.Count() % pageSize != 0) && temp_q.Count() > pageSize) totalPages += 1;

            return temp_q.Skip<torreNex>((currentPage - 1) * pageSize).Take<torreNex>(pageSize).ToList();
        }

        /// <summary>
        /// Returns the complement of the GetPageCategory page: the same category-and-children
        /// selection and order, minus the currentPage slice. Example: 12 articles, pageSize 5,
        /// currentPage 3. 12 &gt; 15 fails but 12 &gt; 10 holds, so items 10 and 11 are removed and
        /// 10 are returned.
        /// </summary>
        public List<torreNex> GetOthersPageCategory(int categoryID, int pageSize, int currentPage)
        {
            var listChild = from c in db.torreNexCategories
                            where c.ParentID == categoryID
                            select c.CategoryID;

            var listItem = from q in db.torreNexItemCategories
                           where q.CategoryID == categoryID || listChild.ToList().Contains(q.CategoryID)
                           select q.ItemID;

            var q1 = (from p in db.torreNexs
                      orderby p.StartDate descending
                      where listItem.ToList().Contains(p.ItemID) && p.IsPublished == true
                      && (p.StartDate < DateTime.UtcNow)
                      select p).ToList();

            if (q1.Count > pageSize * currentPage)
                q1.RemoveRange((currentPage - 1) * pageSize, pageSize);
            else if (q1.Count > (currentPage - 1) * pageSize)
                q1.RemoveRange((currentPage - 1) * pageSize, q1.Count - (currentPage - 1) * pageSize);
            else
                q1.Clear();

            return q1;
        }


        /// <summary>
        /// Follows only direct links to categoryID, reached through each link's torreNexCategory,
        /// and never child categories. The result keeps the order the links are enumerated in, not
        /// StartDate order. Each matching link row adds its article, so repeated link rows give
        /// repeated entries.
        /// </summary>
        public List<torreNex> GetArticlesByCategory(int categoryID)
        {
            List<torreNex> list = new List<torreNex>();
            // Runs one article query per category link. A link whose article is unpublished or not
            // yet started adds nothing.
            var links = db.torreNexItemCategories.Where(p => p.torreNexCategory.CategoryID.Equals(categoryID));

            foreach (var item in links)
            {
                torreNex a = (from p in db.torreNexs
                                orderby p.StartDate descending
                                where p.ItemID.Equals(item.ItemID) && p.IsPublished == true
                                && p.StartDate < DateTime.UtcNow
                                select p).FirstOrDefault();

                // A link whose article fails the published or started test yields null and is
                // skipped.
                if (a != null) list.Add(a);
            }
            return list;
        }

        /// <summary>
        /// Returns all published, started articles of the module, newest first. The overload below
        /// caps the count.
        /// </summary>
        public List<torreNex> GetArticleByModuleID(int moduleID)
        {
            var q = from p in db.torreNexs
                    orderby p.StartDate descending
                    where p.ModuleID.Equals(moduleID) && p.IsPublished == true
                    && (p.StartDate < DateTime.UtcNow)
                    select p;

            return q.ToList();
        }
        public List<torreNex> GetArticleByModuleID(int moduleID, int pagesize)
        {
            var q = from p in db.torreNexs
                    orderby p.StartDate descending
                    where p.ModuleID.Equals(moduleID) && p.IsPublished == true
                    && (p.StartDate < DateTime.UtcNow)
                    select p;

            // Take keeps the newest pagesize articles; a pagesize of 0 gives an empty list.
            return q.Take(pagesize).ToList();
        }

        /// <summary>
        /// Requires both the module and a direct link to categoryID. Child categories are not
        /// followed, unlike the three-argument GetOtherArticlesByItemID.
        /// </summary>
        public List<torreNex> GetArticleByCategory(int moduleID, int categoryID)
        {
            var listItem = from q in db.torreNexItemCategories
                           where q.CategoryID == categoryID
                           select q.ItemID;


            var q1 = from p in db.torreNexs
                     orderby p.StartDate descending
                     where p.ModuleID.Equals(moduleID) && listItem.ToList().Contains(p.ItemID) && p.IsPublished == true
                     && (p.StartDate < DateTime.UtcNow)
                     select p;

            return q1.ToList();
        }

        /// <summary>
        /// Returns every published, started article in the module except itemID itself, newest
        /// first. An itemID outside the module excludes nothing.
        /// </summary>
        public List<torreNex> GetOtherArticlesByItemID(int itemID, int moduleID)
        {
            var q = from p in db.torreNexs
                    orderby p.StartDate descending
                    where !p.ItemID.Equals(itemID) && p.ModuleID.Equals(moduleID) && p.IsPublished == true
                    && (p.StartDate < DateTime.UtcNow)
                    select p;
            return q.ToList();
        }

        /// <summary>
        /// Adds the category rule of GetPageCategory (the category plus its direct children) on top
        /// of the module filter and the exclusion of itemID.
        /// </summary>
        public List<torreNex> GetOtherArticlesByItemID(int itemID, int moduleID,int categoryID)
        {
            var listChild = from c in db.torreNexCategories
                            where c.ParentID == categoryID
                            select c.CategoryID;

            var listItem = from q in db.torreNexItemCategories
                           where q.CategoryID == categoryID || listChild.ToList().Contains(q.CategoryID)
                           select q.ItemID;

            var q1 = from p in db.torreNexs
                    orderby p.StartDate descending
                    where !p.ItemID.Equals(itemID) && listItem.ToList().Contains(p.ItemID) && p.ModuleID.Equals(moduleID) && p.IsPublished == true
                    && (p.StartDate < DateTime.UtcNow)
                    select p;

            return q1.ToList();
        }

        /// <summary>
        /// Module IDs arrive as strings and are compared with ModuleID.ToString(), so each entry
        /// must be the plain decimal form. For example, "7" matches module 7, but "07" or " 7" does
        /// not. Results are sorted by HitCount, highest first.
        /// </summary>
        public List<torreNex> GetPageMostViewModule(string[] listModuleID, int pageSize, int currentPage, out int totalPages)
        {
            // Like the module and category pages, articles not yet started are left out.
            var temp_q = from p in db.torreNexs
                         orderby p.HitCount descending
                         where listModuleID.Contains(p.ModuleID.ToString()) && p.IsPublished == true
                         && (p.StartDate < DateTime.UtcNow)
                         select p;

            // The page count follows the same rule as GetPageByModuleId. For example, 21 articles
            // with pageSize 10 gives 2, then 3.
            totalPages = pageSize == 0 ? 1 : temp_q.Count() / pageSize;

            if ((pageSize != 0 && temp_q.Count() % pageSize != 0) && temp_q.Count() > pageSize) totalPages += 1;

            return temp_q.Skip<torreNex>((currentPage - 1) * pageSize).Take<torreNex>(pageSize).ToList();
        }

        /// <summary>
        /// Uses the same selection as GetPageMostViewModule, but orders by StartDate, newest first.
        /// </summary>
        public List<torreNex> GetPageModule(string[] listModuleID, int pageSize, int currentPage, out int totalPages)
        {
            var temp_q = from p in db.torreNexs
                         orderby p.StartDate descending
                         where listModuleID.Contains(p.ModuleID.ToString()) && p.IsPublished == true
                         && (p.StartDate < DateTime.UtcNow)
                         select p;

            totalPages = pageSize == 0 ? 1 : temp_q.Count() / pageSize;

            if ((pageSize != 0 && temp_q.Count() % pageSize != 0) && temp_q.Count() > pageSize) totalPages += 1;

            return temp_q.Skip<torreNex>((currentPage - 1) * pageSize).Take<torreNex>(pageSize).ToList();
        }

        /// <summary>
        /// Returns everything except the page GetPageModule gives for the same module list,
        /// pageSize and currentPage.
        /// </summary>
        public List<torreNex> GetOthersPageModule(string[] listModuleID, int pageSize, int currentPage)
        {
            List<torreNex> temp_q = (from p in db.torreNexs
                                       orderby p.StartDate descending
                                       where listModuleID.Contains(p.ModuleID.ToString()) && p.IsPublished == true
                                       && (p.StartDate < DateTime.UtcNow)
                                       select p).ToList();


            if (temp_q.Count > pageSize * currentPage)
                temp_q.RemoveRange((currentPage - 1) * pageSize, pageSize);
            else if (temp_q.Count > (currentPage - 1) * pageSize)
                temp_q.RemoveRange((currentPage - 1) * pageSize, temp_q.Count - (currentPage - 1) * pageSize);
            else
                temp_q.Clear();

            return temp_q;
        }

        /// <summary>
        /// Returns everything except the page GetPageMostViewModule gives, using the same HitCount
        /// order.
        /// </summary>
        public List<torreNex> GetOthersPageMostViewModule(string[] listModuleID, int pageSize, int currentPage)
        {
            List<torreNex> temp_q = (from p in db.torreNexs
                                       orderby p.HitCount descending
                                       where listModuleID.Contains(p.ModuleID.ToString()) && p.IsPublished == true
                                       && (p.StartDate < DateTime.UtcNow)
                                       select p).ToList();


            if (temp_q.Count > pageSize * currentPage)
                temp_q.RemoveRange((currentPage - 1) * pageSize, pageSize);
            else if (temp_q.Count > (currentPage - 1) * pageSize)
                temp_q.RemoveRange((currentPage - 1) * pageSize, temp_q.Count - (currentPage - 1) * pageSize);
            else
                temp_q.Clear();

            return temp_q;
        }

        /// <summary>
        /// Narrows the GetPageModule selection to articles whose IsHot is true.
        /// </summary>
        public List<torreNex> GetPageHotModule(string[] listModuleID, int pageSize, int currentPage, out int totalPages)
        {
            var temp_q = from p in db.torreNexs
                         orderby p.StartDate descending
                         where listModuleID.Contains(p.ModuleID.ToString()) && p.IsPublished == true && p.IsHot == true
                         && (p.StartDate < DateTime.UtcNow)
                         select p;

            totalPages = pageSize == 0 ? 1 : temp_q.Count() / pageSize;

            if ((pageSize != 0 && temp_q.Count() % pageSize != 0) && temp_q.Count() > pageSize) totalPages += 1;

            return temp_q.Skip<torreNex>((currentPage - 1) * pageSize).Take<torreNex>(pageSize).ToList();
        }

        /// <summary>
        /// Returns everything except the page GetPageHotModule gives for the same arguments.
        /// </summary>
        public List<torreNex> GetOthersPageHotModule(string[] listModuleID, int pageSize, int currentPage)
        {
            List<torreNex> temp_q = (from p in db.torreNexs
                                       orderby p.StartDate descending
                                       where listModuleID.Contains(p.ModuleID.ToString()) && p.IsPublished == true && p.IsHot == true
                                       && (p.StartDate < DateTime.UtcNow)
                                       select p).ToList();


            if (temp_q.Count > pageSize * currentPage)
                temp_q.RemoveRange((currentPage - 1) * pageSize, pageSize);
            else if (temp_q.Count > (currentPage - 1) * pageSize)
                temp_q.RemoveRange((currentPage - 1) * pageSize, temp_q.Count - (currentPage - 1) * pageSize);
            else
                temp_q.Clear();

            return temp_q;
        }

        /// <summary>
        /// Tag matching runs in memory. The site's published, started articles with a non-empty Tag
        /// are loaded in HitCount order. Each Tag is lowercased, passed through
        /// Utilities.ConvertToUnsign and then Utilities.ConvertToScope, and the article is kept if
        /// the result contains the search tag. The search tag itself is only lowercased, so it is
        /// compared in the form given.
        /// </summary>
        public List<torreNex> GetPageTag(int siteID, int pageSize, int currentPage, string tag, out int totalPages)
        {
            List<torreNex> list = new List<torreNex>();
            // ToLower uses the current culture, unlike the ToLowerInvariant used by the search
            // methods. A null tag throws here.
            tag = tag.ToLower();

            var listModuleID = from p in db.ud_Modules
                               where p.SiteID == siteID
                               select p.ModuleID;

            // This query and listModuleID are deferred; both run when the foreach below enumerates
            // q, which keeps the HitCount order in list.
            var q = from p in db.torreNexs.Where
                        (
                            p => listModuleID.ToList().Contains(p.ModuleID) && p.IsPublished == true && p.Tag != string.Empty
                            && (p.StartDate < DateTime.UtcNow)
                        )
                    orderby p.HitCount descending
                    select p;

            foreach (torreNex article in q)
            {
                if (Utilities.ConvertToScope(Utilities.ConvertToUnsign(article.Tag.ToLower())).Contains(tag))
                {
                    list.Add(article);
                }


            }

            // Paging runs over the in-memory list, so totalPages counts only matched articles.
            // Example: 13 matches with pageSize 5 gives 2, then 3.
            totalPages = pageSize == 0 ? 1 : list.Count() / pageSize;

            if ((pageSize != 0 && list.Count() % pageSize != 0) && list.Count() > pageSize) totalPages += 1;

            // Same Skip and Take rule as GetPageByModuleId, applied to the filtered list.
            return list.Skip<torreNex>((currentPage - 1) * pageSize).Take<torreNex>(pageSize).ToList();

        }



        /// <summary>
        /// Returns everything except the GetPageTag page: the same tag matching and HitCount order,
        /// minus the currentPage slice.
        /// </summary>
        public List<torreNex> GetOthersPageTag(int siteID, int pageSize, int currentPage, string tag)
        {
            tag = tag.ToLower();

            List<torreNex> list = new List<torreNex>();
            var listModuleID = from p in db.ud_Modules
                               where p.SiteID == siteID
                               select p.ModuleID;

            var q = from p in db.torreNexs.Where
                        (
                            p => listModuleID.ToList().Contains(p.ModuleID) && p.IsPublished == true && p.Tag != string.Empty
                            && (p.StartDate < DateTime.UtcNow)
                        )
                    orderby p.HitCount descending
                    select p;

            foreach (torreNex article in q)
            {
                if (Utilities.ConvertToScope(Utilities.ConvertToUnsign(article.Tag.ToLower())).Contains(tag))
                {
                    list.Add(article);
                }


            }

            // Example: 7 matches, pageSize 5, currentPage 2. 7 > 10 fails but 7 > 5 holds, so
            // items 5 and 6 are removed and five remain.
            if (list.Count > pageSize * currentPage)
                list.RemoveRange((currentPage - 1) * pageSize, pageSize);
            else if (list.Count > (currentPage - 1) * pageSize)
                list.RemoveRange((currentPage - 1) * pageSize, list.Count - (currentPage - 1) * pageSize);
            else
                list.Clear();

            return list;

        }

        /// <summary>
        /// Returns up to numberItem of the site's published, started articles that have a non-empty
        /// Tag, highest HitCount first. The tag text itself is not examined.
        /// </summary>
        public List<torreNex> GetAllTag(int siteID, int numberItem)
        {
            var listModuleID = from p in db.ud_Modules
                               where p.SiteID == siteID
                               select p.ModuleID;

            var q = from p in db.torreNexs.Where
                        (
                            p => listModuleID.ToList().Contains(p.ModuleID) && p.IsPublished == true && p.Tag != string.Empty
                            && (p.StartDate < DateTime.UtcNow)
                        )
                    orderby p.HitCount descending
                    select p;

            List<torreNex> list = q.ToList();
            // Trimming happens after every row is loaded. Example: 40 rows with numberItem 10
            // removes 30 items starting at index 10. numberItem 0 empties the list; a negative
            // value makes RemoveRange throw ArgumentOutOfRangeException.
            if (list.Count > numberItem) list.RemoveRange(numberItem, list.Count - numberItem);

            return list;
        }


        /// <summary>
        /// Lowers one article's stored comment count by one and reports whether the save succeeded.
        /// </summary>
        public bool DecreaseCommentCount(int itemID)
        {
            // GetOne returns null for an unknown itemID, which returns false.
            var article = GetOne(itemID);
            if (article == null) return false;
            // The change is made on the entity tracked by db and is written only by the
            // SubmitChanges call below.
            article.CommentCount -= 1;

			try
			{
				// Any failure to save is swallowed and reported only as false; the tracked entity
				// gets its count back, so a later save on this context does not store the lowered
				// value.
				db.SubmitChanges();
				return true;
			}
			catch
			{ db.DiscardPendingChanges(); }

			return false;
        }

       
    }
}
