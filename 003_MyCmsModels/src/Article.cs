/*
 * Describes an article through scalar fields and three virtual navigation properties that link it
 * to a category, an author and its comments. UserID and CategoryID sit beside the Category and
 * User objects, and nothing here keeps an ID and its object in step.
 */
using System;
using System.Collections.Generic;

namespace MyCms.Models
{
    public class Article
    {

        /// <summary>
        /// Starts Comments as an empty HashSet so callers can add comments without a null check.
        /// Because Comment does not override Equals, the set compares entries by reference.
        /// </summary>
        public Article()
        {
            this.Comments = new HashSet<Comment>();
        }

        public int ArticleID
        {
            get;
            set;
        }
        public string Title
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }
        public int UserID
        {
            get;
            set;
        }
        public string AContent
        {
            get;
            set;
        }
        public System.DateTime CreateTime
        {
            get;
            set;
        }
        public int CategoryID
        {
            get;
            set;
        }
        public bool IsTop
        {
            get;
            set;
        }
        public int ReadCount
        {
            get;
            set;
        }
        public string Keywords
        {
            get;
            set;
        }
        public string CoverImg
        {
            get;
            set;
        }

        public virtual Category Category
        {
            get;
            set;
        }
        public virtual User User
        {
            get;
            set;
        }
        /// <summary>
        /// The setter can still replace the collection, including with null, after construction.
        /// </summary>
        public virtual ICollection<Comment> Comments
        {
            get;
            set;
        }
    }
}
