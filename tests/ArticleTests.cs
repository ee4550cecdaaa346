using System;
using System.Linq;
using Xunit;
using static torreNex.Business.Tests.Fixture;

namespace torreNex.Business.Tests
{
    public class ArticleTests
    {
        [Fact]
        public void RowWrittenThroughSettingsIsReadThroughAppSetting()
        {
            var article = Article(101, "Hà Nội", 1);
            article.Description = "Mô tả";
            // 4001 characters is one past the 4000 that a non-MAX NVARCHAR holds, so the abstract
            // must survive as a MAX value.
            article.Abstract = new string('x', 4001);
            Save(article);

            var read = new DBArticleLinq().GetOne(article.ItemID);

            Assert.Equal("Hà Nội", read.Heading);
            Assert.Equal("Mô tả", read.Description);
            Assert.Equal(4001, read.Abstract.Length);
            Assert.Equal(101, read.ModuleID);
        }

        [Fact]
        public void LookupsAndListsKeepTheirFiltersAndOrder()
        {
            var old = Article(102, "old", 72);
            var recent = Article(102, "recent", 48);
            var hidden = Article(102, "hidden", 24);
            hidden.IsPublished = false;
            var ahead = Article(102, "ahead", -24);
            Save(old, recent, hidden, ahead);
            int category = Category(102, "news", 0);
            Link(category, old, recent, hidden, ahead);
            var articles = new DBArticleLinq();

            Assert.Equal("recent", articles.GetOne(recent.ItemID).Heading);
            Assert.Null(articles.GetOne(-1));
            Assert.Equal(new[] { "news" }, articles.GetCategories(102).Select(c => c.Category));
            // GetAll leaves out the unpublished article but keeps "ahead". The module lists below
            // leave out both.
            Assert.Equal(new[] { "ahead", "recent", "old" }, Headings(articles.GetAll(102)));
            Assert.Equal(new[] { "recent", "old" }, Headings(articles.GetArticleByModuleID(102)));
            Assert.Equal(new[] { "recent" }, Headings(articles.GetArticleByModuleID(102, 1)));
            Assert.Equal(new[] { "old" }, Headings(articles.GetOtherArticlesByItemID(recent.ItemID, 102)));
            Assert.Equal(new[] { "old" }, Headings(articles.GetOtherArticlesByItemID(recent.ItemID, 102, category)));
            Assert.Equal(new[] { "recent", "old" }, Headings(articles.GetArticleByCategory(102, category)));
            // Only GetAllByCategoryID returns all four, hidden included. GetArticlesByCategory
            // returns its two in the opposite order.
            Assert.Equal(new[] { "ahead", "hidden", "recent", "old" }, Headings(articles.GetAllByCategoryID(category)));
            Assert.Equal(new[] { "old", "recent" }, Headings(articles.GetArticlesByCategory(category)));
        }

        [Fact]
        public void PagesCountAndSliceByModuleAndCategory()
        {
            var all = Enumerable.Range(1, 25).Select(i => Article(103, "a" + i, i)).ToArray();
            Save(all);
            int parent = Category(103, "parent", 0);
            int child = Category(103, "child", parent);
            // The parent gets a1 to a10 and the child a11 to a25. The parent's counts and pages
            // below still cover all 25, so a category's lists take in its child's articles.
            Link(parent, all.Take(10).ToArray());
            Link(child, all.Skip(10).ToArray());
            var articles = new DBArticleLinq();
            int totalPages;

            // 25 articles at 10 a page make 3 pages, and the last one holds only a21 to a25.
            Assert.Equal(Names(1, 10), Headings(articles.GetPageByModuleId(103, 10, 1, out totalPages)));
            Assert.Equal(3, totalPages);
            Assert.Equal(Names(21, 25), Headings(articles.GetPageByModuleId(103, 10, 3, out totalPages)));
            Assert.Equal(Names(1, 10), Headings(articles.GetPageCategory(parent, 10, 1, out totalPages)));
            Assert.Equal(3, totalPages);
            Assert.Equal(Names(21, 25), Headings(articles.GetPageCategory(parent, 10, 3, out totalPages)));
            // The reverse order starts at a25, so its first page of 10 runs from a25 down to a16.
            Assert.Equal(Names(25, 16), Headings(articles.GetPageCategoryReverse(parent, 10, 1, out totalPages)));
            Assert.Equal(3, totalPages);
            // The "others" pages return every article except those on the given page. Leaving out
            // page 2 keeps a1 to a10 and then a21 to a25.
            Assert.Equal(Names(1, 10).Concat(Names(21, 25)), Headings(articles.GetOthersPageByModuleId(103, 10, 2)));
            Assert.Equal(Names(11, 25), Headings(articles.GetOthersPageCategory(parent, 10, 1)));
            Assert.Equal(Names(1, 20), Headings(articles.GetOthersPageByModuleId(103, 10, 3)));
            Assert.Equal(Names(1, 20), Headings(articles.GetOthersPageCategory(parent, 10, 3)));
        }

        [Fact]
        public void DecreaseCommentCountLowersTheStoredCount()
        {
            var article = Article(104, "commented", 1);
            article.CommentCount = 3;
            Save(article);

            Assert.True(new DBArticleLinq().DecreaseCommentCount(article.ItemID));

            // One decrease takes the stored 3 to 2.
            Assert.Equal(2, new DBArticleLinq().GetOne(article.ItemID).CommentCount);
        }

        static string[] Names(int from, int to)
        {
            int step = from <= to ? 1 : -1;
            // For example, Names(25, 16) steps down by one and gives ten names, "a25" to "a16".
            return Enumerable.Range(0, Math.Abs(to - from) + 1).Select(i => "a" + (from + i * step)).ToArray();
        }
    }
}
