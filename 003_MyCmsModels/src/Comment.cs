/*
 * Describes one comment: its ID, an optional article ID, the author's nickname, text, a
 * TCommentID, a numeric status, creation time, an IP string and a link back to its Article.
 */
using System;

namespace MyCms.Models
{
    public class Comment
    {
        public int CommentID
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, so a comment may carry no article ID, and this value is not tied to the
        /// Article reference below.
        /// </summary>
        public Nullable<int> ArticleID
        {
            get;
            set;
        }
        public string NickName
        {
            get;
            set;
        }
        public string CContent
        {
            get;
            set;
        }
        public int TCommentID
        {
            get;
            set;
        }
        public int Status
        {
            get;
            set;
        }
        public DateTime CreateTime
        {
            get;
            set;
        }
        public string IP
        {
            get;
            set;
        }
        public virtual Article Article
        {
            get;
            set;
        }
    }
}
