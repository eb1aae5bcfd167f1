/*
 * Adds a row-selection checkbox to each data cell of a TordeniaGridView column. Its click runs a
 * client script that records the choice in the grid's selected-items field, and its checked state
 * is restored from that field.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Controls
{
    internal sealed class InputCheckBoxField : CheckBoxField
    {
        public InputCheckBoxField()
        {

        }
        protected override void InitializeDataCell(DataControlFieldCell cell, DataControlRowState rowState)
        {
            base.InitializeDataCell(cell, rowState);
            // The checkbox is built only when the base call left the cell empty.
            if (cell.Controls.Count <= 0)
            {
                TordeniaCheckBox cbox = new TordeniaCheckBox();
                cbox.InputAttributes.Add("class", "ca-gridview-checkbox");

                TordeniaGridView gv = (TordeniaGridView)this.Control;
                cbox.ID = gv.GetCheckBoxID();

                cbox.Attributes.Add("onclick", "cs.gridview.check(this,'" + gv.GetSelectedItemsFieldClientID() + "');" + gv.OnClientSelectedSingle);
                cbox.InputAttributes.Add("title", "选择一行");

                var item_value = gv.GetSelectItems();
                if (!string.IsNullOrEmpty(item_value))
                {
                    if (!gv.IsClearSelectedItems)
                    {
                        // Entries are matched as ",ID=", so a value of ",r2=a,r5=b" checks the box
                        // whose ID is r5; an empty value leaves it unchecked.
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
