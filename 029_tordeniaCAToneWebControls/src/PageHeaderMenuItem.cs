/*
 * Collects the markup for one page-header menu entry as a string, not as child controls. The
 * markup can come from the constructor argument, from the Text property, or from content parsed
 * out of the page markup. The Text value is kept in view state. During parsing, AddParsedSubObject
 * appends each literal piece, or the rendered HTML of each child control, to Text in the order it
 * appears. ToHtml then returns the constructor markup if there is any, and otherwise Text.
 */
namespace tordenia.CATone.Web.Controls
{
    using System;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Web.UI;

    [Serializable, ParseChildren(false)]
    public class PageHeaderMenuItem : Control, ITextControl
    {
        /// <summary>
        /// Markup given to the constructor; when it is non-empty, ToHtml returns it and ignores
        /// Text.
        /// </summary>
        private string _html = null;

        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public virtual string Text
        {
            get
            {
                // An unset value returns an empty string, never null.
                object stored = this.ViewState["Text"];
                if (stored != null)
                {
                    return (string)stored;
                }
                return string.Empty;
            }
            set
            {
                // Setting Text drops any child controls, so the content exists only as this
                // string.
                if (base.HasControls())
                {
                    this.Controls.Clear();
                }
                this.ViewState["Text"] = value;
            }
        }

        public PageHeaderMenuItem()
        {
        }

        public PageHeaderMenuItem(string html)
        {
            _html = html;
        }

        public string ToHtml()
        {
            if (!string.IsNullOrEmpty(_html))
            {
                return _html;
            }

            // Precedence is constructor markup first, then Text; when both are empty the result is
            // "".
            if (!string.IsNullOrEmpty(this.Text))
            {
                return this.Text;
            }

            return string.Empty;
        }

        protected override void AddParsedSubObject(object obj)
        {
            // The builder starts from the current Text so that every parsed sub-object is appended
            // to it.
            StringBuilder builder = new StringBuilder(this.Text);
            // Literal markup is appended as it is, while other objects are rendered to HTML first,
            // so Text builds up all inner content in parse order.
            if (obj is LiteralControl)
            {
                builder.Append(((LiteralControl)obj).Text);
                this.Text = builder.ToString();
            }
            else if (obj != null)
            {
                builder.Append(this.GetControlHtml(obj as Control));
                this.Text = builder.ToString();
            }
        }

        protected string GetControlHtml(Control ctl)
        {
            StringBuilder builder = new StringBuilder();
            StringWriter w = new StringWriter();
            HtmlTextWriter htmlWriter = new HtmlTextWriter(w);
            // Renders the control into an in-memory writer and returns everything it wrote.
            ctl.RenderControl(htmlWriter);
            builder.Append(htmlWriter.InnerWriter.ToString());
            return builder.ToString();
        }
    }
}
