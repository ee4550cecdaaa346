/*
 * Reads, publishes and deletes comment rows through one shared LINQ data context. Entities
 * returned by the lookups stay tracked by that context, so later SubmitChanges calls persist edits
 * or deletions made on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace torreNex.Business
{
    public class DBAticleComment
    {


        /// <summary>
        /// Each instance has one context, and every query and save below goes through it.
        /// </summary>
        readonly LinqArticle db = new LinqArticle();

        public torreNexComment GetOne(int commentId)
        {
            var c = from p in db.torreNexComments
                    where p.BlogCommentID == commentId
                    select p;

            return c.FirstOrDefault();

        }


        /// <summary>
        /// Despite the name, this returns only unpublished comments for the module, newest first.
        /// </summary>
        public List<torreNexComment> GetAll(int moduleID)
        {
            var c = from p in db.torreNexComments
                    where p.ModuleID.Equals(moduleID)
                    && !p.IsPublished
                    orderby p.DateCreated descending
                    select p;

            return c.ToList();

        }


        public List<torreNexComment> GetAll()
        {
            var c = from p in db.torreNexComments
                    where !p.IsPublished
                    orderby p.DateCreated descending
                    select p;

            return c.ToList();


        }

        /// <summary>
        /// Returns false when the id is unknown or saving throws, discarding pending changes on
        /// failure.
        /// </summary>
        public bool PublishOne(int commentId)
        {
            torreNexComment c = this.GetOne(commentId);
            if (c == null)
            {
                return false;
            }
            c.IsPublished = true;
            try
            {
                db.SubmitChanges();
                return true;
            }
            catch { db.DiscardPendingChanges(); }

            return false;
        }

        public bool Delete(int commentId)
        {
            bool success = false;

            torreNexComment c = this.GetOne(commentId);

            // An unknown id still reaches SubmitChanges with nothing queued, so Delete returns
            // true.
            if (c != null)
            {
                db.torreNexComments.DeleteOnSubmit(c);
            }

            try
            {
                db.SubmitChanges();
                success = true;
            }
            catch { db.DiscardPendingChanges(); }


            return success;
        }


        /// <summary>
        /// Only unpublished comments are removed, because GetAll filters them. Save failures
        /// propagate to the caller.
        /// </summary>
        public void DeleteByModule(int moduleID)
        {
            List<torreNexComment> comments = this.GetAll(moduleID);
            db.torreNexComments.DeleteAllOnSubmit(comments);
            db.SubmitChanges();

        }



    }
}
