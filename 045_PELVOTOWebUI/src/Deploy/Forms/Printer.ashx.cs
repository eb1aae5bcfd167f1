/*
 * Exposes printer device operations as handler actions that return JSON. Save binds the posted
 * JSON to a PrinterDevice. It then copies selected fields onto the stored record, or uses the
 * bound model as a new record, sets its parent node and persists it. The test-print actions build
 * a Printer from the stored device and give it a field map from CreateMap that supplies fixed
 * sample values. They feed it rows queried for the device's BillID. One returns the rendered text,
 * the other the raw bytes as hex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using PELVOTO.DeviceDeploy.Models;
using TordeNia.Web.Providers;
using TordeNia.Common.Ajax;
using PELVOTO.Common;
using PELVOTO.Business;
using PELVOTO.DeviceDeploy.Repositories;
using TordeNia.CardSystem.Server.Packages;


namespace PELVOTO.WebUI.Deploy.Forms
{
    public class PrinterService : DefaultHandler
    {
        /// <summary>
        /// 取得某个打印机
        /// </summary>
        public virtual ActionResult Get(int id)
        {
            PrinterDevice model = null;
            // An id of zero or less yields a freshly constructed PrinterDevice, giving the client
            // default values for a new printer.
            if (id>0)
            {
                model = DeviceBase.Get<PrinterDevice>(id);
            }
            else
            {
                model = new PrinterDevice();
            }
            return new JsonResult() { Data = model };
        }

        public ActionResult Delete(int id)
        {
            var device = DeviceBase.Get<ControllerDevice>(id);
            return new JsonResult() { Data = true };
        }

        /// <summary>
        /// 保存设备
        /// </summary>
        public ActionResult Save(int id, int pid, int typeid, [Bind(Format = Format.Json)]dynamic json)
        {
            ModelBinder modelBinder = new ModelBinder();
            PrinterDevice model = modelBinder.BindModel<PrinterDevice>(json);
            PrinterDevice device = DeviceBase.Get<PrinterDevice>(id);
            // When no printer is found for the id, the bound model itself becomes the record to
            // save, with creator and last modifier both set to the current operator.
            if (device!=null)
            {
                // Only the fields copied in Assign come from the posted data; every other stored
                // field on the existing device keeps its value.
                this.Assign(model, device);
                device.LMOperID = OperID;    //记录最后修改人ID
            }
            else
            {
                model.COperID = OperID;
                model.LMOperID = OperID;
                device = model;
            }
            // The parent node id is set in both branches, so the saved node always follows the pid
            // argument.
            device.RealNode.PID = pid;
            device.Save();
            // The client receives BillID, which the test-print actions later use to load sample
            // rows.
            return new JsonResult() { Data = device.BillID };
        }

        private void Assign(PrinterDevice from, PrinterDevice to)
        {
            to.Address = from.Address;
            to.PrinterType = from.PrinterType;
            to.FrontBlank = from.FrontBlank;
            to.BackBlank = from.BackBlank;
            to.TotalRows = from.TotalRows;
            to.PrinterTypeName = from.PrinterTypeName;
        }

        /// <summary>
        /// 获取打印机类型
        /// </summary>
        public ActionResult GetPrinterTypes()
        {
            var provider = new SysTypeProvider();
            var rows = provider.GetSysTypes("PrinterType");
            return new JsonResult() { Data = rows };
        }

        /// <summary>
        /// 测试打印
        /// </summary>
        public ActionResult TestPrint(int id)
        {
            PrinterDevice device = DeviceBase.Get<PrinterDevice>(id);
            string result = string.Empty;
            // A device that cannot be found yields an empty string rather than an error.
            if (device!=null)
            {
                Printer printer = new Printer(device);
                printer.SetMap(CreateMap());
                IEnumerable<dynamic> rows = this.GetRows(device.BillID);
                result = printer.Render(rows);
            }
            return new JsonResult() { Data = result };
        }

        /// <summary>
        /// 测试打印
        /// </summary>
        public ActionResult TestPrintHex(int id)
        {
            PrinterDevice device = DeviceBase.Get<PrinterDevice>(id);
            string result = string.Empty;
            if (device != null)
            {
                Printer printer = new Printer(device);
                printer.SetMap(CreateMap());
                IEnumerable<dynamic> rows = this.GetRows(device.BillID);
                // Same flow as TestPrint, but PrintTest produces bytes, which are turned into a
                // hex string so they can travel in the JSON response.
                var data = printer.PrintTest(rows);
                result = ByteHelper.BytesToHexString(data);
            }
            return new JsonResult() { Data = result };
        }

        public Func<int, string> CreateMap()
        {
            // The map turns a field number into sample text. Numbers 2, 4 and 6 all give the same
            // timestamp string, and 7 gives "88.8". Any other number falls back to "AAAA", so 5
            // yields "AAAA".
            Func<int, string> func = delegate(int i)
            {
                string value = "AAAA";
                switch (i)
                {
                    case 2: //车牌号
                    case 4: //入口时间
                    case 6: //出口时间
                        value = "2000-01-01 16:50:33";
                        break;
                    case 7: //收费金额
                        value = "88.8";
                        break;

                }
                return value;
            };
            return func;
        }

        private IEnumerable<dynamic> GetRows(int billID)
        {
            // For BillID 12 the query text becomes "select * from Park_PrintBillD where
            // BillID=12", returning all matching rows.
            var sql = "select * from Park_PrintBillD where BillID={0}";
            var rows = this.Service.Query(string.Format(sql, billID));
            return rows;
        }
    }
}
