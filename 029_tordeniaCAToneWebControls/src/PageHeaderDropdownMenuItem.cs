/*
 * Describes one option of a page-header dropdown and renders it as an HTML option element.
 */
namespace tordenia.CATone.Web.Controls
{
    //下拉按钮的元素项
    public class PageHeaderDropdownMenuItem : PageHeaderMenuItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
        //仅供内部使用
        private PageHeaderDropdownMenuItem(string html)
            : base(html)
        {

        }

        public PageHeaderDropdownMenuItem(string text, string value)
        {
            this.Text = text;
            this.Value = value;
        }
        public string ToHtml()
        {
            // Both value and text are HTML-encoded, so a text such as a<b is written as a&lt;b.
            return string.Format("<option value=\"{0}\">{1}</option>", System.Net.WebUtility.HtmlEncode(this.Value), System.Net.WebUtility.HtmlEncode(this.Text));
        }
    }
}
