/*
 * Holds the paging arithmetic for a list. The constructor stores the item count and page size,
 * then resets the requested page to 1 if it is beyond the page count derived from them.
 * TotalPageCount is recomputed on every read, so IsShow, HasPreviousPage and HasNextPage follow
 * later changes made through the setters.
 */
using System;

namespace Exam.App_Code
{
    public class Pager
    {
        public Pager(int currentPageIndex, int totalItemCount, int pagesize = 20)
        {
            TotalItemCount = totalItemCount;
            PageSize = pagesize;
            // This must run after both assignments above, because TotalPageCount reads them. For
            // example, 45 items at 20 per page give 3 pages, so a request for page 5 becomes 1.
            this.CurrentPageIndex = currentPageIndex > TotalPageCount ? 1 : currentPageIndex;
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        private int _currentPageIndex;

        public int CurrentPageIndex
        {
            get
            {
                return _currentPageIndex;
            }
            set
            {
                _currentPageIndex = value;
            }
        }

        /// <summary>
        /// 每页显示数据
        /// </summary>
        private int _pagesize;

        public int PageSize
        {
            get
            {
                return _pagesize;
            }
            set
            {
                _pagesize = value;
            }
        }

        /// <summary>
        /// 数据总量
        /// </summary>
        private int _totalItemcount;

        public int TotalItemCount
        {
            get
            {
                return _totalItemcount;
            }
            set
            {
                _totalItemcount = value;
            }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPageCount
        {
            get
            {
                // The cast to double stops integer division from truncating, so 45 / 20 = 2.25 is
                // rounded up to 3 pages.
                double count = (double)TotalItemCount / PageSize;
                count = Math.Ceiling(count);
                return (int)count;
            }
        }

        /// <summary>
        /// 控制什么时候开启分页
        /// </summary>
        public bool IsShow
        {
            get
            {
                // Zero items give zero pages, which hides the pager.
                if (TotalPageCount > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 是否有上页判断
        /// </summary>
        public bool HasPreviousPage
        {
            get
            {
                return (CurrentPageIndex > 1);
            }
        }

        /// <summary>
        /// 是否有下页判断
        /// </summary>
        public bool HasNextPage
        {
            get
            {
                // This is false on the last page and on any page number beyond it.
                return (CurrentPageIndex < TotalPageCount);
            }
        }
    }
}
