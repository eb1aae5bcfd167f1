/*
 * Paging wrapper for product queries: counters plus a ProductList whose ProductInfo holds the
 * ProductModel entries. Because of the extra ProductList level, items are reached through
 * List.ProductInfo, and either level may be null when unset.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.SelvaVex
{
    public class ProductData
    {
        /// <summary>
        /// PageCount, PageSize, CurrentPage and Total are stored as given; none is derived from the
        /// others or from the list length.
        /// </summary>
        private int m_PageCount;
        private int m_PageSize;
        private int m_CurrentPage;
        private int m_Total;
        private ProductList m_List;

        /// <summary>
        /// 	总页数
        /// </summary>
        public int PageCount
        {
            get { return m_PageCount; }
            set { m_PageCount = value; }
        }

        /// <summary>
        /// 每个页的数量
        /// </summary>
        public int PageSize
        {
            get { return m_PageSize; }
            set { m_PageSize = value; }
        }

        /// <summary>
        /// 当前页数
        /// </summary>
        public int CurrentPage
        {
            get { return m_CurrentPage; }
            set { m_CurrentPage = value; }
        }

        /// <summary>
        /// 总数
        /// </summary>
        public int Total
        {
            get { return m_Total; }
            set { m_Total = value; }
        }

        /// <summary>
        /// Null until assigned; check both List and List.ProductInfo before iterating.
        /// </summary>
        public ProductList List
        {
            get { return m_List; }
            set { m_List = value; }
        }
    }

    public class ProductList
    {
        private List<ProductModel> m_list;

        public List<ProductModel> ProductInfo
        {
            get { return m_list; }
            set { m_list = value; }
        }
    }
}
