/*
 * Serves the LED device form in the deploy UI: one action loads or starts a device record, one
 * saves the posted form, and the rest return option lists that fill the form's drop-downs. Every
 * action returns a JsonResult. Every option list uses the same ID/Name shape, whether it is built
 * in code or read by SQL. Save relies on the client posting the full field set, because on update
 * each copied field is overwritten with whatever the JSON carries.
 */
using PELVOTO.DeviceDeploy.Models;
using TordeNia.Common.Ajax;
using TordeNia.Web.Handlers;
using TordeNia.Web.Providers;
using TordeNia.Web.Result;
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.WebUI.Deploy.Forms
{
    public class LEDService : DefaultHandler
    {


        /// <summary>
        /// A positive id loads the stored device. Any other id yields a fresh, unsaved LEDDevice
        /// whose LEDNo comes from GetDefaultNo, so a new form opens with a number already filled
        /// in.
        /// </summary>
        public virtual ActionResult Get(int id)
        {
            LEDDevice device = null;
            if (id > 0)
            {
                device = DeviceBase.Get<LEDDevice>(id);
            }
            else
            {
                device = new LEDDevice();
                device.LEDNo = device.GetDefaultNo();
            }

            return new JsonResult()
            {
                Data = device
            };
        }

        public ActionResult Delete(int id)
        {
            ControllerDevice controller = DeviceBase.Get<ControllerDevice>(id);
            return new JsonResult()
            {
                Data = true
            };
        }

        /// <summary>
        /// Binds the posted JSON to an LEDDevice. If a device exists under id, only the fields
        /// listed in Assign are copied onto it, and the edit stamp LMOperID is set. Otherwise the
        /// bound object itself is saved as new, with both COperID and LMOperID set to the current
        /// operator. In both branches the parent id pid is written to RealNode before Save.
        /// </summary>
        public ActionResult Save(int id,int pid
            , int typeid
            , [Bind(Format = Format.Json)] dynamic json)
        {
            ModelBinder binder = new ModelBinder();
            LEDDevice from = binder.BindModel<LEDDevice>(json);
            LEDDevice device = DeviceBase.Get<LEDDevice>(id);
            if (device != null)
            {
                // Copying onto the loaded instance keeps the stored LEDNo and any other field
                // Assign leaves out, instead of replacing them with values bound from JSON.
                this.Assign(from, device);
                device.LMOperID = OperID;
            }
            else
            {
                from.COperID = OperID;
                from.LMOperID = OperID;
                device = from;
            }
            device.RealNode.PID = pid;

            device.Save();

            return new JsonResult()
            {
                Data = true
            };
        }

        /// <summary>
        /// Field-by-field copy used only on update. A property added to LEDDevice stays unchanged
        /// on edit until it is added here.
        /// </summary>
        private void Assign(LEDDevice from, LEDDevice to)
        {
            to.LEDName = from.LEDName;
            to.LEDMode = from.LEDMode;
            to.LEDType = from.LEDType;
            to.CommType = from.CommType;
            to.Channel = from.Channel;
            to.Address = from.Address;
            to.LEDUsage = from.LEDUsage;
            to.Baudrate = from.Baudrate;
            to.FixedInfo = from.FixedInfo;
            to.LEDLen = from.LEDLen;
            to.FstFrontStatic = from.FstFrontStatic;
            to.FstFrontDynamic = from.FstFrontDynamic;
            to.FstBackStatic = from.FstBackStatic;
            to.FstBackDynamic = from.FstBackDynamic;
            to.LstFrontStatic = from.LstFrontStatic;
            to.LstFrontDynamic = from.LstFrontDynamic;
            to.LstBackStatic = from.LstBackStatic;
            to.LstBackDynamic = from.LstBackDynamic;
            to.DisplayType = from.DisplayType;
            to.DelaySecond = from.DelaySecond;
            to.ShiftRate = from.ShiftRate;
            to.Remark = from.Remark;
            to.AreaNoList = from.AreaNoList;
            to.Address2 = from.Address2;
            to.FstFrontAreaNo = from.FstFrontAreaNo;
            to.FstFrontContent = from.FstFrontContent;
            to.FstBackAreaNo = from.FstBackAreaNo;
            to.FstBackContent = from.FstBackContent;
            to.LstFrontAreaNo = from.LstFrontAreaNo;
            to.LstFrontContent = from.LstFrontContent;
            to.LstBackAreaNo = from.LstBackAreaNo;
            to.LstBackContent = from.LstBackContent;
            to.Address22 = from.Address22;
            to.FixedInfo2 = from.FixedInfo2;
            to.ShowTime = from.ShowTime;
            to.ArrowPos = from.ArrowPos;
            to.ArrowOrient = from.ArrowOrient;
            to.NumColor = from.NumColor;
            to.ControllerNo = from.ControllerNo; 
        }

        /// <summary>
        /// Returns four fixed entries with IDs 1 to 4. Each label goes through T.T before it is
        /// sent.
        /// </summary>
        public ActionResult GetSuffixes()
        {
            List<object> suffixes = new List<object>();
            suffixes.Add(new { ID = 1, Name = T.T("总位") });
            suffixes.Add(new { ID = 2, Name = T.T("空位") });
            suffixes.Add(new { ID = 3, Name = T.T("车牌号") });
            suffixes.Add(new { ID = 4, Name = T.T("月卡有效期") });

            return new JsonResult()
            {
                Data = suffixes
            }; 
        }

        /// <summary>
        /// The list is built in the order shown, so ID 1 comes first and ID 0 second. A client that
        /// shows entries in list order will show them that way. The IDs are the DisplayType values
        /// the form stores.
        /// </summary>
        public ActionResult GetDisplayType()
        {
            List<object> suffixes = new List<object>();
            suffixes.Add(new { ID = 1, Name = T.T("从右向左移动") });
            suffixes.Add(new { ID = 0, Name = T.T("立即显示") });
            suffixes.Add(new { ID = 2, Name = T.T("从左向右移动") });
            suffixes.Add(new { ID = 3, Name = T.T("从下向上移动") });
            suffixes.Add(new { ID = 4, Name = T.T("从上向下移动") });
            suffixes.Add(new { ID = 5, Name = T.T("向下拉窗") });
            suffixes.Add(new { ID = 6, Name = T.T("向上拉窗") });
            suffixes.Add(new { ID = 7, Name = T.T("向左拉窗") });
            suffixes.Add(new { ID = 8, Name = T.T("向右拉窗") });
            suffixes.Add(new { ID = 9, Name = T.T("逐字显示") });
            suffixes.Add(new { ID = 10, Name = T.T("连续左移") });

            return new JsonResult()
            {
                Data = suffixes
            }; 
        }

        /// <summary>
        /// Offers IDs 0 to 7. Each label is the same digit as its ID.
        /// </summary>
        public ActionResult GetAllInOneFontSize()
        {
            List<object> suffixes = new List<object>();
            suffixes.Add(new { ID = 0, Name = T.T("0")});
            suffixes.Add(new { ID = 1, Name = T.T("1") });
            suffixes.Add(new { ID = 2, Name = T.T("2") });
            suffixes.Add(new { ID = 3, Name = T.T("3") });
            suffixes.Add(new { ID = 4, Name = T.T("4") });
            suffixes.Add(new { ID = 5, Name = T.T("5") });
            suffixes.Add(new { ID = 6, Name = T.T("6") });
            suffixes.Add(new { ID = 7, Name = T.T("7") });
            return new JsonResult()
            {
                Data = suffixes
            }; 
       
        }

        /// <summary>
        /// Offers three entries. ID 0 is the first choice in the list.
        /// </summary>
        public ActionResult GetAllInOneTypeB()
        {
            List<object> suffixes = new List<object>();
            suffixes.Add(new { ID = 0, Name = T.T("不是B型屏") });
            suffixes.Add(new { ID = 1, Name = T.T("LED屏") });
            suffixes.Add(new { ID = 2, Name = T.T("LCD屏") });
            return new JsonResult()
            {
                Data = suffixes
            }; 
       
        }

        public ActionResult GetControllers()
        {
            // Column aliases turn ControllerNo and FullName into the ID/Name shape used by the
            // built-in lists. The query has no filter, so every Park_Controller row is returned.
            string sql = "Select ControllerNo ID,FullName Name from Park_Controller";
            var controllers=this.Service.Query( sql);
            return new JsonResult()
            {
                Data = controllers
            };
        }

        public ActionResult GetAreas()
        {
            // AreaNo fills both ID and Name, so each area is shown by its own number.
            string sql = "Select AreaNo ID,AreaNo Name from Park_AreaParams";
            var controllers = this.Service.Query(sql);
            return new JsonResult()
            {
                Data = controllers
            };
        }

        /// <summary>
        /// Passes the type category from the request to SysTypeProvider and returns whatever it
        /// yields.
        /// </summary>
        public ActionResult GetTypes(string type)
        {
            SysTypeProvider provider = new SysTypeProvider();
            var data = provider.GetSysTypes(type);
            return new JsonResult()
            {
                Data = data
            };
        }

        /// <summary>
        /// Each ID is the baud rate itself, and its Name is the same number as text. These labels,
        /// unlike the other lists, are not passed through T.T.
        /// </summary>
        public ActionResult GetBaudRates()
        {
            List<object> suffixes = new List<object>();
            suffixes.Add(new { ID = 2400, Name = "2400" });
            suffixes.Add(new { ID = 9600, Name = "9600" });
            suffixes.Add(new { ID = 19200, Name = "19200" });
            suffixes.Add(new { ID = 115200, Name = "115200" });

            return new JsonResult()
            {
                Data = suffixes
            }; 
        }
    }
}
