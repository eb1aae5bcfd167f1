/*
 * Handler actions for managing self-service terminals: listing devices with a readable state,
 * reading and saving each workstation's settings, resetting them to defaults, and sending an
 * upgrade command over UDP. Settings live in Sys_InfoSet. Rows whose SysType is
 * SelfService_default hold the defaults, and rows whose SysType is SelfService_ followed by a
 * workstation number hold that workstation's overrides. Reading merges the two, saving upserts
 * overrides and resetting deletes them. Each action returns a JsonResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TordeNia.Web.Handlers;
using TordeNia.CardSystem.Role.WebUI;
using System.Collections;
using System.Data;

using TordeNia.CardSystem.Function;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.Common.Data;
using TordeNia.Web.Result;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Drawing.Imaging;
using Utils = TordeNia.CardSystem.Function.Utils;

namespace PELVOTO.WebUI.SelfService
{
    /// <summary>
    /// 自助工作机数据服务
    /// </summary>
    public class Service : DefaultHandler
    {
        /// <summary>
        /// 获取自助工作机
        /// </summary>
        /// <returns></returns>
        public ActionResult GetDevices()
        {
            string wsNo = Context.Request["wsNo"];
            // An empty or missing wsNo lists every device. Otherwise WorkStationNo is matched as a
            // substring, and single quotes are doubled before the value goes into the SQL text.
            string where = string.IsNullOrEmpty(wsNo) ? "" : string.Format(" where WorkStationNo like '%{0}%' ", wsNo.Replace("'","''"));

            // The SQL turns CurrentState codes 0 to 10 into Chinese text, and any other code gets
            // the unknown label. The left joins keep devices that have no matching site or
            // terminal, with those columns left null.
            string sql = string.Format(@"
SELECT sw.ATMID,sw.DeviceID,sw.IP,sw.VerNumber,sw.CurrentState,WorkStationNo,s.SiteName,s.Address,ter.TerminalNo
,(case sw.CurrentState 
              when 0 then '自助机软件未开启'
              when 1 then '正常运行'
				      when 2 then '纸币识别故障'
              when 3 then '纸币找零故障'
              when 4 then '硬币识别故障'
              when 5 then '硬币找零故障'
              when 6 then '钱币不足'
              when 7 then '打印机故障'
              when 8 then '进入维护状态'
              when 9 then '打印机缺纸'
              when 10 then '钱币已满'
				      else '未知' end) CurrentStateName
,sw.UpgradeTime
,sw.VerPrevious
from Park_SelfServiceWorkStation sw
LEFT JOIN [Pub_Site] s ON sw.SiteID = s.SiteID
LEFT JOIN PLS_Terminal ter ON sw.WorkStationNo = ter.FullName {0}",where);
            IEnumerable<Object> rows = Service.Query(sql);

            return new JsonResult()
            {
                Data = rows
            };
        }

        /// <summary>
        /// For every default row, SysType and ItemValue each come from the workstation's override
        /// with the same ItemName when one exists, and from the default otherwise. For example,
        /// given a default row X=5 and an override SelfService_07 X=8, data "07" returns SysType
        /// SelfService_07 with ItemValue 8.
        /// </summary>
        public ActionResult GetDeviceConfig()
        {
            // Without data, the result carries null rather than an error.
            if (Context.Request["data"] == null)
            {
                return new JsonResult()
                {
                    Data = null
                };
            }
            else
            {
                string data = Context.Request["data"];

                string sql = string.Format(@"
SELECT 
ISNULL((SELECT SysType FROM Sys_InfoSet WHERE SysType = 'SelfService_{0}' and ItemName = df.ItemName),df.SysType) AS SysType
,df.ItemName
,ISNULL((SELECT ItemValue FROM Sys_InfoSet WHERE SysType = 'SelfService_{0}' and ItemName = df.ItemName),df.ItemValue) AS ItemValue
,df.Comment 
FROM Sys_InfoSet df
WHERE SysType = 'SelfService_default' ", data.Replace("'","''"));
                // The rows come from the defaults, so overrides whose ItemName has no default row
                // are not returned.
                IEnumerable<Object> rows = Service.Query(sql);

                return new JsonResult()
                {
                    Data = rows
                };
            }
        }

        /// <summary>
        /// 恢复默认配置值
        /// </summary>
        /// <returns></returns>
        public ActionResult ResetToDefaultConfig()
        {
            if (Context.Request["data"] == null)
            {
                return new JsonResult()
                {
                    Data = new TordeNia.Common.KeyValue<bool, string>(false,"恢复默认配置值失败")
                };
            }
            else
            {
                string data = Context.Request["data"];

                // Once every override is removed, GetDeviceConfig falls back to the defaults for
                // this workstation. Success is reported even if no row was deleted.
                string sql = string.Format(@" delete from Sys_InfoSet WHERE SysType = 'SelfService_{0}' ", data.Replace("'", "''"));
                Service.Excute(sql);

                return new JsonResult()
                {
                    Data = new TordeNia.Common.KeyValue<bool, string>(true, "恢复默认配置值成功")
                };
            }
        }


        public ActionResult Save()
        {
            JsonResult result = new JsonResult()
            {
                Data = new TordeNia.Common.KeyValue<bool, string>(true, "保存成功")
            };
            try
            {
                string data = Context.Request["data"];
                string wsNo = Context.Request["wsNo"];

                ArrayList arrayData = (ArrayList)Utils.JSON.Decode(data);
                // Items are saved one at a time with no transaction, so a failure partway through
                // leaves the earlier items saved.
                foreach (Hashtable item in arrayData)
                {
                    // SysType is always set from wsNo, replacing whatever the client sent. A
                    // missing wsNo throws, and the catch reports the failure.
                    item["SysType"] = string.Format("SelfService_{0}", wsNo.Replace("'","''"));

                    StringBuilder strSql = new StringBuilder();
                    // The exists check picks update or insert for each item, so saving the same
                    // ItemName again changes its value instead of adding a second row.
                    strSql.Append(" if exists(select top 1 1 from Sys_InfoSet where SysType = @SysType and ItemName = @ItemName) ");
                    strSql.Append(" update Sys_InfoSet set ItemValue =@ItemValue where SysType = @SysType and ItemName = @ItemName ");
                    strSql.Append(" else ");
                    strSql.Append(" insert into Sys_InfoSet(SysType,ItemName,ItemValue,Comment) ");
                    strSql.Append(" values(@SysType,@ItemName,@ItemValue,@Comment) ");
                    SqlParameter[] parameters = {
							new SqlParameter("@SysType", SqlDbType.VarChar,20){Value = item["SysType"]},
					        new SqlParameter("@ItemName",SqlDbType.VarChar,100){Value = item["ItemName"]},
                            new SqlParameter("@ItemValue",SqlDbType.VarChar,100){Value = item["ItemValue"]},
                            new SqlParameter("@Comment", SqlDbType.NVarChar,100){Value = item["Comment"]}
					};
                    DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                result = new JsonResult()
                {
                    Data = new TordeNia.Common.KeyValue<bool, string>(true, "保存失败." + ex.Message)
                };
            }

            return result;
        }

        /// <summary>
        /// 升级通知
        /// </summary>
        /// <returns></returns>
        public ActionResult NotifyToUpgrade()
        {
            JsonResult result = new JsonResult()
            {
                Data = new TordeNia.Common.KeyValue<bool, string>(true, "升级通知下发成功")
            };
            try
            {
                string data = Context.Request["data"];

                // An IP that cannot be parsed throws and ends the loop, so devices after it in the
                // array are not notified.
                ArrayList arrayData = (ArrayList)Utils.JSON.Decode(data);
                foreach (Hashtable item in arrayData)
                {
                    // Each device gets the same fixed command as one UDP datagram to port 18800.
                    // UDP gives no delivery acknowledgement, so success here only means that
                    // sending did not throw.
                    IPAddress ip = IPAddress.Parse(item["IP"].ToString());
                    IPEndPoint endpoint = new IPEndPoint(ip,18800);
                    UdpClient client = new UdpClient();
                    byte[] cmd = GetUpgradeCommand();
                    client.Send(cmd, cmd.Length, endpoint);
                }
            }
            catch (Exception ex)
            {
                result = new JsonResult()
                {
                    Data = new TordeNia.Common.KeyValue<bool, string>(true, "升级通知下发失败." + ex.Message)
                };
            }

            return result;
        }

        /// <summary>
        /// Returns a new array built from a fixed byte sequence on each call.
        /// </summary>
        private byte[] GetUpgradeCommand()
        {
            return new byte[]{
0xF5,0x92,0x1E,0x00,0x0E,0x00,0x00,0x00,0x00,0x00,0x00,0x90,0x11,0x00,0x00
};
        }
    }
}
