/*
 * Adds a first column of check boxes, or radio buttons when IsSingleSelect is set, while
 * ShowCheckBox is on. CreateRow records the data source index of the row being built, so the
 * parameterless GetCheckBoxID can name that row's box. OnRowDataBound then finds the box under the
 * same ID and gives it the row's first key as its value. Render writes a hidden field that carries
 * the posted selection back to the browser, and writes the navigator markup under the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Controls
{
    /// <summary>
    /// 数据表格: a GridView with an optional selection column (check boxes, or radio buttons when single-select),
    /// the selection kept in a hidden field as ",checkboxID=key" entries, and a page navigator written under the rows.
    /// </summary>
    public class TordeniaGridView : GridView
    {
        /// <summary>
        /// Created only on first access to PageNavigator; Render skips it while it is still null.
        /// </summary>
        private TordeniaPageNavigator _pageNavigator;
        /// <summary>
        /// Holds -1 until CreateRow runs, so GetCheckBoxID() called before any row is created gives
        /// "cbxSelect-1".
        /// </summary>
        private int _creatingRowIndex = -1;

        /// <summary>是否显示选择列</summary>
        public bool ShowCheckBox { get; set; }

        /// <summary>是否单选（选择列为单选按钮）</summary>
        public bool IsSingleSelect { get; set; }

        /// <summary>是否清除已选择的行</summary>
        public bool IsClearSelectedItems { get; set; }

        /// <summary>选中一行时执行的客户端脚本</summary>
        public string OnClientSelectedSingle { get; set; }

        /// <summary>分页导航</summary>
        public TordeniaPageNavigator PageNavigator
        {
            get
            {
                if (_pageNavigator == null)
                {
                    // the pages tell a click on the navigator (its postback's event target) by this ID
                    _pageNavigator = new TordeniaPageNavigator { ID = this.ClientID + "_PageNavigator" };
                }
                return _pageNavigator;
            }
        }

        protected override ICollection CreateColumns(PagedDataSource dataSource, bool useDataSource)
        {
            // The base columns are copied into an ArrayList so the selection field can be inserted
            // ahead of them at position 0.
            ArrayList columns = new ArrayList(base.CreateColumns(dataSource, useDataSource));
            if (ShowCheckBox)
            {
                // IsSingleSelect has no effect unless ShowCheckBox is also set.
                DataControlField field = IsSingleSelect ? (DataControlField)new InputRadioButtonField() : new InputCheckBoxField();
                field.HeaderText = string.Empty;
                columns.Insert(0, field);
            }
            return columns;
        }

        protected override GridViewRow CreateRow(int rowIndex, int dataSourceIndex, DataControlRowType rowType, DataControlRowState rowState)
        {
            // Stored before the row is returned, so code that builds this row's cells afterwards
            // can read it through GetCheckBoxID().
            _creatingRowIndex = dataSourceIndex;
            return base.CreateRow(rowIndex, dataSourceIndex, rowType, rowState);
        }

        protected override void OnRowDataBound(GridViewRowEventArgs e)
        {
            // the selection box carries the row's key as its value
            if (ShowCheckBox && e.Row.RowType == DataControlRowType.DataRow && DataKeyNames != null && DataKeyNames.Length > 0)
            {
                // Only the first key name is used; with DataKeyNames {"CardNo","Id"} the box gets
                // the CardNo value.
                object key = DataBinder.Eval(e.Row.DataItem, DataKeyNames[0]);
                // DataItemIndex is the dataSourceIndex that CreateRow received, so this ID matches
                // the one handed out while the row was built. A box of any other type, or none
                // found, leaves the row without a value.
                Control box = e.Row.FindControl(GetCheckBoxID(e.Row.DataItemIndex));
                if (box is TordeniaCheckBox)
                {
                    ((TordeniaCheckBox)box).InputAttributes["value"] = Convert.ToString(key);
                }
                else if (box is TordeniaRadioButton)
                {
                    ((TordeniaRadioButton)box).SetValue(Convert.ToString(key));
                }
            }
            // The base event is raised last, so page handlers of RowDataBound already see the box
            // value in place.
            base.OnRowDataBound(e);
        }

        /// <summary>正在创建的行的选择框ID</summary>
        public string GetCheckBoxID()
        {
            return GetCheckBoxID(_creatingRowIndex);
        }

        /// <summary>第 dataItemIndex 行的选择框ID</summary>
        public string GetCheckBoxID(int dataItemIndex)
        {
            // For example, index 3 gives "cbxSelect3", which is also the name part of that row's
            // ",cbxSelect3=key" selection entry.
            return "cbxSelect" + dataItemIndex;
        }

        /// <summary>单选按钮组名</summary>
        public string GetRadioButtonName()
        {
            // Built from UniqueID so that two grids on one page form separate radio groups.
            return this.UniqueID + "$rbSelect";
        }

        /// <summary>保存已选行的隐藏域客户端ID</summary>
        public string GetSelectedItemsFieldClientID()
        {
            return this.ClientID + "_SelectedItems";
        }

        private string SelectedItemsFieldName
        {
            get { return this.UniqueID + "$SelectedItems"; }
        }

        /// <summary>已选行 (",checkboxID=key" 项), as posted back</summary>
        public string GetSelectItems()
        {
            // Returns empty on a first request or when the control has no page; the value comes
            // from the posted form only.
            if (this.Page == null || !this.Page.IsPostBack) return string.Empty;
            return this.Page.Request.Form[SelectedItemsFieldName] ?? string.Empty;
        }

        /// <summary>已选行的键值</summary>
        public string[] GetSelectedValues()
        {
            List<string> values = new List<string>();
            // For example, ",cbxSelect0=A01,cbxSelect2=B7" gives ["A01","B7"]. Entries with no '='
            // or nothing after it are dropped, and everything after the first '=' is kept, so
            // "x=a=b" gives "a=b".
            foreach (string item in GetSelectItems().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = item.IndexOf('=');
                if (i >= 0 && i < item.Length - 1)
                {
                    values.Add(item.Substring(i + 1));
                }
            }
            return values.ToArray();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (ShowCheckBox)
            {
                // The posted selection is HTML-attribute encoded so that quotes in keys stay
                // inside the value. With IsClearSelectedItems the field is written empty, so the
                // next post carries no earlier selection.
                writer.Write("<input type=\"hidden\" id=\"{0}\" name=\"{1}\" value=\"{2}\" />",
                    GetSelectedItemsFieldClientID(), SelectedItemsFieldName,
                    IsClearSelectedItems ? string.Empty : System.Web.HttpUtility.HtmlAttributeEncode(GetSelectItems()));
            }
            // Written only when PageNavigator has been used and reports rows; the markup comes
            // from its ToString.
            if (_pageNavigator != null && _pageNavigator.TotalRowCount > 0)
            {
                writer.Write(_pageNavigator.ToString());
            }
        }
    }
}
