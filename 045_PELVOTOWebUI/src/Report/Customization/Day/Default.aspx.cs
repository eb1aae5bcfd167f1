/*
 * Daily report page whose markup reads public members. On a non-postback load it sets the query
 * range to the whole current day and loads the currency unit shown in the header.
 */
using System;
using System.Web.UI;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.Parameters;
using PELVOTO.BLL;
using PELVOTO.Recharge;
using PELVOTO.Entity;
using PELVOTO.Business;
using PELVOTO.Business.Services;
using System.Data;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace PELVOTO.WebUI.Report.Customization.Day
{
    public class Default : BasePage
    {
        public string beginTime;
        public string endTime;

        private string _CurrentUnit;
        public string CurrentUnit
        {
            get { return _CurrentUnit; }
            set { _CurrentUnit = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                beginTime = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                endTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                CurrencyUnit();
            }
       }

        /// <summary>
        /// 获取系统中税控货币的单位用于报表头部币种显示
        /// </summary>
        private void CurrencyUnit()
        {
            DataSet ds = PELVOTO.BLL.Sys_InfoSet.Instance().GetCurrencyUnit();
            // Uses ItemValue from the first row of the first table, which must exist, wrapped in
            // parentheses: unit "USD" shows as "(USD)".
            string unit = ds.Tables[0].Rows[0]["ItemValue"].ToString();

            CurrentUnit = string.Format("({0})", unit);
        }
    }
}
