/*
 * Writes a check box as a label around a styled span holding the real input, then the optional
 * text. Render writes nothing on the design surface and otherwise hands the writer and this
 * control to TordeniaControlRender.Render.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Controls
{
    /// <summary>
    /// 复选框: drawn as the styled checkbox TordeniaRadioButton draws, posted under its UniqueID
    /// </summary>
    public class TordeniaCheckBox : CheckBox, ITordeniaControl, ITordeniaNonInputControl, ITordeniaBaseControl
    {
        public void RenderElement(HtmlTextWriter w)
        {
            w.Write("<label class='am-checkbox-inline'>");
            w.Write("<span class='am-checkbox am-checkbox-mini'>");
            // The name is UniqueID because CheckBox reads its posted state under that key, and the
            // id is ClientID for client scripts.
            w.Write("<input id=\"{0}\" type=\"checkbox\" name=\"{1}\" ", this.ClientID, this.UniqueID);
            if (this.Checked) w.Write("checked=\"checked\" ");
            if (!this.Enabled) w.Write("disabled=\"disabled\" ");
            // Only onclick is copied from Attributes onto the input; every InputAttributes entry
            // is written as well.
            string onclick = this.Attributes["onclick"];
            if (!string.IsNullOrEmpty(onclick)) w.Write("onclick=\"{0}\" ", onclick);
            this.InputAttributes.Render(w);
            w.Write(">");
            w.Write("<span class='am-icon icon-check'></span>");
            w.Write("</span>");
            // The text sits inside the label, so clicking it also toggles the box.
            if (!string.IsNullOrEmpty(this.Text)) w.Write(" {0}", this.Text);
            w.Write("</label>");
        }

        protected override void Render(HtmlTextWriter w)
        {
            if (DesignMode)
            {
                return;
            }
            TordeniaControlRender.Render(w, this);
        }
    }
}
