/*
 * Business logic for devices identified by controller number, serial number, IP address and module
 * type, stored through an IPub_TemperatureCtrl data-access object. Save is the checking entry
 * point: it verifies serial-number and address uniqueness before adding or updating, and it
 * reports a rejection through its ref error string. Other methods guard required arguments, build
 * filter and order clauses for the paged list, and derive the next controller number from the
 * current maximum.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Interface;

namespace MELTERIA.BLL
{
    /// <summary>
    /// Pub_TemperatureCtrl
    /// </summary>
    public class Pub_TemperatureCtrl
    {
        private readonly IPub_TemperatureCtrl dal = DataAccess.CreatePub_TemperatureCtrl();

        /// <summary>
        ///     最低温度
        /// </summary>
        public static float MinTemperature { get; set; }

        /// <summary>
        ///     最高温度
        /// </summary>
        public static float MaxTemperature { get; set; }

        /// <summary>
        ///  截图地址
        /// </summary>
        public static string TemperaturePhotoPath { get; set; }

        public bool Save(Entity.Pub_TemperatureCtrl model, bool isNew, ref string error)
        {
            // Holds any existing record with the same serial number and module type; it stays null
            // when SerialNo is empty, so a device without a serial number skips the duplicate
            // check.
            Entity.Pub_TemperatureCtrl entity = null; //序列号重复
            // 序列号不为空,验证序列号是否存在。
            if (!string.IsNullOrEmpty(model.SerialNo))
            {
                entity = dal.GetModelBySerialNo(model.SerialNo, model.ModuleType);
            }
            // A new device is rejected if its serial number or its address is already in use;
            // error is left untouched when saving succeeds.
            if (isNew)
            {
                if (entity != null)
                {
                    error = string.Format("序列号[{0}]已经存在", model.SerialNo);
                    return false;
                }
                // On the add path the address check passes null as its last argument, where the
                // update path passes the device's own ControllerNo.
                if (dal.IsExistsIP(model.Address, model.ModuleType, null))
                {
                    error = string.Format("IP地址[{0}]已经存在", model.Address);
                    return false;
                }
                //保存
                var bl = dal.Add(model);
                return bl;
            }
            // When updating, a serial-number match is accepted only if it belongs to the same
            // controller, so a device can be saved again with its own unchanged serial number.
            if (entity != null && entity.ControllerNo != model.ControllerNo)
            {
                error = string.Format("序列号[{0}]已经存在", model.SerialNo);
                return false;
            }
            if (dal.IsExistsIP(model.Address, model.ModuleType, model.ControllerNo))
            {
                error = string.Format("Ip地址[{0}]已经存在", model.Address);
                return false;
            }
            //保存
            var b = dal.Update(model);
            return b;
        }

        #region 默认添加修改删除

        public bool Add(Entity.Pub_TemperatureCtrl model)
        {
            return dal.Add(model);
        }

        public bool Update(Entity.Pub_TemperatureCtrl model)
        {
            return dal.Update(model);
        }

        public bool Delete(string controllerNo)
        {
            return dal.Delete(controllerNo);
        }

        public Entity.Pub_TemperatureCtrl GetModel(string controllerNo)
        {
            // A null or empty controller number throws ArgumentNullException before the data layer
            // is reached.
            if (string.IsNullOrEmpty(controllerNo))
            {
                throw new System.ArgumentNullException("controllerNo");
            }
            return dal.GetModel(controllerNo);
        }

        /// <summary>
        /// 根据上级控制器id和设备类型获设备信息
        /// </summary>
        /// <param name="pControllerNo"></param>
        /// <param name="ioFlag"></param>
        /// <returns></returns>
        public Entity.Pub_TemperatureCtrl GetModelByPControllerNo(string pControllerNo, int ioFlag)
        {
            if (string.IsNullOrEmpty(pControllerNo))
            {
                throw new System.ArgumentNullException("pControllerNo");
            }
            return dal.GetModelByPControllerNo(pControllerNo, ioFlag);
        }

        /// <summary>
        ///     根据序列号查询
        /// </summary>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        public Entity.Pub_TemperatureCtrl GetModelBySerialNo(string serialNo)
        {
            // An empty serial number throws a plain Exception, and unlike the check inside Save
            // this lookup passes no module type.
            if (string.IsNullOrEmpty(serialNo))
            {
                throw new System.Exception("设备序列号为空");
            }
            return dal.GetModelBySerialNo(serialNo);
        }
        #endregion

        /// <summary>
        ///     获取服务器控制列表的数据
        /// </summary>
        /// <param name="pageVM"></param>
        /// <returns></returns>
        public Hashtable GetListByPage(Pub_PageVM pageVM)
        {
            var n = 0;
            var list = new Hashtable();
            pageVM.OrderByString = BuildOrderBy(pageVM.SortField, pageVM.SortOrder);
            // Starting from 1=1 lets each optional filter be appended with and, whether or not an
            // earlier one was added.
            var where = " 1=1 ";
            // The key, with single quotes removed, is matched as a substring of ControllerNo,
            // SerialNo, Address or FullName.
            if (!string.IsNullOrEmpty(pageVM.Key))
            {
                where += string.Format(" and (ControllerNo like '%{0}%' or SerialNo like '%{0}%' or Address like '%{0}%' or FullName like '%{0}%') ", pageVM.Key.Replace("'", ""));
            }
            if (!string.IsNullOrEmpty(pageVM.ModuleType))
            {
                where += string.Format(" and ModuleType='{0}' ", pageVM.ModuleType.Replace("'", ""));
            }
            // Both Where and OrderByString on the caller's pageVM are overwritten before it goes
            // to the data layer.
            pageVM.Where = where;
            var devList = dal.GetListByPage(pageVM, ref n);
            list.Add("data", devList);
            list.Add("total", n);
            return list;
        }

        /// <summary>
        /// 根据关键词查询设备
        /// </summary>
        /// <returns></returns>
        public List<Entity.Pub_TemperatureCtrl> Search(string keyWord ,int moduleType)
        {
            return dal.Search(keyWord, moduleType);
        }

        /// <summary>
        ///     获取最大的控制器编码
        /// </summary>
        /// <returns></returns>
        public string GetNewControllerNo(int moduleType)
        {
            var maxControllerNo = dal.GetMaxControllerNo(moduleType); //获取最大的控制器编号。
            var newNo = 0;
            string x = string.Empty;
            // The prefix depends on module type: TG or TM for the two DeviceType members checked
            // here, and empty for any other type, in which case the whole stored number is parsed.
            if (moduleType == (int)DeviceType.体温测量度设备)
            {
                x = "TG";
            }
            else if (moduleType == (int)DeviceType.口罩检测)
            {
                x = "TM";
            }
            if (string.IsNullOrEmpty(maxControllerNo))
            {
                newNo = 1;
            }
            else {

                // For example, the maximum TG0000041 loses its two-letter prefix, 0000041 parses
                // to 41, and the new number is 42; a remainder that is not numeric makes
                // Convert.ToInt32 throw.
                maxControllerNo = maxControllerNo.Substring(x.Length, maxControllerNo.Length - x.Length);
                newNo = System.Convert.ToInt32(maxControllerNo) + 1;
            }
            // PadLeft gives at least seven digits, so 42 becomes TG0000042 and the first TG number
            // is TG0000001; past 9999999 the number grows to eight digits.
            string temStr = string.Format("{0}{1}",x,newNo.ToString().PadLeft(7, '0'));
            return temStr;
        }

        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            // Sorting is limited to public instance properties of Entity.Pub_TemperatureCtrl,
            // matched without case; an unknown field yields an empty clause.
            var property = typeof(Entity.Pub_TemperatureCtrl).GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null)
            {
                return "";
            }
            var order = (sortOrder ?? "").Trim();
            if (string.Equals(order, "desc", System.StringComparison.OrdinalIgnoreCase))
            {
                order = "desc";
            }
            else if (string.Equals(order, "asc", System.StringComparison.OrdinalIgnoreCase))
            {
                order = "asc";
            }
            else
            {
                order = "";
            }
            return " order by " + property.Name + " " + order;
        }

    }
}
