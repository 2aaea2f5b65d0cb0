using System.Collections.Generic;
using System.Linq;

using Renvaren.UIElements;
using AdvUIControls;
using System.Windows.Forms;

namespace AdvUIDataManager.List
{
    /// <summary>
    /// Class definitione method for scrolling in string list set up
    /// </summary>
    class ScrollString : ScrollDataManager
    {
        /// <summary>
        /// Input source for scrolling
        /// </summary>
        public string[] DataSource { get; set; }

        /// <summary>
        /// Class definitione method for scrolling in string list set up
        /// </summary>
        /// <param name="pageItemsNumber"></param>
        public ScrollString(int pageItemsNumber)
            : base(pageItemsNumber)
        {            
        }

        /// <summary>
        /// Get list of strings for next page
        /// </summary>
        /// <returns></returns>
        public System.Collections.IEnumerable LoadNextPage()
        {
            // NextPage moves CurrentPage forward itself, so the skip uses the new page: page 1 at
            // 6 per page skips 6 items. DataSource must not be null.
            int? nextPage = this.NextPage(this.DataSource.Length);
            if (nextPage.HasValue)
                return this.DataSource.Skip(this.CurrentPage * this.PageItemsNumber).Take(this.PageItemsNumber).ToArray();
            else
                return null;
        }

        /// <summary>
        /// Get list of strings for last page
        /// </summary>
        /// <returns></returns>
        public System.Collections.IEnumerable LoadLastPage()
        {
            // When LastPage returns null the current page is kept and nothing is returned, so
            // callers must leave their display as it is.
            int? lastPage = this.LastPage(this.DataSource.Length);
            if (lastPage.HasValue)
                return this.DataSource.Skip(this.CurrentPage * this.PageItemsNumber).Take(this.PageItemsNumber).ToArray();
            else
                return null;            
        }

        /// <summary>
        /// Get list of strings for first page
        /// </summary>
        /// <returns></returns>
        public System.Collections.IEnumerable LoadFirstPage()
        {
            // Returns null when already on page 0, so callers must treat null as "keep current
            // rows".
            int? firstPage = this.FirstPage();
            if (firstPage.HasValue)
                return this.DataSource.Skip(this.CurrentPage * this.PageItemsNumber).Take(this.PageItemsNumber).ToArray();
            else
                return null;              
        }

        /// <summary>
        /// Get list of strings for previous page
        /// </summary>
        /// <returns></returns>
        public System.Collections.IEnumerable LoadPrevPage()
        {
            // PrevPage has already moved CurrentPage back, so the slice is taken for the earlier
            // page.
            int? prevPage = this.PrevPage();
            if (prevPage.HasValue)
                return this.DataSource.Skip(this.CurrentPage * this.PageItemsNumber).Take(this.PageItemsNumber).ToArray();
            else
                return null;              
        }
    }
}
