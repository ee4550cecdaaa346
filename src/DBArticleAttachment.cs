using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

using torreNex.Data;
using mojoPortal.Business;
using ud_Utilities;

namespace torreNex.Business
{
    /// <summary>
    /// Data access for article attachments and the link rows that tie attachments to article items;
    /// each instance owns one LinqArticle context, so queried rows stay tracked and SubmitChanges
    /// saves every change made through this instance.
    /// </summary>
    public class DBArticleAttachment
    {
        private readonly LinqArticle db = new LinqArticle();

        /// <summary>
        /// Lấy thông tin file đính kèm với 1 khóa duy nhất
        /// </summary>
        /// <param name="fileID"></param>
        /// <returns></returns>
        public torreNexAttachment GetOne(int fileID)
        {
            var f = db.torreNexAttachments.Where(p => p.FileID.Equals(fileID));
            return f.FirstOrDefault();
        }
        
        /// <summary>
        /// Lấy danh sách thông tin file đính kèm
        /// </summary>
        /// <param name="moduleID"></param>
        /// <returns></returns>
        public List<torreNexAttachment> GetAll(int moduleID)
        {
            // Newest first by LastModified, which Create and Update set in UTC.
            var f = from p in db.torreNexAttachments
                    where p.ModuleID.Equals(moduleID)
                    orderby p.LastModified descending
                    select p;
            return f.ToList();
        }

        /// <summary>
        /// Lấy thông tin file đính kèm
        /// </summary>
        /// <param name="serverFileName"></param>
        /// <returns></returns>
        public List<torreNexAttachment> GetAll(string serverFileName)
        {
            var f = from p in db.torreNexAttachments
                    where p.ServerFileName == serverFileName
                    orderby p.LastModified descending
                    select p;
            return f.ToList();
        }

        public void IncreaseDownloadCount(int fileID)
        {
            torreNexAttachment f = GetOne(fileID);
            // GetOne returns null for an unknown fileID, which counts nothing; the count rises by
            // one per call, e.g. 41 becomes 42 on submit.
            if (f == null) return;
            f.DownloadCount = f.DownloadCount + 1;
            db.SubmitChanges();
        }
        
        /// <summary>
        /// Returns an anonymous-typed list of link/attachment pairs joined on FileID for one item;
        /// callers only get it as object and must read it by reflection or data binding.
        /// </summary>
        public object GetByItemID(int itemID)
        {
            var f = from p in db.torreNexItemAttachments
                    from q in db.torreNexAttachments
                    where (p.FileID == q.FileID) && (p.ItemID == itemID)
                    select new
                    {
                        p, q
                    };
            return f.ToList();
        }
        
        /// <summary>
        /// Xóa file đính kèm với 1 khóa duy nhất
        /// </summary>
        /// <param name="fileID"></param>
        public bool Delete(int fileID)
        {
            bool result = false;
            torreNexAttachment f = GetOne(fileID);
            // GetOne returns null when no row has this fileID; that returns false.
            if (f == null) return result;
            db.torreNexAttachments.DeleteOnSubmit(f);

            try
            {
                db.SubmitChanges();
                result = true;
            }
            catch (Exception ex)
            {
                db.DiscardPendingChanges();
            }
            return result;
        }
        /// <summary>
        /// Xóa file đính kèm
        /// </summary>
        /// <param name="serverFileName"></param>
        public bool Delete(string serverFileName)
        {
            bool result = false;
            // Every attachment row sharing this server file name is removed, not just one; an
            // empty list still submits and returns true.
            List<torreNexAttachment> f = GetAll(serverFileName);
            db.torreNexAttachments.DeleteAllOnSubmit(f);

            try
            {
                db.SubmitChanges();
                result = true;
            }
            catch (Exception ex)
            {
                db.DiscardPendingChanges();
            }
            return result;
        }
        /// <summary>
        /// Thêm mới file đính kèm
        /// </summary>
        /// <param name="moduleID"></param>
        /// <param name="fileName"></param>
        /// <param name="serverFileName"></param>
        /// <param name="sizeInKB"></param>
        /// <param name="fileID"></param>
        /// <returns></returns>
        public bool Create(int moduleID, string fileName, string serverFileName
            , int sizeInKB, out int fileID)
        {
            bool result = false;
            torreNexAttachment f = new torreNexAttachment
            {
                ModuleID = moduleID,
                FileName = fileName,
                ServerFileName = serverFileName,
                SizeInKB = sizeInKB,
                DownloadCount = 0,
                LastModified = DateTime.UtcNow
            };
            db.torreNexAttachments.InsertOnSubmit(f);

            try
            {
                db.SubmitChanges();
                result = true;
            }
            catch (Exception ex)
            {
                db.DiscardPendingChanges();
            }
            // fileID is read even when SubmitChanges failed; in that case the database never
            // assigned the key, so the value is whatever the new object holds by default.
            fileID = f.FileID;
            return result;
        }
        /// <summary>
        /// Cập nhật file đính kèm
        /// </summary>
        /// <param name="fileID"></param>
        /// <param name="fileName"></param>
        /// <param name="serverFileName"></param>
        /// <param name="sizeInKB"></param>
        /// <returns></returns>
        public bool Update(int fileID, string fileName, string serverFileName, int sizeInKB)
        {
            bool result = false;
            // A fileID that matches no attachment makes Update return false without touching the
            // database.
            torreNexAttachment f = GetOne(fileID);
            if (f != null)
            {
                f.FileName = fileName;
                f.ServerFileName = serverFileName;
                f.SizeInKB = sizeInKB;
                f.LastModified = DateTime.UtcNow;
                try
                {
                    db.SubmitChanges();
                    result = true;
                }
                catch (Exception ex)
                {
                    db.DiscardPendingChanges();
                }
            }
            return result;
        }

        /// <summary>
        /// Xóa file đính kèm theo nơi xuất hiện
        /// </summary>
        /// <param name="moduleID"></param>
        public void DeleteByModule(int moduleID)
        {
            IQueryable<torreNexAttachment> f = db.torreNexAttachments.Where(p => p.ModuleID.Equals(moduleID));
            db.torreNexAttachments.DeleteAllOnSubmit(f);

            IQueryable<torreNexItemAttachment> g = db.torreNexItemAttachments.Where(p => p.ModuleID.Equals(moduleID));
            // The ModuleID filter is applied again to build g, and the attachment rows from f are
            // queued for delete again; both deletes and the link deletes run in the single
            // SubmitChanges below.
            db.torreNexAttachments.DeleteAllOnSubmit(f);
            db.torreNexItemAttachments.DeleteAllOnSubmit(g);
            db.SubmitChanges();
        }

        public torreNexItemAttachment GetOneItemAttachment(int ID)
        {
            var f = db.torreNexItemAttachments.Where(p => p.ID.Equals(ID));
            return f.FirstOrDefault();
        }

        public List<torreNexItemAttachment> GetAllItemAttachment(int moduleID)
        {
            var f = db.torreNexItemAttachments.Where(p => p.ModuleID.Equals(moduleID));
            return f.ToList();
        }

        public List<torreNexItemAttachment> GetAllItemAttachment(string serverFileName)
        {
            var f = from p in db.torreNexItemAttachments
                    join q in db.torreNexAttachments on p.FileID equals q.FileID
                    where q.ServerFileName == serverFileName
                    select p;
            return f.ToList();
        }
        
        public List<torreNexItemAttachment> GetAllItemAttachmentByItemID(int itemID)
        {
            var f = db.torreNexItemAttachments.Where(p => p.ItemID.Equals(itemID));
            return f.ToList();
        }

        public List<torreNexItemAttachment> GetAllItemAttachmentByFileID(int fileID)
        {
            var f = db.torreNexItemAttachments.Where(p => p.FileID.Equals(fileID));
            return f.ToList();
        }

        /// <summary>
        /// Xóa file đính kèm với 1 khóa duy nhất
        /// </summary>
        /// <param name="ID"></param>
        public bool DeleteItemAttachment(int ID)
        {
            bool result = false;
            // A missing ID gives null here, which returns false.
            torreNexItemAttachment f = GetOneItemAttachment(ID);
            if (f == null) return result;
            db.torreNexItemAttachments.DeleteOnSubmit(f);

            try
            {
                db.SubmitChanges();
                result = true;
            }
            catch (Exception ex)
            {
                db.DiscardPendingChanges();
            }
            return result;
        }
        /// <summary>
        /// Xóa file đính kèm
        /// </summary>
        /// <param name="serverFileName"></param>
        public bool DeleteItemAttachment(string serverFileName)
        {
            bool result = false;
            // Finds link rows by joining to attachments on FileID, so only links whose attachment
            // row still exists are deleted.
            List<torreNexItemAttachment> f = GetAllItemAttachment(serverFileName);
            db.torreNexItemAttachments.DeleteAllOnSubmit(f);

            try
            {
                db.SubmitChanges();
                result = true;
            }
            catch (Exception ex)
            {
                db.DiscardPendingChanges();
            }
            return result;
        }

        public bool DeleteItemAttachmentByItemID(int itemID)
        {
            bool result = false;
            List<torreNexItemAttachment> f = GetAllItemAttachmentByItemID(itemID);
            List<torreNexAttachment> listAttach = new List<torreNexAttachment>();
            foreach (torreNexItemAttachment item in f)
            {
                // Each link row triggers its own GetOne query; an item linked to three files runs
                // three lookups before the single submit. A link whose file is already gone adds
                // nothing.
                torreNexAttachment attachment = GetOne(item.FileID);
                if (attachment != null) listAttach.Add(attachment);
            }
            // Both the attachment rows and their link rows are queued and sent together in one
            // SubmitChanges, so either all succeed or the exception leaves result false.
            db.torreNexAttachments.DeleteAllOnSubmit(listAttach);
            db.torreNexItemAttachments.DeleteAllOnSubmit(f);

            try
            {
                db.SubmitChanges();
                result = true;
            }
            catch { db.DiscardPendingChanges(); }
            return result;
        }
        /// <summary>
        /// Thêm mới file đính kèm
        /// </summary>
        /// <param name="moduleID"></param>
        /// <param name="itemID"></param>
        /// <param name="fileID"></param>
        /// <returns></returns>
        public bool CreateItemAttachment(int moduleID, int itemID, int fileID)
        {
            bool result = false;
            torreNexItemAttachment f = new torreNexItemAttachment
            {
                ModuleID = moduleID,
                ItemID = itemID,
                FileID = fileID
            };
            db.torreNexItemAttachments.InsertOnSubmit(f);

            try
            {
                db.SubmitChanges();
                result = true;
            }
            catch (Exception ex)
            {
                db.DiscardPendingChanges();
            }
            return result;
        }

        public bool UpdateItemAttachment(int ID, int itemID, int fileID)
        {
            bool result = false;
            // Only ItemID and FileID change; the ModuleID set at creation is kept.
            torreNexItemAttachment f = GetOneItemAttachment(ID);
            if(f != null)
            {
                f.ItemID = itemID;
                f.FileID = fileID;
                try
                {
                    db.SubmitChanges();
                    result = true;
                }
                catch (Exception ex)
                {
                    db.DiscardPendingChanges();
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Holds its own LinqArticle context, separate from DBArticleAttachment's, so entities loaded
    /// by one are not tracked by the other.
    /// </summary>
    public class DBArticleItemAttachment
    {
        private readonly LinqArticle db = new LinqArticle();
    }
}
