using System;
using System.Collections.Generic;

namespace AdvUIDataManager.List
{
    /// <summary>
    /// Base class for scrolling
    /// </summary>
    public class ScrollDataManager
    {
        /// <summary>
        /// Get or set number of items on one page
        /// </summary>
        public int PageItemsNumber 
        {
            get
            {
                return pPageItemsNumber;
            }
            set
            {
                // Zero and negative sizes are ignored and the old value is kept, so the page size
                // always stays at least 1.
                if (value > 0)
                    pPageItemsNumber = value;
            }
        }
        private int pPageItemsNumber = 6;

        /// <summary>
        /// An invalid size leaves the default of 6 items per page.
        /// </summary>
        public ScrollDataManager(int pageItemsNumber)
        {
            this.PageItemsNumber = pageItemsNumber;
        }
        /// <summary>
        /// Get or set current page
        /// </summary>
        public int CurrentPage { get; set; }

        /// <summary>
        /// Get number pages for given number of items
        /// </summary>
        /// <param name="itemNumber"></param>
        /// <returns></returns>
        public int GetPagesNumber(int itemNumber)
        {
            // Computing number of pages
            int pages = itemNumber / this.PageItemsNumber;
            // Rest items which not enough for new page
            if (itemNumber % this.PageItemsNumber > 0)
                pages++;
            // Rounds up: 13 items at 6 per page give 2 full pages plus 1 partial page, so 3.
            return pages;            
        }

        /// <summary>
        /// Get string for display number of pages and number current page
        /// </summary>
        /// <param name="itemNumber"></param>
        /// <returns></returns>
        public string GetPagesNumberStringFormat(int itemNumber)
        {
            // Getting number of pages
            int pages = this.GetPagesNumber(itemNumber);
            // When pages equal zero, current page is zero
            if (pages == 0)
                return String.Format("[{0} / {1}]", CurrentPage, pages);
            // The shown page number is 1-based; with no items it shows "[0 / 0]".
            return String.Format("[{0} / {1}]", (CurrentPage + 1), pages);
        } 

        /// <summary>
        /// Get code of next page. When can't be page neaded, otput is null
        /// </summary>
        /// <param name="itemNumber"></param>
        /// <returns></returns>
        public int? NextPage(int itemNumber)
        {

            // When on input is zero, metod cannot move 
            if (itemNumber == 0 || this.PageItemsNumber == 0)
                return null;
            // Number pages for input lenght
            int maxPageNumber = itemNumber / this.PageItemsNumber;

            // Sure if exist page to way
            if (this.CurrentPage + 1 < maxPageNumber)
                return ++this.CurrentPage;
            else
                // In last page - last page not fill
                if (this.CurrentPage + 1 == maxPageNumber && itemNumber % this.PageItemsNumber != 0)
                    return ++this.CurrentPage;
                else
                    return null;            
        }

        /// <summary>
        /// Get code of last page. When can't be page neaded, otput is null
        /// </summary>
        /// <param name="itemNumber"></param>
        /// <returns></returns>
        public int? LastPage(int itemNumber)
        {
            // Null means "no move"; callers keep the page they are showing.
            if (itemNumber == 0 || this.PageItemsNumber == 0)
                return null;
            // 12 items at 6 per page: 12 % 6 == 0, so the last index is 12/6 - 1 = 1; 13 items
            // give index 2.
            int restPage = itemNumber % this.PageItemsNumber;
            int maxPageNumber = itemNumber / this.PageItemsNumber;
            if (restPage == 0)
                maxPageNumber--;                                    

            // Go to last page
            if (maxPageNumber != this.CurrentPage)
            {
                this.CurrentPage = maxPageNumber;               
                return this.CurrentPage;
            }
            else
                return null;                

        }        

        /// <summary>
        /// Get code of first page. When already on first page, output is null
        /// </summary>
        /// <returns></returns>
        public int? FirstPage()
        {
            // Returns null when already on the first page, so callers skip a reload that would
            // change nothing.
            if (this.CurrentPage != 0)
            {
                this.CurrentPage = 0;
                return this.CurrentPage;
            }
            else
                return null;
        }

        /// <summary>
        /// Get code of previous page. When no previous page exists, output is null
        /// </summary>
        /// <returns></returns>
        public int? PrevPage()
        {
            // Never goes below page 0.
            if (this.CurrentPage > 0)
            {
                this.CurrentPage -= 1;
                return this.CurrentPage;
            }
            else
                return null;
        }
    }
}
