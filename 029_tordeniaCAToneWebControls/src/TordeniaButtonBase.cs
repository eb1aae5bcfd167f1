/*
 * Provides the shared state for button-like server controls: text, icon class, CSS class, URL and
 * target, client click script and hide flags. Most of these values are kept in ViewState and read
 * back as empty, Self or false when unset. AddParsedSubObject captures markup written inside the
 * control's tag into Text instead of keeping it as a child control, and renders a nested control
 * to HTML when needed. ToHtml prefers HTML given to the constructor over Text. Derived classes
 * supply RenderElement to produce the actual markup.
 */
using System;
using System.Web.UI;
using System.Text;
using System.IO;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Controls
{
    [Serializable]
    public abstract class TordeniaButtonBase : Control, ITextControl
    {
        /// <summary>
        /// html s
        /// </summary>
        protected string _html = null;

        /// <summary>
        /// Initialization
        /// </summary>
        public TordeniaButtonBase() { }

        /// <summary>
        /// Initialization
        /// </summary>
        /// <param name="html"></param>
        public TordeniaButtonBase(string html)
        {
            this._html = html;
        }

        /// <summary>
        /// Gets the button html, falling back to the text
        /// </summary>
        /// <returns></returns>
        public virtual string ToHtml()
        {
            // Precedence is constructor HTML, then Text, then the empty string, so the result is
            // never null. Example: _html is null and Text is "Save", so the result is "Save".
            if (!string.IsNullOrEmpty(_html))
                return _html;
            else
            {
                if (!string.IsNullOrEmpty(Text))
                    return Text;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Renders the button element
        /// </summary>
        /// <param name="w"></param>
        public abstract void RenderElement(HtmlTextWriter w);

        /// <summary>
        /// AddParsedSubObject抛出在Page Object Model (POM) 分析程序分析 (而不是设置为某一属性或添加到集合) 服务器控件的标记中的文字内容时检出的事件。
        /// </summary>
        /// <param name="obj"></param>
        protected override void AddParsedSubObject(object obj)
        {
            // Only the first parsed piece of content is kept. Once Text holds anything, later
            // literals or nested controls are dropped. Because base.AddParsedSubObject is not
            // called, parsed objects never become child controls.
            if (!string.IsNullOrEmpty(Text))
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            // Plain text between the tags arrives as a LiteralControl and is copied as is.
            if (obj is LiteralControl)
            {
                sb.Append(((LiteralControl)obj).Text);
                Text = sb.ToString();
            }
            else
            {
                // Any other parsed object is rendered to HTML and stored as Text. A null object
                // leaves Text unchanged.
                if (obj != null)
                {
                    sb.Append(GetControlHtml(obj as Control));
                    Text = sb.ToString();
                }
            }
        }

        /// <summary>
        /// Renders ctl through an HtmlTextWriter over a StringWriter and returns what was written
        /// as a string.
        /// </summary>
        protected string GetControlHtml(Control ctl)
        {
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter();
            HtmlTextWriter w = new HtmlTextWriter(sw);
            ctl.RenderControl(w);
            sb.Append(w.InnerWriter.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Marks Text as the inner default property, so the tag's inner content is persisted as
        /// Text.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public virtual string Text
        {
            get
            {
                // An unset value reads back as the empty string rather than null.
                object stored = ViewState["Text"];
                if (stored != null)
                    return (string)stored;
                return string.Empty;
            }
            set
            {
                // Assigning Text removes any existing child controls. Every ViewState-backed
                // setter below does the same, so after an assignment the stored values are the
                // only content.
                if (HasControls())
                {
                    this.Controls.Clear();
                }
                ViewState["Text"] = value;
            }
        }

        public virtual string IconClass
        {
            get
            {
                object stored = ViewState["IconClass"];
                if (stored != null)
                    return (string)stored;
                return string.Empty;
            }
            set
            {
                if (HasControls())
                {
                    this.Controls.Clear();
                }
                ViewState["IconClass"] = value;
            }
        }

        public virtual string CssClass
        {
            get
            {
                object stored = ViewState["CssClass"];
                if (stored != null)
                    return (string)stored;
                return string.Empty;
            }
            set
            {
                if (HasControls())
                {
                    this.Controls.Clear();
                }
                ViewState["CssClass"] = value;
            }
        }

        public virtual string Url
        {
            get
            {
                object stored = ViewState["Url"];
                if (stored != null)
                    return (string)stored;
                return string.Empty;
            }
            set
            {
                if (HasControls())
                {
                    this.Controls.Clear();
                }
                ViewState["Url"] = value;
            }
        }

        public virtual UrlTarget UrlTarget
        {
            get
            {
                object stored = ViewState["UrlTarget"];
                if (stored != null)
                    return (UrlTarget)stored;
                // Defaults to UrlTarget.Self when nothing is stored.
                return tordenia.CATone.Web.Controls.UrlTarget.Self;
            }
            set
            {
                if (HasControls())
                {
                    this.Controls.Clear();
                }
                ViewState["UrlTarget"] = value;
            }
        }

        public virtual string UrlTargetID
        {
            get
            {
                object stored = ViewState["UrlTargetID"];
                if (stored != null)
                    return (string)stored;
                return string.Empty;
            }
            set
            {
                if (HasControls())
                {
                    this.Controls.Clear();
                }
                ViewState["UrlTargetID"] = value;
            }
        }

        public virtual string OnClientClick
        {
            get
            {
                object stored = ViewState["OnClientClick"];
                if (stored != null)
                    return (string)stored;
                return string.Empty;
            }
            set
            {
                if (HasControls())
                {
                    this.Controls.Clear();
                }
                ViewState["OnClientClick"] = value;
            }
        }

        public virtual bool HideOnClient
        {
            get
            {
                object stored = ViewState["HideOnClient"];
                if (stored != null)
                    return (bool)stored;
                return false;
            }
            set
            {
                if (HasControls())
                {
                    this.Controls.Clear();
                }
                ViewState["HideOnClient"] = value;
            }
        }

        /// <summary>
        /// HideText and HideIcon are plain fields rather than ViewState entries. They therefore
        /// hold only values set during the current request, for example from markup, and are not
        /// restored from ViewState on postback. Setting them does not clear child controls.
        /// </summary>
        private bool _hideText;

        public virtual bool HideText
        {
            get
            {
                return _hideText;
            }
            set
            {
                _hideText = value;
            }
        }

        private bool _hideIcon;

        public virtual bool HideIcon
        {
            get
            {
                return _hideIcon;
            }
            set
            {
                _hideIcon = value;
            }
        }
    }
}
