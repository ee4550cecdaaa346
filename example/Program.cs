/*
 * Sets up a news module end to end and prints what the library gives back. The module, the
 * articles and one article-category link are inserted through ArticleDataContext, while categories
 * and attachments go through DBArticleCategory and DBArticleAttachment. DBArticleLinq then pages,
 * searches and filters the articles by tag. Order matters: each SubmitChanges must run before the
 * generated ID it fills is read, and the category tree must exist before an article is linked to a
 * leaf of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace torreNex.Business.Example
{
    /// <summary>
    /// What a host page does with the library: a module's rows are written through
    /// ArticleDataContext's tables, then read and changed through the DB* classes.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// One site ID shared by the module row and by the search and tag calls, so they all look
        /// at the same site.
        /// </summary>
        const int SiteID = 1;

        /// <summary>
        /// Builds an unsaved article whose other text fields come from the heading: "Mùa lúa chín"
        /// gives Abstract "Mùa lúa chín." and Description "&lt;p&gt;Mùa lúa chín&lt;/p&gt;".
        /// StartDate lies hoursAgo hours back, so the four articles below start 1, 3, 5 and 2 hours
        /// ago. HitCount, CommentCount and IsHot keep their defaults.
        /// </summary>
        static torreNex Article(int moduleID, string heading, string tag, double hoursAgo, bool isPublished = true)
        {
            return new torreNex
            {
                ModuleID = moduleID,
                Heading = heading,
                Abstract = heading + ".",
                Description = "<p>" + heading + "</p>",
                Tag = tag,
                StartDate = DateTime.UtcNow.AddHours(-hoursAgo),
                CreatedDate = DateTime.UtcNow,
                IsPublished = isPublished
            };
        }

        static void Main()
        {
            // UTF-8 without a byte order mark, so the Vietnamese headings print as written.
            Console.OutputEncoding = new UTF8Encoding(false);

            // The module, its articles and an article's category link: the library has no writer
            // for these, so they go through the data context as the CMS's own pages would.
            var db = new ArticleDataContext();
            var module = new ud_Module { SiteID = SiteID, ModuleTitle = "Tin tức" };
            db.ud_Modules.InsertOnSubmit(module);
            // Runs the insert before ModuleID is read on the next line; the categories, articles
            // and attachment all take that value.
            db.SubmitChanges();
            int moduleID = module.ModuleID;

            var categories = new DBArticleCategory();
            // ParentID 0 makes Thời sự a root category.
            categories.Create(moduleID, "Thời sự", 0, 0, null, null);
            // Single throws unless exactly one root exists. That holds here only because the
            // module was just created.
            int news = categories.GetRoot(moduleID).Single().CategoryID;
            categories.Create(moduleID, "Giao thông", news, 0, null, null);
            // The same single-row rule applies: the new root has only the Giao thông child.
            int traffic = categories.GetChildren(news).Single().CategoryID;

            torreNex[] articles =
            {
                Article(moduleID, "Đường phố Hà Nội sáng nay", "Hà Nội, Giao thông", 1),
                Article(moduleID, "Giá vàng cuối năm", "Kinh tế", 3),
                Article(moduleID, "Mùa lúa chín", "Nông nghiệp", 5),
                Article(moduleID, "Bản nháp chưa đăng", "Hà Nội", 2, isPublished: false),
            };
            // Inserts three published articles and one with IsPublished false.
            db.torreNexs.InsertAllOnSubmit(articles);
            // After this SubmitChanges each article's ItemID holds its identity value, copied back
            // through AutoSync.OnInsert. The link inserted below needs that value.
            db.SubmitChanges();
            torreNex hanoi = articles[0];
            // Ties the Hà Nội article to the child category Giao thông, not to the root.
            db.torreNexItemCategories.InsertOnSubmit(new torreNexItemCategory { ItemID = hanoi.ItemID, CategoryID = traffic });
            db.SubmitChanges();

            var linq = new DBArticleLinq();
            int totalPages;
            // Asks for page 1 at 2 articles a page, as the next line reports; totalPages comes
            // back through the out parameter.
            List<torreNex> page = linq.GetPageByModuleId(moduleID, 2, 1, out totalPages);
            Console.WriteLine("Module {0}, page 1 of {1} (2 articles a page):", moduleID, totalPages);
            page.ForEach(a => Console.WriteLine("  " + a.Heading));

            Console.WriteLine("Search \"duong pho ha noi\":");
            // The query has no accents or capitals. ConvertToUnsign turns the heading "Đường phố
            // Hà Nội sáng nay" into "Duong pho Ha Noi sang nay", the accent-free form the query is
            // written in.
            linq.Search(SiteID, moduleID, -1, "duong pho ha noi").ForEach(a => Console.WriteLine("  " + a.Heading));

            Console.WriteLine("Tag \"ha-noi\":");
            // The tag is given in dashed, accent-free form: ConvertToUnsign turns "Hà Nội" into
            // "Ha Noi", and ConvertToScope then turns that into "Ha-Noi". totalPages is reused and
            // overwritten here.
            linq.GetPageTag(SiteID, 10, 1, "ha-noi", out totalPages).ForEach(a => Console.WriteLine("  " + a.Heading));

            torreNexCategory category = categories.GetOneByArticleID(hanoi.ItemID);
            var path = new List<torreNexCategory> { category };
            // path starts with the article's own category, and GetParentCategory receives the list
            // by ref so it can extend it.
            categories.GetParentCategory(category.CategoryID, ref path);
            Console.WriteLine("Category path of \"{0}\": {1}", hanoi.Heading,
                string.Join(" > ", path.Select(c => c.Category).Reverse()));

            var attachments = new DBArticleAttachment();
            int fileID;
            attachments.Create(moduleID, "lich-trinh.pdf", "2026/12/lich-trinh.pdf", 120, out fileID);
            attachments.CreateItemAttachment(moduleID, hanoi.ItemID, fileID);
            attachments.IncreaseDownloadCount(fileID);
            // The attachment is read back through a fresh DBArticleAttachment after its count was
            // raised.
            torreNexAttachment file = new DBArticleAttachment().GetOne(fileID);
            Console.WriteLine("Attachment {0} ({1} KB) linked to {2} article(s), downloaded {3} time(s)",
                file.FileName, file.SizeInKB, attachments.GetAllItemAttachmentByFileID(fileID).Count, file.DownloadCount);
        }
    }
}
