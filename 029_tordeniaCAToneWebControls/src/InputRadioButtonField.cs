/*
 * Works like the checkbox field but puts a radio button in each data cell. It takes its group name
 * from the grid and passes an extra true argument to the same client script.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Controls
{
    internal sealed class InputRadioButtonField : CheckBoxField
    {
        public InputRadioButtonField()
        {

        }
        protected override void InitializeDataCell(DataControlFieldCell cell, DataControlRowState rowState)
        {
            base.InitializeDataCell(cell, rowState);
            // Skipped when the base call already put controls in the cell.
            if (cell.Controls.Count <= 0)
            {
                TordeniaRadioButton cbox = new TordeniaRadioButton();
                cbox.InputAttributes.Add("class", "ca-gridview-checkbox");

                TordeniaGridView gv = (TordeniaGridView)this.Control;
                cbox.ID = gv.GetCheckBoxID();
                // The group name comes from the grid, so each row's button is given the same name.
                cbox.GroupName = gv.GetRadioButtonName();

                cbox.Attributes.Add("onclick", "cs.gridview.check(this,'" + gv.GetSelectedItemsFieldClientID() + "', true);" + gv.OnClientSelectedSingle);
                cbox.InputAttributes.Add("title", "选择一行");

                var item_value = gv.GetSelectItems();
                if (!string.IsNullOrEmpty(item_value))
                {
                    if (!gv.IsClearSelectedItems)
                    {
                        // Matching uses the ",ID=" pattern; an empty selected-items value leaves
                        // the button unchecked, and IsClearSelectedItems forces it off.
                        cbox.Checked = item_value.IndexOf("," + cbox.ID + "=") > -1;
                    }
                    else
                    {
                        cbox.Checked = false;
                    }
                }

                cell.Controls.Add(cbox);
            }
        }
    }
}
