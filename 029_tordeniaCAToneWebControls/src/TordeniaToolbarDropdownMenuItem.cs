/*
 * A toolbar dropdown entry holding a text and a value, rendered as an HTML option element.
 */
using System.Web.UI;

namespace tordenia.CATone.Web.Controls
{
    //下拉按钮的元素项
    [ToolboxData("<{0}:TordeniaToolbarDropdownMenuItem runat=server></{0}:TordeniaToolbarDropdownMenuItem>")]
    public class TordeniaToolbarDropdownMenuItem : TordeniaToolbarMenuItem
    {
        public string Text { get; set; }
        public string Value { get; set; }

        public TordeniaToolbarDropdownMenuItem()
        {

        }
        /// <summary>
        /// The private constructor passes raw html to the base class, so only this class can call
        /// it.
        /// </summary>
        private TordeniaToolbarDropdownMenuItem(string html):base(html)
        {

        }
        /// <summary>
        /// Sets both fields; the parameterless constructor leaves them null.
        /// </summary>
        public TordeniaToolbarDropdownMenuItem(string text, string value)
        {
            this.Text = text;
            this.Value = value;
        }
        public override void RenderElement(HtmlTextWriter w)
        {
            w.Write("<option value=\"{0}\">{1}</option>", this.Value, this.Text);
        }
    }
}
