/*
 * Checks the searches and paged listings of DBArticleLinq on articles stored through Fixture. A
 * search takes a site id, a module id (-1 for every module of the site), a category id (-1 for
 * none) and a term that matches regardless of Vietnamese accents and case. A paged listing takes
 * module ids as strings, a page size and a 1-based page number; each Others variant returns the
 * matching articles that are not on the given page.
 */
using System.Linq;
using Xunit;
using static torreNex.Business.Tests.Fixture;

namespace torreNex.Business.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Headings are sorted before comparison, so these facts check which articles come back,
        /// not the order the searches return them in.
        /// </summary>
        static string[] Sorted(System.Collections.Generic.IEnumerable<torreNex> articles)
        {
            return Headings(articles).OrderBy(h => h).ToArray();
        }

        [Fact]
        public void SearchesMatchTermsTypedWithoutAccents()
        {
            // Module(31) is called twice to make two modules on the same site, and a third module
            // sits on site 32, so each search scope has an article just outside it.
            int module = Module(31), other = Module(31), elsewhere = Module(32);
            var autumn = Article(module, "Hà Nội mùa thu", 1);
            var saigon = Article(module, "Sài Gòn", 1);
            saigon.Description = "Đường phố Hà Nội";
            var night = Article(other, "Hà Nội đêm", 1);
            var far = Article(elsewhere, "Hà Nội xa", 1);
            Save(autumn, saigon, night, far);
            var articles = new DBArticleLinq();

            // The title search for unaccented "ha noi" finds "Hà Nội mùa thu". "Hà Nội đêm" is in
            // the other module, and "Sài Gòn" has the phrase only in its description.
            Assert.Equal(new[] { "Hà Nội mùa thu" }, Sorted(articles.SearchByTitle(31, module, -1, "ha noi")));
            Assert.Equal(new[] { "Sài Gòn" }, Sorted(articles.SearchByContent(31, module, -1, "HA NOI")));
            // Search matches title or content, so both articles of the module come back.
            Assert.Equal(new[] { "Hà Nội mùa thu", "Sài Gòn" }, Sorted(articles.Search(31, module, -1, "hà nội")));
        }

        [Fact]
        public void ModuleMinusOneSearchesEverySiteModuleAndCategoryNarrows()
        {
            int module = Module(33), other = Module(33), elsewhere = Module(34);
            var first = Article(module, "first", 1);
            var second = Article(module, "second", 1);
            var third = Article(other, "third", 1);
            Save(first, second, third, Article(elsewhere, "fourth", 1));
            int category = Category(module, "picked", 0);
            Link(category, second);
            var articles = new DBArticleLinq();

            // An empty term matches every article. Module -1 widens the scope to all modules of
            // site 33 and still leaves out site 34's "fourth".
            Assert.Equal(new[] { "first", "second", "third" }, Sorted(articles.SearchByTitle(33, -1, -1, "")));
            // With module -1, the category argument 5 is expected to have no effect, and all three
            // site articles still come back.
            Assert.Equal(new[] { "first", "second", "third" }, Sorted(articles.Search(33, -1, 5, "")));
            // With a real module, the category keeps only the articles linked to it.
            Assert.Equal(new[] { "second" }, Sorted(articles.Search(33, module, category, "")));
            Assert.Equal(new[] { "second" }, Sorted(articles.SearchByContent(33, module, category, "")));
            Assert.Equal(new[] { "first", "second" }, Sorted(articles.SearchByTitle(33, module, -1, "")));
        }

        [Fact]
        public void ModuleListPagesOrderByDateHitsOrHotOnly()
        {
            var b1 = Article(501, "b1", 1);
            b1.IsHot = true;
            b1.HitCount = 5;
            var b2 = Article(501, "b2", 2);
            b2.HitCount = 50;
            var b3 = Article(501, "b3", 0.5);
            b3.IsPublished = false;
            b3.IsHot = true;
            var b4 = Article(502, "b4", 3);
            b4.IsHot = true;
            b4.HitCount = 20;
            // hoursAgo -24 gives b5 a StartDate a day ahead.
            var b5 = Article(502, "b5", -24);
            b5.HitCount = 1;
            var b6 = Article(503, "b6", 0.5);
            b6.HitCount = 999;
            Save(b1, b2, b3, b4, b5, b6);
            string[] modules = { "501", "502" };
            var articles = new DBArticleLinq();
            int totalPages;

            // The listing keeps published articles of the listed modules whose StartDate has
            // passed, newest first: b1 (1 h), b2 (2 h), b4 (3 h). b3 is unpublished, b5 has not
            // started and b6 is in module 503. Three rows at two per page give totalPages 2.
            Assert.Equal(new[] { "b1", "b2" }, Headings(articles.GetPageModule(modules, 2, 1, out totalPages)));
            Assert.Equal(2, totalPages);
            // The same rows ordered by HitCount: b2 50, b4 20, b1 5.
            Assert.Equal(new[] { "b2", "b4" }, Headings(articles.GetPageMostViewModule(modules, 2, 1, out totalPages)));
            Assert.Equal(2, totalPages);
            // Only the hot rows b1 and b4 remain, because b3 is unpublished; with a page size of
            // 1, page 2 holds b4.
            Assert.Equal(new[] { "b4" }, Headings(articles.GetPageHotModule(modules, 1, 2, out totalPages)));
            Assert.Equal(2, totalPages);
            // Page 1 of the date listing is b1 and b2, so the rest is b4.
            Assert.Equal(new[] { "b4" }, Headings(articles.GetOthersPageModule(modules, 2, 1)));
            Assert.Equal(new[] { "b1" }, Headings(articles.GetOthersPageMostViewModule(modules, 2, 1)));
            Assert.Equal(new[] { "b4" }, Headings(articles.GetOthersPageHotModule(modules, 1, 1)));
            Assert.Equal(new[] { "b1", "b2" }, Headings(articles.GetOthersPageModule(modules, 2, 2)));
            Assert.Equal(new[] { "b2", "b4" }, Headings(articles.GetOthersPageMostViewModule(modules, 2, 2)));
            // Hot page 2 is b4, so the rest is b1.
            Assert.Equal(new[] { "b1" }, Headings(articles.GetOthersPageHotModule(modules, 1, 2)));
        }

        [Fact]
        public void TagsAreFoundByTheirLinkText()
        {
            int module = Module(61);
            var sport = Article(module, "sport", 1);
            sport.Tag = "Bóng đá, Thể thao";
            sport.HitCount = 10;
            var football = Article(module, "football", 1);
            football.Tag = "bong da";
            football.HitCount = 30;
            var music = Article(module, "music", 1);
            music.Tag = "Âm nhạc";
            music.HitCount = 20;
            var hidden = Article(module, "hidden", 1);
            hidden.Tag = "bong da";
            hidden.IsPublished = false;
            Save(sport, football, music, hidden, Article(module, "untagged", 1));
            var articles = new DBArticleLinq();
            int totalPages;

            // A tag slug is compared without accents or case, with dashes for spaces, against each
            // comma-separated tag. So "bong-da" matches football's "bong da" and sport's "Bóng
            // đá"; hidden is unpublished. Matches are ordered by HitCount, football 30 before
            // sport 10, one per page, giving totalPages 2.
            Assert.Equal(new[] { "football" }, Headings(articles.GetPageTag(61, 1, 1, "bong-da", out totalPages)));
            Assert.Equal(2, totalPages);
            Assert.Equal(new[] { "sport" }, Headings(articles.GetPageTag(61, 1, 2, "Bong-Da", out totalPages)));
            Assert.Equal(new[] { "sport" }, Headings(articles.GetOthersPageTag(61, 1, 1, "bong-da")));
            Assert.Equal(new[] { "football" }, Headings(articles.GetOthersPageTag(61, 1, 2, "bong-da")));
            // The tag after the comma, " Thể thao", is matched as well.
            Assert.Equal(new[] { "sport" }, Headings(articles.GetPageTag(61, 10, 1, "the-thao", out totalPages)));
            // GetAllTag returns the site's articles by HitCount, up to the count given: football
            // 30 and music 20, leaving sport 10 out.
            Assert.Equal(new[] { "football", "music" }, Headings(articles.GetAllTag(61, 2)));
        }
    }
}
