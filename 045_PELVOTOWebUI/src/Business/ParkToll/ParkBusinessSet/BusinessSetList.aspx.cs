/*
 * On every load, CurrencyUnit fills the public CurrencyUnitType property from the currency-unit
 * data returned by Sys_InfoSet.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.Entity;
using System.Data.SqlClient;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Business.ParkToll.ParkBusinessSet
{
    public class BusinessSetList : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        private string _CurrencyUnitType;

        public string CurrencyUnitType
        {
            get { return _CurrencyUnitType; }
            set { _CurrencyUnitType = value; }
        }
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
          
            CurrencyUnit();
        }

        /// <summary>
        /// 货币单位
        /// </summary>
        private void CurrencyUnit()
        {
            // 元 is assigned first, but it is replaced by the ItemValue of the first row of the
            // first returned table whenever that lookup succeeds.
            CurrencyUnitType = "元";
            DataSet da = PELVOTO.BLL.Sys_InfoSet.Instance().GetCurrencyUnit();
            string tempstr = da.Tables[0].Rows[0]["ItemValue"].ToString();
            CurrencyUnitType = tempstr;
        }


    }
}
