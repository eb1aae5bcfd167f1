/*
 * Page code-behind whose Page_Load does nothing; its only server-side work is exposing today's
 * date as a public string.
 */
using System;





using TordeNia.CardSystem.Role.WebUI;

using TordeNia.CardSystem.Function;
 

using MELTERIA.BLL;
using MELTERIA.Entity;

using TordeNia.CardSystem.Function.Utils;
using MELTERIA.Unity;

namespace MELTERIA.WebUI.CardCommonManage
{
    public partial class CommonSearch : BasePage
    {
        /// <summary>
        /// For four-digit years the "yyy" specifier prints the whole year.
        /// </summary>
        public string curDate = DateTime.Now.ToString("yyy-MM-dd");
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
