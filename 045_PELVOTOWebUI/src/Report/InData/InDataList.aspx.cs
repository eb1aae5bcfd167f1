/*
 * Gives a report page three flags. NotAllowViewVip is copied from pageMember when one exists. The
 * other two booleans are read from appSettings on every access. RelateManualOpenRecordOnDelInData
 * defaults to false and RemarkOnDelInData defaults to true; a missing, empty or unparsable setting
 * keeps the default.
 */
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.BLL;
using PELVOTO.Custom;
using PELVOTO.Entity;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using System;
using System.Configuration;

namespace PELVOTO.WebUI.Report.InData
{
    public class InDataList : BasePage
    {

        protected bool NotAllowViewVip { get; set; }

        protected bool RelateManualOpenRecordOnDelInData
        {
            get
            {
                //人工开闸信息表的记录只有当此配置开启才进行跟删除记录关联,默认为关闭,为关闭时报表显示删除记录开闸方式仍然为非人工开闸

                var value = false;
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RelateManualOpenRecordOnDelInData"]))
                {
                    try
                    {
                        // bool.Parse accepts only true or false, ignoring case and surrounding
                        // whitespace; anything else throws, and the empty catch keeps false.
                        value = bool.Parse(ConfigurationManager.AppSettings["RelateManualOpenRecordOnDelInData"]);
                    }
                    catch { }
                }
                return value;
            }
        }

        protected bool RemarkOnDelInData
        {
            get {
               
                var value = true;
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RemarkOnDelInData"]))
                {
                    try
                    {
                        // Parsed the same way as above, but a failed parse keeps true.
                        value = bool.Parse(ConfigurationManager.AppSettings["RemarkOnDelInData"]);
                    }
                    catch { }
                }
                return value;
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (pageMember != null)
            {
                // Stays false when pageMember is null.
                NotAllowViewVip = pageMember.NotAllowViewVip;
            }
        }
    }
}
