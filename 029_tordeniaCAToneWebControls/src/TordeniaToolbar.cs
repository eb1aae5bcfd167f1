/*
 * Renders a mobile toolbar as markup with "am-" classes, written either as a fixed top header or
 * as a bottom navbar. Render skips all output in design mode or when ShowToTarget is set;
 * otherwise it calls RenderElement. RenderElement keeps only the visible menu items and hands them
 * to RenderElementToBottom when ShowBottom is set. Otherwise it writes the header itself: a back
 * link whose URL comes from GetBackButtonTargetUrl, the title, and then the items laid out by
 * MenuType. In off-canvas mode only a toggle button goes into the bar, and RenderOffCanvasItems
 * writes the item panel after it, linked by OffcanvasClientID. MenuItems, TargetInfo and TargetID
 * live in view state, while the other settings are plain fields.
 */
namespace tordenia.CATone.Web.Controls
{
    using tordenia.CATone.Common;
    using System.ComponentModel;
    using System.Web.UI;

    [ParseChildren(true, "MenuItems"), ToolboxData("<{0}:TordeniaToolbar runat=server></{0}:TordeniaToolbar>")]
    public class TordeniaToolbar : Control, ITordeniaBaseControl
    {
        /// <summary>
        /// Set only by RenderElementToBottom, from the back button it builds; until then
        /// BackButtonClientID falls back to a name derived from ClientID.
        /// </summary>
        private string _backButtonClientID = null;

        /// <summary>
        /// These settings are ordinary fields, not view state, so they hold only for the current
        /// request and must come from markup or code each time.
        /// </summary>
        private string title;
        private bool showBottom;
        private bool showToTarget;
        private TordeniaToolbarMenuType menuType;
        private BackButtonTarget backButtonTarget;
        private bool hideBackButton;
        private bool showIconWhenOnlyOneButton;
        private string onClickBackButton;
        private string backButtonTargetUrl;
        private string onDropdownChange;
        private string cssClass;
        private string dropdownMenuClientID;  

        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        public bool ShowBottom
        {
            get { return this.showBottom; }
            set { this.showBottom = value; }
        }

        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true), TypeConverter(typeof(System.ComponentModel.CollectionConverter))]
        public System.Collections.Generic.List<TordeniaToolbarMenuItem> MenuItems
        {
            get
            {
                // Creates and stores an empty list on first read, so the getter returns null only
                // if null was assigned through the setter.
                if (this.ViewState["MenuItems"] == null)
                {
                    this.ViewState["MenuItems"] = new System.Collections.Generic.List<TordeniaToolbarMenuItem>();
                }
                return (System.Collections.Generic.List<TordeniaToolbarMenuItem>)this.ViewState["MenuItems"];
            }
            set
            {
                this.ViewState["MenuItems"] = value;
            }
        }

        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
        public TordeniaToolbarTarget TargetInfo
        {
            get
            {
                // Created on first read in the same way as MenuItems.
                if (this.ViewState["TargetInfo"] == null)
                {
                    this.ViewState["TargetInfo"] = new TordeniaToolbarTarget();
                }
                return (TordeniaToolbarTarget)this.ViewState["TargetInfo"];
            }
            set
            {
                this.ViewState["TargetInfo"] = value;
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Appearance")]
        public string TargetID
        {
            get
            {
                // Returns null until a value has been set.
                return (string)ViewState["TargetID"];
            }
            set
            {
                ViewState["TargetID"] = value;
                // Page must already be assigned when this is set. A match on exact type means a
                // subclass of TordeniaNavbar is not linked to this toolbar.
                var ctl = this.Page.FindControl(value);
                if (ctl != null && ctl.GetType() == typeof(TordeniaNavbar))
                {
                    ((TordeniaNavbar)ctl).AttachToolbar = this;
                }
            }
        }

        public bool ShowToTarget
        {
            get { return this.showToTarget; }
            set { this.showToTarget = value; }
        }

        public TordeniaToolbarMenuType MenuType
        {
            get { return this.menuType; }
            set { this.menuType = value; }
        }

        public BackButtonTarget BackButtonTarget
        {
            get { return this.backButtonTarget; }
            set { this.backButtonTarget = value; }
        }

        public bool HideBackButton
        {
            get { return this.hideBackButton; }
            set { this.hideBackButton = value; }
        }

        public bool ShowIconWhenOnlyOneButton
        {
            get { return this.showIconWhenOnlyOneButton; }
            set { this.showIconWhenOnlyOneButton = value; }
        }        

        public string OnClickBackButton
        {
            get { return this.onClickBackButton; }
            set { this.onClickBackButton = value; }
        }

        public string BackButtonTargetUrl
        {
            get { return this.backButtonTargetUrl; }
            set { this.backButtonTargetUrl = value; }
        }

        public string OnDropdownChange
        {
            get { return this.onDropdownChange; }
            set { this.onDropdownChange = value; }
        }        

        /// <summary>
        /// For example, ClientID "tb1" with an underscore separator gives "tb1_offcanvas". The
        /// toggle button and the panel div both use this value, so they refer to the same element.
        /// </summary>
        public string OffcanvasClientID
        {
            get { return this.ClientID + ClientIDSeparator + "offcanvas"; }
        }

        public string CssClass
        {
            get { return this.cssClass; }
            set { this.cssClass = value; }
        }
        
        public string DropdownMenuClientID
        {
            get { return this.dropdownMenuClientID; }
            set { this.dropdownMenuClientID = value; }
        }
        public string BackButtonClientID
        {
            // With no generated button and ClientID "tb1", this gives "tb1_back_btn", which is the
            // id on the top-header back link.
            get { return string.IsNullOrEmpty(_backButtonClientID) ? this.ClientID + "_back_btn" : _backButtonClientID; }
            private set { _backButtonClientID = value; }
        }

        public void RenderElement(HtmlTextWriter w)
        {
            // The base and child-control output is written before any toolbar markup.
            base.Render(w);
            base.RenderChildren(w);

            var menuItemList = new System.Collections.Generic.List<TordeniaToolbarMenuItem>();

            if (this.MenuItems != null && this.MenuItems.Count > 0)
            {
                foreach (var item in this.MenuItems)
                {
                    // Hidden items are left out of every layout and out of the item counts that
                    // choose between the single-button and multi-item layouts.
                    if (!item.Visible)
                        continue;

                    menuItemList.Add(item);
                }
            }

            // Bottom mode writes a navbar instead of the header and stops here.
            if (this.ShowBottom)
            {
                RenderElementToBottom(w, menuItemList);
                return;
            }

            // {0} is ClientID and {1} is CssClass; a null CssClass adds nothing after the fixed
            // classes.
            w.Write("<header data-am-widget=\"header\" class=\"am-header am-header-default am-header-fixed {1}\" id=\"{0}\">", this.ClientID, this.CssClass);

            // The back link is shown unless the target is None or HideBackButton is set; Home gets
            // a home icon and every other target gets a caret.
            if (this.BackButtonTarget != BackButtonTarget.None && !this.HideBackButton)
            {
                w.Write("<div class=\"am-header-left am-header-nav\">");
                w.Write("<a href=\"{0}\" id=\"{2}\"><span class=\"{1} am-icon-md\"></span></a>", GetBackButtonTargetUrl(), this.BackButtonTarget == BackButtonTarget.Home ? "am-icon-home" : "am-icon-caret-left", this.BackButtonClientID);
                w.Write("</div>");
            }

            w.Write("<h1 class=\"am-header-title\">");
            w.Write("<a href=\"javascript:void(0);\">{0}</a>", this.Title);
            w.Write("</h1>");

            // List mode puts every item in its own left-floated li.
            if (this.MenuType == TordeniaToolbarMenuType.List)
            {
                if (menuItemList.Count > 0)
                {
                    w.Write("<div class=\"am-header-right am-header-nav\">");
                    w.Write("<ul>");
                    foreach (TordeniaToolbarMenuItem item in menuItemList)
                    {
                        // An item with no CssClass is given primary button classes on the item
                        // itself, so the value stays set after rendering.
                        if (string.IsNullOrEmpty(item.CssClass))
                        {
                            item.CssClass = "am-btn am-btn-primary";
                        }
                        w.Write("<li id='{0}' class='am-fl'{1}>", item.ClientID, item.HideOnClient ? " style='display:none;'" : "");
                        item.RenderElement(w);
                        w.Write("</li>");
                    }
                    w.Write("</ul>");
                    w.Write("</div>");
                }
            }
            else if (this.MenuType != TordeniaToolbarMenuType.OffCanvasLeft && menuItemList.Count > 0)
            {
                // This branch is reached for any menu type other than List and OffCanvasLeft when
                // at least one item is visible. A single item becomes one header button whatever
                // the menu type, showing only its icon when ShowIconWhenOnlyOneButton is set and
                // only its text otherwise.
                if (this.MenuType != TordeniaToolbarMenuType.OffCanvasLeft && menuItemList.Count == 1)
                {
                    if (this.ShowIconWhenOnlyOneButton)
                    {
                        menuItemList[0].HideText = true;
                    }
                    else
                    {
                        menuItemList[0].HideIcon = true;
                    }
                    
                    w.Write("<div class=\"am-header-right am-header-nav\" id='{0}'{1}>", menuItemList[0].ClientID, menuItemList[0].HideOnClient ? " style='display:none;'" : "");
                    menuItemList[0].RenderElement(w);
                    w.Write("</div>");
                }

                // With two or more items, DropdownMenu writes a toggle button with a bars icon
                // over a list; DropdownMenuClientID identifies the dropdown container.
                if (this.MenuType == TordeniaToolbarMenuType.DropdownMenu && menuItemList.Count > 1)
                {
                    w.Write("<div class=\"am-header-right am-header-nav\">");
                    w.Write("<div id=\"{0}\" class=\"am-dropdown\" data-am-dropdown>", this.DropdownMenuClientID);
                    w.Write("<button class=\"am-btn am-btn-primary am-dropdown-toggle\" data-am-dropdown-toggle><span class=\"am-icon-bars am-icon-md\"></span></button>");
                    w.Write("<ul class=\"am-dropdown-content\">");
                    foreach (TordeniaToolbarMenuItem item in menuItemList)
                    {
                        w.Write("<li id='{0}'{1}>", item.ClientID, item.HideOnClient ? " style='display:none;'" : "");
                        item.RenderElement(w);
                        w.Write("</li>");
                    }
                    w.Write("</ul>");
                    w.Write("</div>");
                    w.Write("</div>");
                }

                // DropdownList renders each item inside a select, and OnDropdownChange is inserted
                // as it is into the onchange attribute.
                if (this.MenuType == TordeniaToolbarMenuType.DropdownList && menuItemList.Count > 1)
                {
                    w.Write("<div id=\"{0}\" class=\"am-header-right am-header-nav\">", this.DropdownMenuClientID);
                    // The tag is built by concatenation and written without format arguments, so
                    // the braces in the data-am-selected value are output literally.
                    w.Write("<select id=\"" + this.DropdownMenuClientID + "\" data-am-selected=\"{btnWidth: 50, btnSize: 'sm', btnStyle: 'secondary'}\" onchange=\"" + this.OnDropdownChange + "\">");                    
                    // In DropdownList mode every visible item must be a
                    // TordeniaToolbarDropdownMenuItem. The cast in this loop throws
                    // InvalidCastException otherwise.
                    foreach (TordeniaToolbarDropdownMenuItem item in menuItemList)
                    {
                        item.RenderElement(w);
                    }
                    w.Write("</select>");
                    w.Write("</div>");
                }
            }

            // In off-canvas mode the header holds only a toggle button; the items go into the
            // panel written after the header closes.
            if (this.MenuType == TordeniaToolbarMenuType.OffCanvasLeft && menuItemList.Count > 0)
            {
                var btn = new TordeniaNavbarOffcanvasButton();
                btn.IconClass = "am-menu-toggle-icon am-icon-bars am-icon-md";
                btn.OffcanvasClientID = this.OffcanvasClientID;

                w.Write("<div class=\"am-header-right am-header-nav\">");
                btn.RenderElement(w);
                w.Write("</div>");
            }

            w.Write("</header>");

            // The panel is written outside the header element, and only when at least one item is
            // visible.
            if (this.MenuType == TordeniaToolbarMenuType.OffCanvasLeft && menuItemList.Count > 0)
            {
                this.RenderOffCanvasItems(w, menuItemList);
            }
        }

        public void RenderElementToBottom(HtmlTextWriter w, System.Collections.Generic.List<TordeniaToolbarMenuItem> menuItemList)
        {
            // The bottom navbar puts the back button, the items or the menu toggle each into its
            // own li cell.
            w.Write("<div data-am-widget=\"navbar\" class=\"am-navbar am-cf am-navbar-default {1}\" id=\"{0}\">", this.ClientID, this.CssClass);
            // The column class is always "am-avg-sm-2", whatever number of cells follows.
            w.Write("<ul class=\"am-navbar-nav am-cf am-avg-sm-{0}\">", 2);

            if (this.BackButtonTarget != BackButtonTarget.None && !this.HideBackButton)
            {
                // A new button is built on every render; its ID becomes this ID plus "_back".
                var btnBack = new TordeniaNavbarButton();
                btnBack.ID = this.ID + "_back";
                // Its ButtonClientID is stored so that BackButtonClientID reports the id actually
                // written in bottom mode.
                this.BackButtonClientID = btnBack.ButtonClientID;
                btnBack.Url = GetBackButtonTargetUrl();
                // The label and icon follow the same Home-versus-other choice as in the header.
                if (this.BackButtonTarget == BackButtonTarget.Home)
                {
                    btnBack.Text = "首页";
                    btnBack.IconClass = "am-icon-home";
                }
                else
                {
                    btnBack.Text = "返回";
                    btnBack.IconClass = "am-icon-caret-left";
                }

                w.Write("<li>");
                btnBack.RenderElement(w);
                w.Write("</li>");
            }

            // Only List and DropdownMenu write item cells here, so in bottom mode DropdownList
            // items do not appear.
            if ((this.MenuType == TordeniaToolbarMenuType.DropdownMenu || this.MenuType == TordeniaToolbarMenuType.List) && menuItemList.Count > 0)
            {
                foreach (TordeniaToolbarMenuItem item in menuItemList)
                {
                    w.Write("<li id='{0}'{1}>", item.ClientID, item.HideOnClient ? " style='display:none;'" : "");
                    // Items go through TordeniaControlRender.RenderElement here, rather than
                    // through their own RenderElement as they do in the header.
                    TordeniaControlRender.RenderElement(item, w);
                    w.Write("</li>");
                }
            }

            if (this.MenuType == TordeniaToolbarMenuType.OffCanvasLeft && menuItemList.Count > 0)
            {
                // The toggle uses the same OffcanvasClientID as the panel written below.
                var btn = new TordeniaNavbarOffcanvasButton();
                btn.Text = "菜单";
                btn.IconClass = "am-menu-toggle-icon am-icon-bars";
                btn.OffcanvasClientID = this.OffcanvasClientID;

                w.Write("<li>");
                btn.RenderElement(w);
                w.Write("</li>");
            }

            w.Write("</ul>");
            w.Write("</div>");

            // As in the header, the panel follows the navbar and is written only when there are
            // visible items.
            if (this.MenuType == TordeniaToolbarMenuType.OffCanvasLeft && menuItemList.Count > 0)
            {
                this.RenderOffCanvasItems(w, menuItemList);
            }
        }

        /// <summary>
        /// Each item is rendered in its own li inside a one-column list. The panel div's id is
        /// OffcanvasClientID, which is what the toggle button points to. Subclasses can override
        /// this method to change the panel markup.
        /// </summary>
        protected virtual void RenderOffCanvasItems(HtmlTextWriter w, System.Collections.Generic.List<TordeniaToolbarMenuItem> menuItemList)
        {
            w.Write("<nav data-am-widget=\"menu\" class=\"am-menu am-menu-offcanvas1 {0}\" data-am-menu-offcanvas>", this.CssClass);
            w.Write("<div id=\"{0}\" class=\"am-offcanvas\">", this.OffcanvasClientID);
            w.Write("<div class=\"am-offcanvas-bar\">");
            w.Write("<ul class=\"am-menu-nav am-avg-sm-1\">");
            foreach (TordeniaToolbarMenuItem item in menuItemList)
            {
                w.Write("<li>");
                item.RenderElement(w);
                w.Write("</li>");
            }
            w.Write("</ul>");
            w.Write("</div>");
            w.Write("</div>");
            w.Write("</nav>");
        }

        protected override void Render(HtmlTextWriter w)
        {
            // In design mode, or when ShowToTarget is set, this control writes nothing itself;
            // RenderElement stays public and can be called from elsewhere.
            if (this.DesignMode || ShowToTarget)
                return;

            RenderElement(w);
        }

        /// <summary>
        /// Builds the "javascript:" URL for the back button. Home opens the loading indicator and
        /// then navigates to the resolved "~/Main.aspx", and Back steps one entry back in history.
        /// Defined navigates to the resolved BackButtonTargetUrl; when that is empty it wraps
        /// OnClickBackButton instead, so "save()" becomes "javascript:save();". None, or any other
        /// value, returns null.
        /// </summary>
        public string GetBackButtonTargetUrl()
        {
            string str = null;
            switch (this.BackButtonTarget)
            {
                case BackButtonTarget.Home:
                    str = string.Format("javascript:processLoading.open('加载中...');window.location.href='{0}';", AppUtil.ResolveUrl("~/Main.aspx"));
                    break;
                case BackButtonTarget.Back:
                    str = "javascript:window.history.go(-1);";
                    break;
                case BackButtonTarget.Defined:
                    if (!string.IsNullOrEmpty(this.BackButtonTargetUrl))
                    {
                        str = string.Format("javascript:processLoading.open('加载中...');window.location.href='{0}';", AppUtil.ResolveUrl(this.BackButtonTargetUrl));
                    }
                    else
                    {
                        str = string.Format("javascript:{0};", this.OnClickBackButton);
                    }
                    break;
            }
            return str;
        }
    }
}
