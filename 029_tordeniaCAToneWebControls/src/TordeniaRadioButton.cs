/*
 * A radio button control that replaces the standard RadioButton output with am-checkbox styled
 * markup. Render passes the control to TordeniaControlRender, and RenderElement writes the label,
 * the radio input and the icon span. Label, layout, width, unit and visibility settings live in
 * plain fields, not ViewState, so they hold only what is set during the current request. SetValue
 * adds the input's value attribute through InputAttributes.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Controls
{
    public partial class TordeniaRadioButton : RadioButton, ITordeniaControl, ITordeniaNonInputControl, ITordeniaWithExtenderControl, ITordeniaBaseControl
    {
        /// <summary>
        /// Like every setting below, this is a plain field and is not restored from ViewState on
        /// postback.
        /// </summary>
        private bool _isDisplayLabel = false;
        /// <summary>
        /// 是否显示Label
        /// </summary>
        public bool IsDisplayLabel
        {
            get { return _isDisplayLabel; }
            set { _isDisplayLabel = value; }
        }

        private string _labelKey;
        /// <summary>
        /// 获取或设置控件LabelKey
        /// </summary>
        public string LabelKey
        {
            get { return _labelKey; }
            set { _labelKey = value; }
        }

        private bool _clientVisible;
        /// <summary>
        /// 获取或设置控件最外层DIV是否显示
        /// </summary>
        public bool ClientVisible
        {
            get { return _clientVisible; }
            set { _clientVisible = value; }
        }

        private InstructionAlign _instructionAlign;
        /// <summary>
        /// 获取或设置说明信息位置
        /// </summary>
        public InstructionAlign InstructionAlign
        {
            get { return _instructionAlign; }
            set { _instructionAlign = value; }
        }

        private bool _isFixedUniqueID = false;
        /// <summary>
        /// ID是否固定（不包括Client部分）
        /// </summary>
        public bool IsFixedUniqueID
        {
            get
            {
                return _isFixedUniqueID;
            }
            set
            {
                _isFixedUniqueID = value;
            }
        }

        private bool _isHidden = false;
        /// <summary>
        /// 是否隐藏
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return _isHidden;
            }
            set
            {
                _isHidden = value;
            }
        }
        private bool _isAlwaysEditable = false;
        /// <summary>
        /// 是否始终可编辑
        /// </summary>
        public bool IsAlwaysEditable
        {
            get
            {
                return _isAlwaysEditable;
            }
            set
            {
                _isAlwaysEditable = value;
            }
        }

        private ControlLayoutType _layoutType;
        /// <summary>
        /// 控件布局类型
        /// </summary>
        public ControlLayoutType LayoutType
        {
            get { return _layoutType; }
            set { _layoutType = value; }
        }

        private string _fieldUnit;
        /// <summary>
        /// 字段单位
        /// </summary>
        public string FieldUnit
        {
            get { return _fieldUnit; }
            set { _fieldUnit = value; }
        }

        private string _labelWidth;
        /// <summary>
        /// Label宽度
        /// </summary>
        public string LabelWidth
        {
            get { return _labelWidth; }
            set { _labelWidth = value; }
        }


        ///   <summary>
        ///  字段内容宽度
        ///  </summary>
        public string FieldWidth
        {
            get { return _fieldWidth; }
            set { _fieldWidth = value; }
        }
        private string _fieldWidth;
        ///   <summary>
        ///  单位宽度
        ///  </summary>
        public string UnitWidth
        {
            get { return _unitWidth; }
            set { _unitWidth = value; }
        }
        private string _unitWidth;

        ///   <summary>
        ///  额外的HTML
        ///  </summary>
        public string ExtendControlHtml
        {
            get { return _extendControlHtml; }
            set { _extendControlHtml = value; }
        }
        private string _extendControlHtml;

        private string _toolTipLabelKey;
        ///   <summary>
        ///  提示信息
        ///  </summary>
        public string ToolTipLabelKey
        {
            get { return _toolTipLabelKey; }
            set { _toolTipLabelKey = value; }
        }

        /// <summary>
        /// RadioButton控件呈现方法
        /// </summary>
        /// <param name="w"></param>
        public void RenderElement(HtmlTextWriter w)
        {
            w.Write("<label class='am-checkbox-inline'>");
            w.Write("<span class='am-checkbox am-checkbox-mini am-radio'>");
            // The id attribute uses UniqueID rather than ClientID. The name attribute uses
            // GroupName, so buttons sharing a GroupName form one browser radio group.
            w.Write("<input id=\"{0}\" type=\"radio\" name=\"{1}\" ", this.UniqueID, GroupName);
            // The checked attribute is written only when Checked is true.
            if (this.Checked)
            {
                w.Write("checked=\"checked\" ");
            }
            // InputAttributes, including any value added by SetValue, are written inside the input
            // tag before it closes.
            this.InputAttributes.Render(w);
            w.Write(">");
            w.Write("<span class='am-icon icon-check'></span>");
            w.Write("</span>");
            w.Write("</label>");
        }

        /// <summary>
        /// The value goes into InputAttributes, so it appears in the input tag that RenderElement
        /// writes.
        /// </summary>
        public void SetValue(string value)
        {
            this.InputAttributes.Add("value", value);
        }

        public void InitExtenderControl() { }

        protected override void OnPreRender(EventArgs e)
        {
            // Only calls RadioButton's own prerender handling.
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter w)
        {
            if (DesignMode)
            {
                return;
            }
            // Base RadioButton rendering is bypassed. Output comes only from
            // TordeniaControlRender, and nothing is written in the designer.
            TordeniaControlRender.Render(w, this);
        }
    }
}
