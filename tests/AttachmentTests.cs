using System.Collections;
using System.Linq;
using System.Threading;
using Xunit;
using static torreNex.Business.Tests.Fixture;

namespace torreNex.Business.Tests
{
    public class AttachmentTests
    {
        static int Create(DBArticleAttachment attachments, int moduleID, string serverFileName)
        {
            int fileID;
            // The stored FileName is the server file name plus ".txt", which the tests compare
            // against.
            Assert.True(attachments.Create(moduleID, serverFileName + ".txt", serverFileName, 10, out fileID));
            // LastModified orders the lists: keep each file's time distinct.
            Thread.Sleep(20);
            return fileID;
        }

        [Fact]
        public void AttachmentsAreCreatedListedCountedAndDeleted()
        {
            var attachments = new DBArticleAttachment();
            int first = Create(attachments, 801, "srv-801-a");
            int second = Create(attachments, 801, "srv-801-b");

            Assert.True(second > first);
            Assert.Equal("srv-801-a.txt", attachments.GetOne(first).FileName);
            Assert.Equal(new[] { second, first }, attachments.GetAll(801).Select(f => f.FileID));
            // Passing a string filters by server file name, not by module.
            Assert.Equal(new[] { first }, attachments.GetAll("srv-801-a").Select(f => f.FileID));
            Assert.True(attachments.Update(first, "renamed.txt", "srv-801-c", 12));
            // After its update, first comes ahead of second, so an update moves a file to the top
            // of its module's list.
            Assert.Equal(new[] { first, second }, new DBArticleAttachment().GetAll(801).Select(f => f.FileID));
            Assert.Equal(12, new DBArticleAttachment().GetOne(first).SizeInKB);

            attachments.IncreaseDownloadCount(first);
            Assert.Equal(1, new DBArticleAttachment().GetOne(first).DownloadCount);

            Assert.True(attachments.Delete(first));
            Assert.Null(new DBArticleAttachment().GetOne(first));
            Assert.True(attachments.Delete("srv-801-b"));
            Assert.Empty(new DBArticleAttachment().GetAll(801));
        }

        [Fact]
        public void DeleteByModuleRemovesTheModulesFilesAndLinks()
        {
            var attachments = new DBArticleAttachment();
            int file = Create(attachments, 802, "srv-802-a");
            Create(attachments, 803, "srv-803-a");
            attachments.CreateItemAttachment(802, 1, file);

            attachments.DeleteByModule(802);

            var check = new DBArticleAttachment();
            Assert.Empty(check.GetAll(802));
            // DeleteByModule removes the module's item links as well as its files. Module 803
            // keeps its file.
            Assert.Empty(check.GetAllItemAttachment(802));
            Assert.Single(check.GetAll(803));
        }

        [Fact]
        public void ArticleLinksJoinFilesAndGoWithTheirArticle()
        {
            var attachments = new DBArticleAttachment();
            int f1 = Create(attachments, 901, "srv-901-1");
            int f2 = Create(attachments, 901, "srv-901-2");
            var i1 = Article(901, "i1", 1);
            var i2 = Article(901, "i2", 1);
            Save(i1, i2);
            Assert.True(attachments.CreateItemAttachment(901, i1.ItemID, f1));
            Assert.True(attachments.CreateItemAttachment(901, i1.ItemID, f2));
            Assert.True(attachments.CreateItemAttachment(901, i2.ItemID, f2));

            // GetByItemID's rows are read by reflection through their property named q, each as a
            // torreNexAttachment.
            var joined = ((IEnumerable)attachments.GetByItemID(i1.ItemID)).Cast<object>()
                .Select(o => (torreNexAttachment)o.GetType().GetProperty("q").GetValue(o));
            Assert.Equal(new[] { "srv-901-1", "srv-901-2" }, joined.Select(f => f.ServerFileName).OrderBy(n => n));
            Assert.Equal(3, attachments.GetAllItemAttachment(901).Count);
            Assert.Equal(new[] { i1.ItemID, i2.ItemID }, attachments.GetAllItemAttachment("srv-901-2").Select(l => l.ItemID).OrderBy(i => i));
            Assert.Equal(2, attachments.GetAllItemAttachmentByFileID(f2).Count);
            int link = attachments.GetAllItemAttachmentByItemID(i1.ItemID).Single(l => l.FileID == f1).ID;

            Assert.True(attachments.UpdateItemAttachment(link, i2.ItemID, f1));
            Assert.Equal(i2.ItemID, new DBArticleAttachment().GetOneItemAttachment(link).ItemID);
            int other = attachments.GetAllItemAttachmentByItemID(i2.ItemID).Single(l => l.FileID == f2).ID;
            Assert.True(attachments.DeleteItemAttachment(other));
            Assert.True(attachments.DeleteItemAttachment("srv-901-2"));
            Assert.Empty(attachments.GetAllItemAttachmentByFileID(f2));
            // Deleting i2's links also deletes file f1, whose only link was moved to i2. f2,
            // already without links, stays.
            Assert.True(attachments.DeleteItemAttachmentByItemID(i2.ItemID));

            var check = new DBArticleAttachment();
            Assert.Empty(check.GetAllItemAttachmentByItemID(i2.ItemID));
            Assert.Null(check.GetOne(f1));
            Assert.NotNull(check.GetOne(f2));
        }
    }
}
