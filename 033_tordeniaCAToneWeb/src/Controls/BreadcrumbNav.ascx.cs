/*
 * Renders a one-to-three level breadcrumb trail into divBreadcrumb for admin users and hides
 * itself for everyone else. The host page sets the text and URL properties before Page_Load builds
 * the markup once, on the first request. Levels are filled from the first onward. The last filled
 * level is shown as emphasized text, while earlier levels appear as small text, linked when a URL
 * is given.
 */
using System;
using System.Web.UI;
using tordenia.CATone.WSModel;
using tordenia.CATone.Common;

namespace tordenia.CATone.Web.Controls
{
    /// <summary>
    /// 顶部菜单导航
    /// </summary>
    public partial class BreadcrumbNav : UserControlBase
    {
        #region 属性
        private string _breadcrumbCssClass;
        public string CssClass
        {
            get 
            {
                return this._breadcrumbCssClass;
            }
            set 
            {
                this._breadcrumbCssClass = value;    
            }
        }

        /// <summary>
        /// Text of the first level; when it is empty Page_Load writes nothing at all, even if later
        /// levels are set.
        /// </summary>
        private string _breadcrumb1;
        public string Breadcrumb1
        {
            get
            {
                return this._breadcrumb1;
            }
            set
            {
                this._breadcrumb1 = value;
            }
        }

        /// <summary>
        /// Optional link for level one. When empty, the level renders as plain text; otherwise it
        /// is passed through the ResolveUrl extension before being placed in the href.
        /// </summary>
        private string _breadcrumb1Url;
        public string Breadcrumb1Url
        {
            get
            {
                return this._breadcrumb1Url;
            }
            set
            {
                this._breadcrumb1Url = value;
            }
        }
        private string _breadcrumb2;
        public string Breadcrumb2
        {
            get
            {
                return this._breadcrumb2;
            }
            set
            {
                this._breadcrumb2 = value;
            }
        }
        private string _breadcrumb2Url;
        public string Breadcrumb2Url
        {
            get
            {
                return this._breadcrumb2Url;
            }
            set
            {
                this._breadcrumb2Url = value;
            }
        }
        /// <summary>
        /// Text of the third level. It has no URL counterpart because, when present, it is always
        /// the final emphasized item.
        /// </summary>
        private string _breadcrumb3;
        public string Breadcrumb3
        {
            get
            {
                return this._breadcrumb3;
            }
            set
            {
                this._breadcrumb3 = value;
            }
        }
        #endregion

        #region 页面载入事件
        /// <summary>
        /// 页面载入事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The markup is built only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                // Non-admin users never see the breadcrumb: the whole control is hidden and no
                // markup is built.
                if (!AppUtil.IsAdmin)
                {
                    this.Visible = false;
                }
                else
                {
                    // The branches go from most to fewest levels, and each requires all earlier
                    // levels. Example: Breadcrumb1 and Breadcrumb3 set with Breadcrumb2 empty
                    // fails the first two tests and renders only level one.
                    if (!string.IsNullOrEmpty(this.Breadcrumb1)
                        && !string.IsNullOrEmpty(this.Breadcrumb2)
                        && !string.IsNullOrEmpty(this.Breadcrumb3))
                    {

                        // Three levels: levels one and two become small items separated by
                        // slashes, and level three becomes the emphasized final item.
                        divBreadcrumb.InnerHtml =
                            "<small>" + ((string.IsNullOrEmpty(this.Breadcrumb1Url))
                                            ? this.Breadcrumb1
                                            : "<a href='" + this.Breadcrumb1Url.ResolveUrl() + "'>" + this.Breadcrumb1 + "</a>") +
                            "</small> / <small>"
                            + ((string.IsNullOrEmpty(this.Breadcrumb2Url))
                                ? this.Breadcrumb2
                                : "<a href='" + this.Breadcrumb2Url.ResolveUrl() + "'>" + this.Breadcrumb2 + "</a>") +
                            "</small> / <strong class=\"am-text-primary am-text-lg\">" + this.Breadcrumb3 + "&nbsp;></strong>";

                    }
                    else if (!string.IsNullOrEmpty(this.Breadcrumb1)
                         && !string.IsNullOrEmpty(this.Breadcrumb2))
                    {

                        // Two levels: level one is small and optionally linked, and level two is
                        // the emphasized final item.
                        divBreadcrumb.InnerHtml =
                            "<small>" + ((string.IsNullOrEmpty(this.Breadcrumb1Url))
                                            ? this.Breadcrumb1
                                            : "<a href='" + this.Breadcrumb1Url.ResolveUrl() + "'>" + this.Breadcrumb1 + "</a>") +
                            "</small> / <strong class=\"am-text-primary am-text-lg\">" + this.Breadcrumb2 + "&nbsp;></strong>";

                    }
                    else if (!string.IsNullOrEmpty(this.Breadcrumb1))
                    {
                        // Single level: the only item is emphasized, wrapping its link when
                        // Breadcrumb1Url is set.
                        divBreadcrumb.InnerHtml =
                             "<strong class=\"am-text-primary am-text-lg\">" + ((string.IsNullOrEmpty(this.Breadcrumb1Url))
                                            ? this.Breadcrumb1
                                            : "<a href='" + this.Breadcrumb1Url.ResolveUrl() + "'>" + this.Breadcrumb1 + "</a>") + "&nbsp;></strong>";

                    }
                }
            }

        }
        #endregion

      
    }
}
