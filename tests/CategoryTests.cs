/*
 * Runs DBArticleCategory against the database. The first fact builds a two-level tree under module
 * 1001 with one article linked to the grandchild, then checks listing, parent walking, update,
 * article lookups and a delete that cascades. The other facts check that Getall gives a module's
 * articles oldest first, and that Create reports false for a row the database refuses. Each fact
 * uses its own module id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;
using static torreNex.Business.Tests.Fixture;

namespace torreNex.Business.Tests
{
    public class CategoryTests
    {
        [Fact]
        public void CategoryTreeIsBuiltWalkedAndDeleted()
        {
            var categories = new DBArticleCategory();
            Assert.True(categories.Create(1001, "r1", 0, 1, null, null));
            // Create returns only a bool, so the new id is read back through GetAll; r1 is the
            // module's only category at this point, which is what makes Single succeed.
            int r1 = categories.GetAll(1001).Single().CategoryID;
            Assert.True(categories.Create(1001, "r2", 0, 0, "r2.png", "second root"));
            int c1 = Category(1001, "c1", r1, 2);
            // Equal sort orders list the newest first: keep the two times distinct.
            Thread.Sleep(20);
            int g1 = Category(1001, "g1", c1, 2);
            var article = Article(1001, "linked", 1);
            Save(article);
            Link(g1, article);

            // The full listing is flat across levels and ordered by sort order, not by depth: r2
            // (0), r1 (1), then the two order-2 categories.
            Assert.Equal(new[] { "r2", "r1", "g1", "c1" }, categories.GetAll(1001).Select(c => c.Category));
            Assert.Equal(new[] { "r2", "r1" }, categories.GetAll(1001, 2).Select(c => c.Category));
            Assert.Equal(new[] { "r2", "r1" }, categories.GetRoot(1001).Select(c => c.Category));
            Assert.Equal(new[] { "c1" }, categories.GetChildren(r1).Select(c => c.Category));
            Assert.Equal("c1", categories.GetParent(g1).Category);
            var path = new List<torreNexCategory>();
            // GetParentCategory fills the list through ref, from the direct parent up to the root,
            // so g1 yields c1 then r1 and g1 itself is not included.
            categories.GetParentCategory(g1, ref path);
            Assert.Equal(new[] { "c1", "r1" }, path.Select(c => c.Category));
            Assert.True(categories.Update(c1, "renamed", r1, 3, "c1.png", "child"));
            // The value is read back through a new instance, so the check sees the stored row and
            // not the state of the instance that made the update.
            Assert.Equal("c1.png", new DBArticleCategory().GetOne(c1).ImageUrl);
            Assert.Equal(g1, categories.GetArticleItemCategory(article.ItemID).CategoryID);
            Assert.Equal(new[] { article.ItemID }, categories.GetAllArticleItemCategory(g1).Select(l => l.ItemID));
            Assert.Equal("g1", categories.GetOneByArticleID(article.ItemID).Category);

            // Deleting c1 is expected to remove its child g1 and g1's article link as well, while
            // both roots stay.
            Assert.True(categories.Delete(c1));

            var check = new DBArticleCategory();
            Assert.Null(check.GetOne(c1));
            Assert.Null(check.GetOne(g1));
            Assert.Empty(check.GetAllArticleItemCategory(g1));
            Assert.Equal(new[] { "r2", "r1" }, check.GetAll(1001).Select(c => c.Category));
            // DeleteByModule clears the categories still left in the module, here r1 and r2.
            check.DeleteByModule(1001);
            Assert.Empty(new DBArticleCategory().GetAll(1001));
        }

        [Fact]
        public void GetallListsTheModulesArticlesOldestFirst()
        {
            var newer = Article(1002, "newer", 1);
            var older = Article(1002, "older", 1);
            // Both articles have a StartDate one hour back, so only CreatedDate, a day apart,
            // separates them.
            older.CreatedDate = DateTime.UtcNow.AddDays(-1);
            Save(newer, older);

            Assert.Equal(new[] { "older", "newer" }, Headings(new DBArticleCategory().Getall(1002)));
        }

        [Fact]
        public void CreateReturnsFalseWhenTheDatabaseRefusesTheRow()
        {
            var categories = new DBArticleCategory();

            // A null name makes the database refuse the row; Create is expected to return false
            // instead of throwing, and the same instance still works for the next Create.
            Assert.False(categories.Create(1003, null, 0, 0, null, null));
            Assert.True(categories.Create(1003, "kept", 0, 0, null, null));
            Assert.Equal(new[] { "kept" }, new DBArticleCategory().GetAll(1003).Select(c => c.Category));
        }
    }
}
