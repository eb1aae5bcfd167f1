/*
 * Data-access helpers on the shared context. They expose kiosk, system-parameter and
 * protocol-transfer tables as queries, write an operation-log row for a device change, and read or
 * set a device's controller communication address. SetControllerCommunicateIP links the device's
 * detail row to a single master transfer row keyed "fix", whose address comes from app settings.
 * GetControllerCommunicateIP reads an address back through the master/detail join. Each write
 * method submits its own changes at once.
 */
using System;
using System.Linq;
using System.Configuration;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    public class HelperRepository : PELVOTO.DeviceDeploy.Services.RepositoryBase
    {
        public IQueryable<Park_Kiosk> GetKiosks()
        {
            return Context.Park_Kiosk;
        }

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
        /// The type value 1, 2 or 3 picks an operation label, and any other value gives an empty
        /// label. The type is also stored as LogID3.
        /// </summary>
        public void Log(PELVOTO.DeviceDeploy.Models.DeviceBase model,int type, short operID)
        {
            string method = "{0}{1}{2}";
            string operName = type == 1 ? "新增" : type == 2 ? "修改" : type==3? "删除": "";
            // The alias is preferred, and the name is used only when the alias is null or empty.
            string deviceName = string.IsNullOrEmpty(model.AliasName) ? model.Name : model.AliasName;
            string log = string.Format(method, operName, model.TypeName, deviceName);
            Sys_OperLog to = new Sys_OperLog()
            {
                OperID = operID,
                LogID3 = type,
                LogID2 = 13,
                LogID1 = "11010100",
                OperResult = 0,
                ErrorID = 0,
                Description = log,
                WorkStationNo = string.Empty,
                OperDateTime = DateTime.Now,
            };

            // The log row is inserted and committed immediately, independent of any other pending
            // work.
            Context.Sys_OperLog.InsertOnSubmit(to);
            Context.SubmitChanges();
        }

        public string GetControllerCommunicateIP(int deviceID)
        {
            // Each matching row is formatted as "COMIP:COMPort".
            var query = from m in Context.Pub_ProtocolTransfer
                        join d in Context.Pub_ProtocolTransferD on m.TransferNo equals d.TransferNo
                         where (d.DeviceID == deviceID)
                         select m.COMIP+":"+m.COMPort;

            // An address is returned only when exactly one detail row joins for the device. Zero
            // matches or several matches give an empty string.
            if (query != null && query.Count() == 1)
                return query.First();
            else
                return "";

        }

        public void SetControllerCommunicateIP(int deviceID)
        {

            string ip = ConfigurationManager.AppSettings["ServerIP"];

           string port = ConfigurationManager.AppSettings["ServerPort"];

            // The port falls back to 3500 when ServerPort is missing or does not parse as a short,
            // for example "70000".
            short s_port = 3500;
            if (!short.TryParse(port, out s_port))
                s_port = 3500;

           // Every device shares this one master row, identified by TransferNo "fix".
           Pub_ProtocolTransfer model= this.Context.Pub_ProtocolTransfer.FirstOrDefault(i=> i.TransferNo=="fix");


           if (model == null)
            {
                model = new Pub_ProtocolTransfer();
                model.COMIP = ip;
                model.COMPort = s_port;
                model.TransferNo = "fix";
                model.DeviceID = -1;
               
                Context.Pub_ProtocolTransfer.InsertOnSubmit(model);
            }
            else 
            {
                // The existing master row is modified only when its address differs from the
                // configured one.
                if (model.COMIP != ip || model.COMPort != s_port)
                {
                    model.TransferNo = "fix";
                    model.COMIP = ip;
                    model.COMPort =s_port;
                    model.DeviceID = -1;
                }
            }

            Pub_ProtocolTransferD modelD = null;


            modelD = Context.Pub_ProtocolTransferD.FirstOrDefault(i => (int)i.DeviceID == deviceID);

            // A device with no detail row gets a new one on port 1 under "fix".
            if (modelD == null)
            {
                modelD = new Pub_ProtocolTransferD();
                modelD.DeviceID =(short) deviceID;
                modelD.TransferNo = "fix";
                modelD.PortNo = 1;
                Context.Pub_ProtocolTransferD.InsertOnSubmit(modelD);
            }
            else
            {
                // A detail row under another transfer is moved to "fix" and its port is reset to
                // 1. One that is already on "fix" is left unchanged.
                if (modelD.TransferNo != "fix")
                {
                    modelD.TransferNo = "fix";
                    modelD.PortNo = 1;
                }
            }

            // One submit commits both the master change and the detail change.
            Context.SubmitChanges();


        }
    }
}
