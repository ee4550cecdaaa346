/*
 * Checks how DBAticleComment lists unpublished comments, publishes them, deletes one comment and
 * deletes a whole module's comments, using rows written straight through ArticleDataContext.
 */
using System;
using System.Linq;
using Xunit;

namespace torreNex.Business.Tests
{
    public class CommentTests
    {
        /// <summary>
        /// hoursAgo moves DateCreated back from now, which sets the newest-first order the asserts
        /// expect.
        /// </summary>
        static torreNexComment Comment(int moduleID, bool isPublished, double hoursAgo)
        {
            return new torreNexComment { ModuleID = moduleID, IsPublished = isPublished, DateCreated = DateTime.UtcNow.AddHours(-hoursAgo) };
        }

        [Fact]
        public void UnpublishedCommentsAreListedPublishedAndDeleted()
        {
            var older = Comment(1301, false, 2);
            var newer = Comment(1301, false, 1);
            var published = Comment(1301, true, 0.5);
            var elsewhere = Comment(1302, false, 0.1);
            var db = new ArticleDataContext();
            db.torreNexComments.InsertAllOnSubmit(new[] { older, newer, published, elsewhere });
            db.SubmitChanges();
            var comments = new DBAticleComment();

            // GetAll(moduleID) lists only the module's unpublished comments, newest first: the
            // published comment and the module 1302 comment are left out.
            Assert.Equal(new[] { newer.BlogCommentID, older.BlogCommentID }, comments.GetAll(1301).Select(c => c.BlogCommentID));
            // With no argument GetAll spans every module, still unpublished only and newest first,
            // so elsewhere (0.1 h) comes first.
            Assert.Equal(new[] { elsewhere.BlogCommentID, newer.BlogCommentID, older.BlogCommentID }, comments.GetAll().Select(c => c.BlogCommentID));
            Assert.True(comments.PublishOne(older.BlogCommentID));
            Assert.Equal(new[] { newer.BlogCommentID }, new DBAticleComment().GetAll(1301).Select(c => c.BlogCommentID));
            // An id that matches no row makes PublishOne return false.
            Assert.False(comments.PublishOne(-1));
            Assert.True(comments.Delete(newer.BlogCommentID));
            Assert.Null(new DBAticleComment().GetOne(newer.BlogCommentID));

            comments.DeleteByModule(1302);
            Assert.Empty(new DBAticleComment().GetAll(1302));
            // DeleteByModule(1302) must leave module 1301's published comment in place.
            Assert.NotNull(new DBAticleComment().GetOne(published.BlogCommentID));
        }
    }
}
