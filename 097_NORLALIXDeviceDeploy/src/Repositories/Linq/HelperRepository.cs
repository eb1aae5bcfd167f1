/*
 * Serves raw queries over system parameters and protocol transfer tables, writes operation log
 * rows, and reads or sets a device's communication route. GetControllerCommunicateIP reads the
 * master/detail pair that SetControllerCommunicateIP writes. The detail row ties a device to a
 * TransferNo, and the master row with that TransferNo holds the IP and port. Each write method
 * submits its own changes on the shared Context.
 */
using System;
using System.Configuration;
using System.Linq;
using NORLALIX.DeviceDeploy.Models;
using NORLALIX.DeviceDeploy.Services;
using System.Data.Linq;

namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
    /// <summary>
    /// 帮助仓库
    /// </summary>
    public class HelperRepository : RepositoryBase
    {
        /// <summary>
        /// The returned queries are deferred and run against Context only when they are enumerated.
        /// </summary>
        public IQueryable<Sys_InfoSet> GetSysParams()
        {
            return Context.Sys_InfoSet;
        }

        public IQueryable<Pub_ProtocolTransfer> GetProtocolTransfer()
        {
            return Context.Pub_ProtocolTransfer;
        }

        public IQueryable<Pub_ProtocolTransferD> GetProtocalTransferD()
        {
            return Context.Pub_ProtocolTransferD;
        }

        /// <summary>
        /// 记录操作日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="type"></param>
        public void Log(DeviceBase model, int type, short operID)
        {
            // Type codes 1, 2 and 3 pick the add, modify and delete labels, and any other code
            // gives an empty label. The description joins label, TypeName and display name with no
            // separators, and AliasName wins over Name when it is not empty.
            string format = "{0}{1}{2}";
            string Type = type == 1 ? "新增" : type == 2 ? "修改" : type == 3 ? "删除" : "";
            string Name = string.IsNullOrEmpty(model.AliasName) ? model.Name : model.AliasName;
            string Content = string.Format(format, Type, model.TypeName, Name);
            Sys_OperLog entity = new Sys_OperLog()
            {
                OperID = operID,   // 操作者编号
                LogID3 = type,
                LogID2 = (int)ClientType.资源数据管理,
                LogID1 = "17010200",
                OperResult = (byte)TransResult.S_OK,
                ErrorID = 0,
                Description = Content,
                WorkStationNo = string.Empty,
                OperDateTime = DateTime.Now
            };

            // Submits at once, so any other changes pending on the shared Context are committed
            // together with the log row.
            Context.Sys_OperLog.InsertOnSubmit(entity);
            Context.SubmitChanges();
        }


        public  string GetControllerCommunicateIP(int deviceID)
        {
            // Joins master and detail rows on TransferNo, filtered to the device, and yields
            // "IP:port" strings.
            var query = (from m in Context.Pub_ProtocolTransfer
                         join d in Context.Pub_ProtocolTransferD on m.TransferNo equals d.TransferNo
                         where d.DeviceID == deviceID
                         select m.COMIP + ":" + m.COMPort);

            // Only a single match counts: with no route or with several routes the empty string is
            // returned. Count() and First() each run the query separately.
            if (query != null)
                if (query.Count() == 1)
                    return query.First();

            return "";
        }

        public void SetControllerCommunicateIP(int deviceID)
        {
            string ip = ConfigurationManager.AppSettings["ServerIP"];
            string strPort = ConfigurationManager.AppSettings["ServerPort"];
            // The port falls back to 3500 when ServerPort is missing, not numeric, or outside the
            // short range, as with "70000".
            short port = 3500;
            if (!short.TryParse(strPort, out port))
                port = 3500;

            // Every device routed through this method shares one master row keyed "fix". It is
            // created on first use and is otherwise rewritten only when its IP or port differs
            // from the settings.
            Pub_ProtocolTransfer pPT = Context.Pub_ProtocolTransfer.
                                    FirstOrDefault(i => i.TransferNo == "fix");

            if (pPT == null)
            {
                pPT = new Pub_ProtocolTransfer();
                pPT.COMIP = ConfigurationManager.AppSettings["ServerIP"];
                pPT.COMPort = port;
                pPT.TransferNo = "fix";
                pPT.DeviceID = -1;

                Context.Pub_ProtocolTransfer.InsertOnSubmit(pPT);
            }
            else
            {
                if ((pPT.COMIP != ip) || (pPT.COMPort != port))
                {
                    pPT.TransferNo = "fix";
                    pPT.COMIP = ip;
                    pPT.COMPort = port;
                    pPT.DeviceID = -1;
                }
            }

            // The device's detail row is created or repointed to "fix" with port number 1, while a
            // row already on "fix" keeps its PortNo. Both rows are saved by the one SubmitChanges
            // at the end.
            Pub_ProtocolTransferD pPTD = Context.Pub_ProtocolTransferD.
                                    FirstOrDefault(i => (int)i.DeviceID == deviceID);

            if (pPTD == null)
            {
                pPTD = new Pub_ProtocolTransferD();
                pPTD.DeviceID = (short)deviceID;
                pPTD.TransferNo = "fix";
                pPTD.PortNo = 1;

                Context.Pub_ProtocolTransferD.InsertOnSubmit(pPTD);
            }
            else
            {
                if (pPTD.TransferNo != "fix")
                {
                    pPTD.TransferNo = "fix";
                    pPTD.PortNo = 1;
                }
            }

            // 保存更改
            Context.SubmitChanges();
        }

       
    }
}
