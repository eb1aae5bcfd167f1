/*
 * Splits an in-memory result set into pages and renders an HTML navigation bar for it. A caller
 * creates the object, optionally with a data source and a page number read from the query string,
 * then sets texts, Url or style and calls Parse. Parse works out the page count, clamps the
 * current page, picks the first/previous/next/last buttons, computes the row range and the window
 * of numbered buttons, and cuts DataSource down to the current page. ToString then writes a record
 * count and a table or ul bar whose buttons either post back or link to Url. Parse must come
 * before ToString, because the flags and ranges are computed there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace tordenia.Util
{
    public class PageNavigator
    {
        /// <summary>
        /// These are the fallbacks for rows per page when the MaxRowCountInPage setting is missing
        /// or not positive, and for the number of page buttons per group.
        /// </summary>
        private static int DEFAULT_PAGE_ROWS = 10;
        private static int DEFAULT_PAGE_MAX_VPN_COUNT = 10;

        public enum PageNavigatorAlign
        {
            Left = 0,
            Center,
            Right
        }

        public enum PageNavigatorHtmlType
        {
            Table,
            UL
        }

        #region 属性定义

        public const string PARAM_PAGENO = "pageno";

        private long _TotalRowCount;
        /// <summary>
        /// Parse clears this when all rows fit on one page; ToString then writes only the record
        /// count.
        /// </summary>
        private bool _IsShowed = true;
        /// <summary>
        /// A value of 0 or less means not yet resolved; the MaxRowCount getter then loads it from
        /// configuration.
        /// </summary>
        private int _MaxRowCount = 0;
        private int _maxViewPageCount = DEFAULT_PAGE_MAX_VPN_COUNT;
        /// <summary>
        /// Cleared when TotalRowCount is assigned. Parse then assumes DataSource already holds only
        /// the current page and does not slice it.
        /// </summary>
        private bool _NeedParseDataSource = true;

        /// <summary>
        /// When true, buttons other than the current page render as __doPostBack calls with ID as
        /// the target; when false, they render as plain links built from Url.
        /// </summary>
        public bool IsPostBackOnPageChange = true;

        private string _id;
        private PageNavigatorHtmlType _htmlType;

        /// <summary>
        /// 导航栏控件的ID
        /// </summary>
        public string ID
        {
            get { return this._id; }
            set { this._id = value; }
        }
        /// <summary>
        /// 导航栏输出的HTML类型
        /// </summary>
        public PageNavigatorHtmlType HtmlType
        {
            get { return this._htmlType; }
            set { this._htmlType = value; }
        }
        /// <summary>
        /// 每页最大行数
        /// </summary>
        public int MaxRowCount
        {
            get
            {
                try
                {
                    // Resolution order is a positive stored value, then the MaxRowCountInPage
                    // setting, then DEFAULT_PAGE_ROWS. Each resolution also resets RowCount to the
                    // full page size, so reading this property has side effects.
                    if (_MaxRowCount <= 0)
                    {
                        _MaxRowCount = int.Parse(Config.Get("MaxRowCountInPage"));
                        RowCount = _MaxRowCount;
                    }
                }
                catch (Exception)
                {
                    // A missing or non-numeric setting is only logged, and the default below
                    // applies.
                    Logger.GetRoot().Warn("配置项【MaxRowCountInPage】无效或不存在");
                }
                if (_MaxRowCount <= 0)
                {
                    _MaxRowCount = DEFAULT_PAGE_ROWS;
                    RowCount = _MaxRowCount;
                }
                return _MaxRowCount;
            }
            set
            {
                _MaxRowCount = value;
                // This reads back through the getter, so assigning 0 or a negative value triggers
                // the configuration lookup instead of being kept.
                RowCount = MaxRowCount;
            }
        }

        private int _totalPageCount;

        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPageCount
        {
            get { return this._totalPageCount; }
            set { this._totalPageCount = value; }
        }

        private int _pageNo;

        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageNo
        {
            get { return this._pageNo; }
            set { this._pageNo = value; }
        }

        private int _rowCount;

        /// <summary>
        /// 当前页的数据行数（最后一页的数据行数有可能小于MaxRowCount）
        /// </summary>
        public int RowCount
        {
            get { return this._rowCount; }
            // Starts at the full page size. Parse lowers it only for a partial last page, for
            // example to 5 when 25 rows are split 10 per page.
            private set { this._rowCount = value; }
        }

        /// <summary>
        /// 查询全部数据的行数（如有DataSource，会自动从中获取行数）
        /// </summary>
        public long TotalRowCount
        {
            get
            {
                return _TotalRowCount;
            }
            set
            {
                _TotalRowCount = value;
                _NeedParseDataSource = false;
            }
        }

        private int _pageBeginRow;

        /// <summary>
        /// 当前页数据的开始行数，用于在索引或ArrayList多数据源中获取数据
        /// </summary>
        public int PageBeginRow
        {
            get { return this._pageBeginRow; }
            private set { this._pageBeginRow = value; }
        }

        private int _pageEndRow;

        /// <summary>
        /// 当前页数据的结束行数，用于在索引或ArrayList多数据源中获取数据
        /// </summary>
        public int PageEndRow
        {
            get { return this._pageEndRow; }
            private set { this._pageEndRow = value; }
        }

        private bool _pageFirstEnabled;

        /// <summary>
        /// 是否显示“首页”
        /// </summary>
        public bool PageFirstEnabled
        {
            get { return this._pageFirstEnabled; }
            private set { this._pageFirstEnabled = value; }
        }

        private bool _pageNextEnabled;

        /// <summary>
        /// 是否显示“后一页”
        /// </summary>
        public bool PageNextEnabled
        {
            get { return this._pageNextEnabled; }
            private set { this._pageNextEnabled = value; }
        }

        private bool _pagePrevEnabled;

        /// <summary>
        /// 是否显示“前一页”
        /// </summary>
        public bool PagePrevEnabled
        {
            get { return this._pagePrevEnabled; }
            private set { this._pagePrevEnabled = value; }
        }

        private bool _pageEndEnabled;

        /// <summary>
        /// 是否显示“末页”
        /// </summary>
        public bool PageEndEnabled
        {
            get { return this._pageEndEnabled; }
            private set { this._pageEndEnabled = value; }
        }

        private string _pageFirstText;

        /// <summary>
        /// “首页”按钮显示文本
        /// </summary>
        public string PageFirstText
        {
            get { return this._pageFirstText; }
            set { this._pageFirstText = value; }
        }

        private string _pageNextText;

        /// <summary>
        /// “后一页”按钮显示文本
        /// </summary>
        public string PageNextText
        {
            get { return this._pageNextText; }
            set { this._pageNextText = value; }
        }

        private string _pagePrevText;

        /// <summary>
        /// “前一页”按钮显示文本
        /// </summary>
        public string PagePrevText
        {
            get { return this._pagePrevText; }
            set { this._pagePrevText = value; }
        }

        private string _pageEndText;

        /// <summary>
        /// “末页”按钮显示文本
        /// </summary>
        public string PageEndText
        {
            get { return this._pageEndText; }
            set { this._pageEndText = value; }
        }

        /// <summary>
        /// 每个页组允许的最大页码按钮数量
        /// </summary>
        public int MaxViewPageCount
        {
            get
            {
                return _maxViewPageCount;
            }
            set
            {
                _maxViewPageCount = value;
                // Recomputes the button window at once. Before Parse has set TotalPageCount and
                // PageNo, this gives placeholder values that Parse overwrites. The value must be
                // positive because ParseVpn divides by it.
                ParseVpn();
            }
        }

        private int _vpnBegin;

        /// <summary>
        /// 当前页所在 页组的开始页码数
        /// </summary>
        public int VpnBegin
        {
            get { return this._vpnBegin; }
            set { this._vpnBegin = value; }
        }

        private int _vpnEnd;

        /// <summary>
        /// 当前页所在 页组的结束页码数
        /// </summary>
        public int VpnEnd
        {
            get { return this._vpnEnd; }
            set { this._vpnEnd = value; }
        }
        private object _dataSource;

        /// <summary>
        /// 当前页的数据源（可以是：Array、IDataReader）
        /// </summary>
        public object DataSource
        {
            get { return this._dataSource; }
            set { this._dataSource = value; }
        }
        private string _url;

        /// <summary>
        /// 当前页访问地址
        /// </summary>
        public string Url
        {
            get { return this._url; }
            set { this._url = value; }
        }
        private string _paramPageNo;

        /// <summary>
        /// 用于识别页码的参数名称，如 http://www.google.com/search?q=xxx&page=1 中的 page 参数
        /// </summary>
        public string Param_PageNo
        {
            get { return this._paramPageNo; }
            set { this._paramPageNo = value; }
        }
        private PageNavigatorAlign _align;

        /// <summary>
        /// 导航条对齐方式：NavigatorAlign.Left, NavigatorAlign.Center, NavigatorAlign.Right
        /// </summary>
        public PageNavigatorAlign Align
        {
            get { return this._align; }
            set { this._align = value; }
        }
        private string _otherParams;

        /// <summary>
        /// 在页面访问URL的查询字符串中除了指定页码参数外的其他参数格式为 key1=value1&key2=value2&...
        /// </summary>
        public string OtherParams
        {
            get { return this._otherParams; }
            set { this._otherParams = value; }
        }
        #endregion

        #region get num

        public static int GetPageNo()
        {
            return GetPageNo(PARAM_PAGENO);
        }

        public static int GetPageNo(string param_pageNo)
        {
            // Needs a live request through HttpContext.Current. A missing or empty parameter means
            // page 1, and a non-numeric value makes int.Parse throw FormatException.
            string temp_page = HttpContext.Current.Request.QueryString[param_pageNo];
            return (string.IsNullOrEmpty(temp_page) ? 1 : int.Parse(temp_page));
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PageNavigator()
        {
            // Sets display defaults only; TotalRowCount stays 0 until it is assigned or Parse
            // finds a data source.
            this.Align = PageNavigatorAlign.Left;
            this.HtmlType = PageNavigatorHtmlType.Table;
            this.Param_PageNo = PageNavigator.PARAM_PAGENO;
            this.PageEndText = ">>";
            this.PagePrevText = "<";
            this.PageNextText = ">";
            this.PageFirstText = "<<";
            this.MaxViewPageCount = DEFAULT_PAGE_MAX_VPN_COUNT;
            this.RowCount = DEFAULT_PAGE_ROWS;
        }

        /// <summary>
        /// 带数据源的构造函数
        /// </summary>
        /// <param name="dataSource"></param>
        public PageNavigator(object dataSource)
            : this(dataSource, GetPageNo())
        {

        }

        /// <summary>
        /// 带数据源的构造函数，且指定了当前页码
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="pageNo"></param>
        public PageNavigator(object dataSource, int pageNo)
            : this()
        {
            // The count is written straight to the field, so _NeedParseDataSource stays true and
            // Parse will slice this source.
            SetTotalRowCount(dataSource);
            this.DataSource = dataSource;
            this.PageNo = pageNo;
            // Assigning 0 makes MaxRowCount resolve from configuration or the default, which also
            // resets RowCount.
            this.MaxRowCount = 0;

        }
        private void SetTotalRowCount(object dataSource)
        {
            // Only Array, ArrayList and other IList sources are counted. Any other non-null object
            // leaves the previous count as it was, and null sets it to 0.
            if (dataSource != null)
            {
                if (dataSource is System.Array)
                {
                    _TotalRowCount = (dataSource as System.Array).Length;
                }
                else if (dataSource is System.Collections.ArrayList)
                {
                    _TotalRowCount = (dataSource as System.Collections.ArrayList).Count;
                }
                else if (dataSource is System.Collections.IList)
                {
                    _TotalRowCount = (dataSource as System.Collections.IList).Count;
                }
            }
            else
            {
                _TotalRowCount = 0;
            }
        }
        #endregion

        #region Parse
        public void Parse()
        {
            // Counts again when no count is known yet, which covers a DataSource assigned through
            // the property instead of a constructor.
            if (_TotalRowCount == 0 && DataSource != null)
            {
                SetTotalRowCount(DataSource);
            }

            // A total that fits on one page, including zero rows, hides the bar. Parse returns
            // before computing any flags, ranges or slices, so DataSource keeps all its rows.
            if (_TotalRowCount <= this.MaxRowCount)
            {
                _IsShowed = false;
                return;
            }
            _IsShowed = true;
            // decimal.ToInt32 truncates, so this is whole-page division plus one page for any
            // remainder: 25 rows at 10 per page give 2 pages, then 3 with 5 rows left over.
            this.TotalPageCount = decimal.ToInt32(decimal.Divide(this._TotalRowCount, this.MaxRowCount));
            int temp_RowCount = decimal.ToInt32(decimal.Remainder(this._TotalRowCount, this.MaxRowCount));
            if (temp_RowCount > 0)
            {
                this.TotalPageCount += 1;
            }

            // Page 0, or any page at or past the last, selects the last page. Only in this case
            // does RowCount drop to the leftover count, for example 5 for page 3 of 25 rows.
            if (this.PageNo == 0 || this.PageNo >= this.TotalPageCount)
            {
                this.PageNo = this.TotalPageCount;
                if (temp_RowCount > 0)
                {
                    this.RowCount = temp_RowCount;
                }
            }

            // The first page shows only next and last, the last page shows only first and
            // previous, and pages in between show all four.
            if (this.TotalPageCount > 1)
            {
                if (this.PageNo == 1)
                {
                    this.PageNextEnabled = true;
                    this.PageEndEnabled = true;
                }
                else if (this.PageNo == this.TotalPageCount)
                {
                    this.PageFirstEnabled = true;
                    this.PagePrevEnabled = true;
                }
                else
                {
                    this.PageFirstEnabled = true;
                    this.PagePrevEnabled = true;
                    this.PageNextEnabled = true;
                    this.PageEndEnabled = true;
                }
            }

            // The row range is zero-based and inclusive: page 3 of 25 rows at 10 per page covers
            // rows 20 to 24.
            this.PageBeginRow = (this.PageNo - 1) * this.MaxRowCount;
            this.PageEndRow = this.PageBeginRow + this.RowCount - 1;

            ParseVpn();

            // Slices only when rows exist and the count came from the source itself. The copy
            // holds rows PageBeginRow to PageEndRow inclusive.
            if (this.DataSource != null && _TotalRowCount > 0 && _NeedParseDataSource)
            {
                ArrayList tempArrayList = new ArrayList();
                if (this.DataSource is Array)
                {
                    ArrayList source = new ArrayList(this.DataSource as Array);
                    for (int i = this.PageBeginRow; i <= this.PageEndRow; i++)
                    {
                        tempArrayList.Add(source[i]);
                    }
                    // ArrayList.ToArray returns object[], so an array source comes back as
                    // object[] whatever its element type was.
                    this.DataSource = tempArrayList.ToArray();
                }
                else if (this.DataSource is ArrayList)
                {
                    ArrayList source = this.DataSource as ArrayList;
                    for (int i = this.PageBeginRow; i <= this.PageEndRow; i++)
                    {
                        tempArrayList.Add(source[i]);
                    }
                    // ArrayList and other IList sources are replaced by a new ArrayList holding
                    // only the page's items.
                    this.DataSource = tempArrayList;
                }
                else if (this.DataSource is IList)
                {
                    IList source = this.DataSource as IList;
                    for (int i = this.PageBeginRow; i <= this.PageEndRow; i++)
                    {
                        tempArrayList.Add(source[i]);
                    }
                    this.DataSource = tempArrayList;
                }
            }
        }
        #endregion

        #region ToString()
        public override string ToString()
        {
            string str_Align = string.Empty;
            string str_Align_left = string.Empty;
            // str_Align places the bar, and str_Align_left places the record-count div on the
            // opposite side. Table mode uses HTML align values; UL mode uses the am-fl and am-fr
            // classes, with an empty class for centering.
            if (HtmlType == PageNavigatorHtmlType.Table)
            {
                switch (this.Align)
                {
                    case PageNavigatorAlign.Left:
                        str_Align = "left";
                        str_Align_left = "right";
                        break;
                    case PageNavigatorAlign.Center:
                        str_Align = "center";
                        str_Align_left = "left";
                        break;
                    default:
                        str_Align = "right";
                        str_Align_left = "left";
                        break;
                }
            }
            else
            {
                switch (this.Align)
                {
                    case PageNavigatorAlign.Left:
                        str_Align = "am-fl";
                        str_Align_left = "am-fr";
                        break;
                    case PageNavigatorAlign.Center:
                        str_Align = "";
                        str_Align_left = "am-fl";
                        break;
                    default:
                        str_Align = "am-fr";
                        str_Align_left = "am-fl";
                        break;
                }
            }

            StringBuilder sb = new StringBuilder();
            // The record count is always written, even when the bar itself is suppressed below.
            sb.Append(string.Format("<div class='{0} am-list-item-text'>共 {1} 条记录</div>",str_Align_left, TotalRowCount));
            // Url must be set even in postback mode, or only the record count is rendered; the
            // parameterless constructor leaves Url null.
            if (Url == null || Param_PageNo == null || !_IsShowed)
            {
                return sb.ToString();
            }
            else
            {
                if (this.HtmlType == PageNavigatorHtmlType.Table)
                {
                    sb.Append("<table ")
                        .Append(string.IsNullOrEmpty(this.ID) ? "" : ("id='" + this.ID + "'"))
                        .Append(" align=").Append(str_Align).Append(" cellspacing=0 cellpadding=0 border=0><tr>");
                }
                else
                {
                    sb.Append("<ul ")
                        .Append(string.IsNullOrEmpty(this.ID) ? "" : ("id='" + this.ID + "'"))
                     .Append(" class='am-pagination ")
                     .Append(str_Align)
                     .Append(" admin-content-pagination'>");
                }


                // Buttons appear in this order: first, previous, the numbered buttons of the
                // current group, next, last.
                if (this.PageFirstEnabled)
                {
                    sb.Append(ToButtonHtml(1, PageFirstText,"第一页"));
                }
                if (this.PagePrevEnabled)
                {
                    sb.Append(ToButtonHtml(this.PageNo - 1, this.PagePrevText, "前一页"));
                }

                // Only the current group is rendered, for example pages 11 to 20 when on page 15
                // with 10 buttons per group.
                for (int i = this.VpnBegin; i <= this.VpnEnd; i++)
                {
                    sb.Append(ToButtonHtml(i, i.ToString()));
                }

                if (this.PageNextEnabled)
                {
                    sb.Append(ToButtonHtml(this.PageNo + 1, this.PageNextText, "下一页"));
                }
                if (this.PageEndEnabled)
                {
                    sb.Append(ToButtonHtml(this.TotalPageCount, this.PageEndText, "最后一页"));
                }
                if (HtmlType == PageNavigatorHtmlType.Table)
                {
                    sb.Append("</tr></table>");
                }
                else
                {
                    sb.Append("</ul>");
                }

                return sb.ToString();
            }
        }

        public string ToString(string url, string param_PageNo)
        {
            return ToString(url, param_PageNo, null);
        }

        public string ToString(string url, string param_PageNo, string otherParams)
        {
            // Returns null, not the record count, when url or the page parameter name is missing
            // or blank.
            if (url == null || param_PageNo == null || param_PageNo.Trim() == "")
            {
                return null;
            }

            this.Url = url;
            this.Param_PageNo = param_PageNo;
            // A leading '&' is added so the text can follow the page parameter directly. A blank
            // value leaves any earlier OtherParams in place.
            if (otherParams != null && otherParams.Trim() != "")
            {
                this.OtherParams = "&" + otherParams;
            }

            return ToString();
        }

        #endregion

        #region other

        /// <summary>
        /// 分析计算页码按钮分页
        /// </summary>
        private void ParseVpn()
        {
            //分页组数量
            int temp_VpnCount = decimal.ToInt32(decimal.Divide(this.TotalPageCount, this.MaxViewPageCount));
            //最后是否有余数页码
            int temp_vpnRemainder = decimal.ToInt32(decimal.Remainder(this.TotalPageCount, this.MaxViewPageCount));
            // Ceiling division gives the number of groups: 23 pages at 10 per group make 3 groups,
            // and the last holds 3 pages.
            if (temp_vpnRemainder > 0)
            {
                temp_VpnCount += 1;
            }

            //当前分页组的第几组
            int temp_PageNo = this.PageNo;
            // The same ceiling division on the page number picks its group: page 15 and page 20
            // fall in group 2, and page 21 falls in group 3.
            int temp_GroupNo = decimal.ToInt32(decimal.Divide(temp_PageNo, this.MaxViewPageCount));
            if (decimal.ToInt32(decimal.Remainder(temp_PageNo, this.MaxViewPageCount)) > 0)
            {
                temp_GroupNo += 1;
            }

            #region 当前分页组的开始和结束的页码数
            // VpnBegin starts as the zero-based offset of the group. The last group with a
            // remainder ends at offset plus remainder, and other groups span the full size. For 23
            // pages, page 22 gives 20 to 23, which becomes 21 to 23 after the increment below.
            this.VpnBegin = (temp_GroupNo - 1) * this.MaxViewPageCount;
            if (temp_VpnCount == temp_GroupNo && temp_vpnRemainder > 0)
            {
                this.VpnEnd = this.VpnBegin + temp_vpnRemainder;
            }
            else
            {
                this.VpnEnd = this.VpnBegin + this.MaxViewPageCount;
            }
            // Turns the offset into the group's first one-based page number.
            this.VpnBegin += 1;
            #endregion

        }

        /// <summary>
        /// 创建按钮的html代码
        /// </summary>
        /// <param name="pageNo"></param>
        /// <param name="text"></param>
        /// <param name="tooltip"></param>
        /// <returns></returns>
        private string ToButtonHtml(int pageNo, string text, string tooltip = null)
        {
            // Without a tooltip the button text is used, so numbered buttons show their own number
            // as the title.
            if (string.IsNullOrEmpty(tooltip))
            {
                tooltip = text;
            }
            // The current page renders as an inert javascript:void(0) link marked am-active. It
            // carries its number in a pageNo attribute and has an id of ID plus "_PageNo".
            if (pageNo == this.PageNo)
            {
                return string.Format("<{0} class='am-active'><a href='javascript:void(0);' id='{2}_PageNo' pageNo='{3}'>{1}</a></{0}>", this.HtmlType == PageNavigatorHtmlType.Table ? "td" : "li", text, this.ID, pageNo);
            }
            else
            {
                if (this.IsPostBackOnPageChange)
                {
                    // Posts the form back with ID as the event target and the page number as the
                    // event argument.
                    return string.Format("<{0}><a href=\"javascript:__doPostBack('{1}','{2}')\" title=\"{4}\">{3}</a></{0}>", this.HtmlType == PageNavigatorHtmlType.Table ? "td" : "li", this.ID, pageNo, text,tooltip);
                }
                else
                {
                    // Adds '?' when Url has no query string yet and '&' otherwise, then the page
                    // parameter and OtherParams. With the default parameter name, page 3 appends
                    // "?pageno=3" to a bare Url.
                    return string.Format("<{0}><a href='{1}{2}{3}={4}{5}' title=\"{7}\">{6}</a></{0}>", this.HtmlType == PageNavigatorHtmlType.Table ? "td" : "li", this.Url, this.Url.IndexOf("?") < 0
                        ? "?"
                        : "&", this.Param_PageNo, pageNo, this.OtherParams, text, tooltip);
                }
            }
        }

        #endregion
    }
}
