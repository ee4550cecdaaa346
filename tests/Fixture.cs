/*
 * Builds and stores test rows. Articles, modules and article-category links go straight in through
 * ArticleDataContext, while categories go through DBArticleCategory and are found again by name.
 * ItemID and ModuleID are read from the objects after SubmitChanges has filled them in, so Save
 * must run before Link and before any use of ItemID.
 */
using System;
using System.Linq;

namespace torreNex.Business.Tests
{
    /// <summary>
    /// Writes the rows the library has no writer for through ArticleDataContext's typed tables.
    /// </summary>
    internal static class Fixture
    {
        /// <summary>
        /// Abstract, Description and Tag start as empty strings, and CreatedDate is set to now.
        /// StartDate is hoursAgo back from now, so a negative value such as -24 puts it a day in
        /// the future.
        /// </summary>
        public static torreNex Article(int moduleID, string heading, double hoursAgo)
        {
            return new torreNex
            {
                ModuleID = moduleID,
                Heading = heading,
                Abstract = "",
                Description = "",
                Tag = "",
                StartDate = DateTime.UtcNow.AddHours(-hoursAgo),
                CreatedDate = DateTime.UtcNow,
                IsPublished = true
            };
        }

        /// <summary>
        /// All the articles go in with a single SubmitChanges, and their generated ids can then be
        /// read on the objects passed in.
        /// </summary>
        public static void Save(params torreNex[] articles)
        {
            var db = new ArticleDataContext();
            db.torreNexs.InsertAllOnSubmit(articles);
            db.SubmitChanges();
        }

        /// <summary>
        /// Each link takes the article's ItemID, so the articles must already be saved.
        /// </summary>
        public static void Link(int categoryID, params torreNex[] articles)
        {
            var db = new ArticleDataContext();
            db.torreNexItemCategories.InsertAllOnSubmit(
                articles.Select(a => new torreNexItemCategory { ItemID = a.ItemID, CategoryID = categoryID }));
            db.SubmitChanges();
        }

        /// <summary>Adds a module of the site to mp_Modules and gives its id.</summary>
        public static int Module(int siteID)
        {
            var db = new ArticleDataContext();
            var module = new ud_Module { SiteID = siteID };
            db.ud_Modules.InsertOnSubmit(module);
            db.SubmitChanges();
            return module.ModuleID;
        }

        /// <summary>Creates a category through the library and gives its id.</summary>
        public static int Category(int moduleID, string name, int parentID, int sortOrder = 0)
        {
            var categories = new DBArticleCategory();
            categories.Create(moduleID, name, parentID, sortOrder, null, null);
            // The name must be unique within the module, or Single throws. The bool from Create is
            // not checked, so a refused row also ends in an exception here.
            return categories.GetAll(moduleID).Single(c => c.Category == name).CategoryID;
        }

        public static string[] Headings(System.Collections.Generic.IEnumerable<torreNex> articles)
        {
            // A null entry maps to a null heading, so a missing article shows in the assertion
            // instead of throwing.
            return articles.Select(a => a == null ? null : a.Heading).ToArray();
        }
    }
}
