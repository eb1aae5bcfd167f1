/*
 * Defines button and menu item controls, and a navbar that writes them as an am-navbar unordered
 * list. The navbar's Items come from nested markup and are stored in ViewState. At render time the
 * navbar may add a generated back button and the visible dropdown items of an attached toolbar.
 * The total number of entries is written into an am-avg-sm-{n} class. Buttons and toolbar menu
 * items pass their markup to TordeniaControlRender, while panel menu items write a div themselves.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Controls
{
    [ToolboxData("<{0}:TordeniaNavbarButton runat=server></{0}:TordeniaNavbarButton>"), ParseChildren(false)]
    public class TordeniaNavbarButton : TordeniaButtonBase
    {
        /// <summary>
        /// DataType is written raw inside the opening li tag by TordeniaNavbar, so it is attribute
        /// text, not an encoded value. A null value leaves an empty slot, giving "&lt;li &gt;".
        /// </summary>
        private string _dataType;
        public string DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
        public TordeniaNavbarButton() { }
        public TordeniaNavbarButton(string html) : base(html) { }

        public override void RenderElement(HtmlTextWriter w)
        {
            TordeniaControlRender.RenderElement(this, w);
        }


        public string ButtonClientID
        {
            get
            {
                // Example: ClientID "nav1_save" gives "nav1_save_btn". The navbar stores this
                // value for its generated back button.
                return this.ClientID + "_btn";
            }
        }
    }

    [ToolboxData("<{0}:TordeniaToolbarMenuItem runat=server></{0}:TordeniaToolbarMenuItem>"), ParseChildren(false)]
    public class TordeniaToolbarMenuItem : TordeniaNavbarButton
    {
        public TordeniaToolbarMenuItem() { }
        public TordeniaToolbarMenuItem(string html) : base(html) { }

        public override void RenderElement(HtmlTextWriter w)
        {
            TordeniaControlRender.RenderElement(this, w);
        }
    }

    [ToolboxData("<{0}:TordeniaToolbarPanelMenuItem runat=server></{0}:TordeniaToolbarPanelMenuItem>")]
    public class TordeniaToolbarPanelMenuItem : TordeniaToolbarMenuItem
    {
        public TordeniaToolbarPanelMenuItem() { }

        public override void RenderElement(HtmlTextWriter w)
        {
            // Writes ClientID, CssClass and Text directly without TordeniaControlRender. Text is
            // inserted as is, not encoded.
            w.Write("<div id=\"{0}\" class=\"{1}\">{2}</div>", ClientID, CssClass, Text);
        }
    }

    /// <summary>
    /// ParseChildren(true, "Items") makes nested tags fill the Items property instead of becoming
    /// child controls.
    /// </summary>
    [ToolboxData("<{0}:TordeniaNavbar runat=server></{0}:TordeniaNavbar>"), ParseChildren(true, "Items")]
    public class TordeniaNavbar : Control, ITordeniaBaseControl
    {
        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance"), TypeConverter(typeof(CollectionConverter))]
        public System.Collections.Generic.List<TordeniaNavbarButton> Items
        {
            get
            {
                // Creates and stores the list on first access, so callers can add items without
                // checking for null.
                if (ViewState["MenuItems"] == null)
                {
                    ViewState["MenuItems"] = new System.Collections.Generic.List<TordeniaNavbarButton>();
                }
                return (System.Collections.Generic.List<TordeniaNavbarButton>)ViewState["MenuItems"];
            }
            set
            {
                ViewState["MenuItems"] = value;
            }
        }

        private TordeniaToolbar _attachToolbar;
        public TordeniaToolbar AttachToolbar
        {
            get { return _attachToolbar; }
            set { _attachToolbar = value; }
        }

        private string _backButtonClientID = null;
        public string BackButtonClientID
        {
            get
            {
                // Until RenderElement has assigned the generated back button's ID, this falls back
                // to ClientID plus "_back_btn".
                return string.IsNullOrEmpty(_backButtonClientID) ? this.ClientID + "_back_btn" : _backButtonClientID;
            }
            private set
            {
                _backButtonClientID = value;
            }
        }

        public TordeniaNavbar() { }

        protected override void Render(HtmlTextWriter w)
        {
            // Nothing is rendered in the designer.
            if (DesignMode) return;
            RenderElement(w);
        }
        protected void RenderElement(HtmlTextWriter w)
        {
            // Control.Render writes any child controls ahead of the navbar markup.
            base.Render(w);
            bool isWithBackButton = false;
            // Entry count is the navbar's own items, plus all of the attached toolbar's menu
            // items, plus one when a back button is shown. Example: 2 items, 3 toolbar items and a
            // back button give am-avg-sm-6.
            int length = Items.Count;
            if (AttachToolbar != null)
            {
                length += AttachToolbar.MenuItems.Count;
                if (AttachToolbar.TargetInfo != null && AttachToolbar.TargetInfo.ShowBackButton)
                {
                    length += 1;
                    isWithBackButton = true;
                }
            }
            w.Write("<div data-am-widget=\"navbar\" class=\"am-navbar am-cf am-navbar-default\">");
            w.Write("<ul class=\"am-navbar-nav am-cf am-avg-sm-{0}\">", length);
            if (isWithBackButton)
            {
                // The back button is created anew on each render and is not added to Controls. Its
                // generated client ID is copied into BackButtonClientID.
                var backBtn = new TordeniaNavbarButton();
                backBtn.ID = this.ID + "_back";
                this.BackButtonClientID = backBtn.ButtonClientID;
                backBtn.Url = AttachToolbar.GetBackButtonTargetUrl();
                // A Home target gets the home label with the home icon. Any other target gets the
                // back label with the left caret icon.
                if (AttachToolbar.BackButtonTarget == BackButtonTarget.Home)
                {
                    backBtn.Text = "首页";
                    backBtn.IconClass = "am-icon-home";
                }
                else
                {
                    backBtn.Text = "返回";
                    backBtn.IconClass = "am-icon-caret-left";
                }
                w.Write("<li>");
                backBtn.RenderElement(w);
                w.Write("</li>");
            }
            foreach (var item in Items)
            {
                w.Write("<li {0}>", item.DataType);
                item.RenderElement(w);
                w.Write("</li>");
            }
            // Toolbar items are written only when MenuType is DropdownMenu. Items with Visible
            // false are skipped. HideOnClient items are still written, but with display:none, and
            // each li takes the item's ClientID as its id.
            if (AttachToolbar != null && AttachToolbar.MenuItems != null && AttachToolbar.MenuItems.Count > 0)
            {
                if (AttachToolbar.MenuType == TordeniaToolbarMenuType.DropdownMenu)
                {
                    foreach (var item in AttachToolbar.MenuItems)
                    {
                        if (!item.Visible)
                        {
                            continue;
                        }
                        w.Write("<li id='{0}'{1}>", item.ClientID, item.HideOnClient ? " style='display:none;'" : "");
                        item.RenderElement(w);
                        w.Write("</li>");
                    }
                }
            }
            w.Write("</ul>");
            w.Write("</div>");
        }
    }
}
