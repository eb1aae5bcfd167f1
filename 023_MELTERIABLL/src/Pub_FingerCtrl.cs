/*
 * Validates and stores fingerprint controller devices and assembles the data that is later sent to
 * them. Save checks the machine number, IP address and, for first-generation devices, the serial
 * number against stored records, then calls Add or Update. Each of those attaches a door-setting
 * record to the model before handing it to the data layer. The list methods load controllers
 * through the data layer and then attach group time sections or fingerprint data in memory.
 * GetNewControllerNo derives the next controller number from the stored maximum and a module-type
 * prefix.
 */
using System;
using System.Collections.Generic;
using MELTERIA.Entity;
using MELTERIA.Interface;

namespace MELTERIA.BLL
{
    public class Pub_FingerCtrl
    {
        /// <summary>
        /// All three data-access objects come from the factory when the instance is created. Only
        /// the list methods that attach group time sections or fingerprint data use the second and
        /// third.
        /// </summary>
        private readonly IPub_FingerCtrl dal = Factory.DataAccess.CreatePub_FingerCtrl();
        private readonly IPub_FingerEnroll fingerEnrollDal = Factory.DataAccess.CreatePub_FingerEnroll();
        private readonly IPub_GroupTimeSect groupTimeSectDal = MELTERIA.Factory.DataAccess.CreatePub_GroupTimeSect();
       

        /// <summary>
        /// Returns false with a message in error on the first clash it finds, otherwise the result
        /// of Add or Update. It overwrites model.FingerCtrlType before any check, so callers see
        /// the converted label afterwards.
        /// </summary>
        public bool Save(MELTERIA.Entity.Pub_FingerCtrl model, bool isNew, ref string error)
        {

            MELTERIA.Entity.Pub_FingerCtrl dbModel = dal.GetModelByMachineNo(model.MachineNo, model.ModuleType);
            // Maps the code "2" to the label "II代" and every other value, including null, to "I代".
            // The checks below and the stored record use the label, not the code.
            model.FingerCtrlType = (model.FingerCtrlType == "2" ? "II代" : "I代");
            if (isNew)
            {
                if (dbModel != null)
                {
                    error = String.Format("设备机号[{0}]已经存在", model.MachineNo);
                    return false;
                }
                else if (dal.IsExistsIP(model.Address, model.ModuleType, null))
                {
                    error = String.Format("IP地址[{0}]已经存在", model.Address);
                    return false;
                }
                else if (model.FingerCtrlType == "I代" && dal.IsExistsSN(model.MachineSN, model.ModuleType, null))
                {
                    error = String.Format("设备序列号[{0}]已经存在", model.MachineSN);
                    return false;
                }

                return Add(model);
            }
            else
            {
                // When editing, a stored device with the same machine number is a clash only if it
                // is a different controller, so saving a device under its own number passes.
                if (dbModel != null && dbModel.ControllerNo != model.ControllerNo)
                {
                    error = String.Format("设备机号[{0}]已经存在", model.MachineNo);
                    return false;
                }
                else if (dal.IsExistsIP(model.Address, model.ModuleType, model.ControllerNo))
                {
                    error = String.Format("Ip地址[{0}]已经存在", model.Address);
                    return false;
                }
                else if (model.FingerCtrlType == "I代" && dal.IsExistsSN(model.MachineSN, model.ModuleType, model.ControllerNo))
                {
                    error = String.Format("设备序列号[{0}]已经存在", model.MachineSN);
                    return false;
                }

                return Update(model);
            }

        }

        /// <summary>
        /// Every new controller gets one default door (door 1, type 1, magnet on with time 10), and
        /// the data layer receives it through model.DoorSet together with the device.
        /// </summary>
        public bool Add(MELTERIA.Entity.Pub_FingerCtrl model)
        {
            MELTERIA.Entity.Acss_DoorSet door = new MELTERIA.Entity.Acss_DoorSet();
            door.ControllerNo = model.ControllerNo;
            door.DoorNo = 1;
            door.DoorType = 1;
            door.IOFlag = model.IOFlag;
            door.CDateTime = model.CDateTime;
            door.LMDateTime = model.CDateTime;
            door.HasMagnet = true;
            door.MagnetTime = 10;
            door.OpenMode = 0;
            door.BindCtrlType = 1;
            door.MultiCount = 0;
            door.AntiFollow = false;
            // For example, controller "FG000001" gets the door name "FG000001_1".
            door.DoorName = String.Format("{0}_{1}", door.ControllerNo, door.DoorNo);
            door.Remark = String.Empty;
            // Operator IDs are copied only when COperID has a value, so otherwise the door keeps
            // its default operator fields.
            if (model.COperID.HasValue)
            {
                door.COperID = model.COperID.Value;
                door.LMOperID = model.COperID.Value;
            }
            model.DoorSet = door;
            return dal.Add(model);
        }

        /// <summary>
        /// The door passed on update carries only the controller number, IO flag, modification time
        /// and operator. Its modification time is taken from model.CDateTime.
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_FingerCtrl model)
        {
            MELTERIA.Entity.Acss_DoorSet door = new MELTERIA.Entity.Acss_DoorSet();
            door.ControllerNo = model.ControllerNo;
            door.IOFlag = model.IOFlag;
            door.LMDateTime = model.CDateTime;
            if (model.COperID.HasValue)
            {
                door.LMOperID = model.COperID.Value;
            }
            model.DoorSet = door;
            return dal.Update(model);
        }

        /// <summary>
        /// 更新设备的最近下传时间
        /// </summary>
        /// <param name="controllerNo">控制板号</param>
        public bool UpdateLDFingerDateTime(string controllerNo)
        {
            return dal.UpdateLDFingerDateTime( controllerNo);
        }

        public bool Delete(string ControllerNo)
        {
            return this.dal.Delete(ControllerNo);
        }

        public MELTERIA.Entity.Pub_FingerCtrl GetModel(string controllerNo)
        {
            // Null or empty input throws ArgumentNullException instead of reaching the data layer.
            if (string.IsNullOrEmpty(controllerNo))
            {
                throw new ArgumentNullException("controllerNo");
            }
            return dal.GetModel(controllerNo);
        }

        public List<MELTERIA.Entity.Pub_FingerCtrl> GetByGrantID(int grantID)
        {
            return dal.GetByGrantID(grantID);
        }

        public List<MELTERIA.Entity.Pub_FingerCtrlGrantStatus> GetVCGrantStatus(int grantId, string moduleType)
        {
            return dal.GetVCGrantStatus(grantId,moduleType);
        }

        public List<MELTERIA.Entity.Pub_FingerCtrl> GetAll()
        {
            return dal.GetAll();
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public System.Collections.Hashtable GetListByPage(Entity.Pub_PageVM pageVM)
        {
            int totalRecords = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();

            // A sort field is used only if it starts with a letter or underscore and then has only
            // letters, digits, underscores and dots. Any other value means no ORDER BY. Sort order
            // is "desc" only for a case-insensitive "desc" and is "asc" otherwise.
            if (!String.IsNullOrWhiteSpace(pageVM.SortField) && System.Text.RegularExpressions.Regex.IsMatch(pageVM.SortField, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                string sortOrder = String.Equals(pageVM.SortOrder, "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
                pageVM.OrderByString = " order by " + pageVM.SortField + " " + sortOrder;
            }
            else
            {
                pageVM.OrderByString = "";
            }

            // The " 1=1 " start lets each condition be appended with a leading "and". The key has
            // its single quotes removed before it is placed inside the quoted like patterns.
            string sqlWhere = " 1=1 ";
            if (!String.IsNullOrEmpty(pageVM.Key))
            {
                //键值不为空 组建查询SQL条件
                sqlWhere += string.Format(" and (ControllerNo like '%{0}%' or MachineNo like '%{0}%' or Address like '%{0}%' or FullName like '%{0}%') ", pageVM.Key.Replace("\'", ""));
            }
            // Appending "" turns a null ModuleType into an empty string, so the filter is always
            // present and a null type matches ModuleType=''.
            sqlWhere += string.Format(" and ModuleType='{0}' ", (pageVM.ModuleType + "").Replace("\'", ""));
            pageVM.Where = sqlWhere;
            // totalRecords is filled by the data layer through ref. The Hashtable returns the page
            // under "data" and that count under "total".
            var list = dal.GetListByPage(pageVM, ref totalRecords);

            ht.Add("data", list);
            ht.Add("total", totalRecords);
            return ht;
        }

        public List<MELTERIA.Entity.Pub_FingerCtrl> Search(string keyWord, string moduleType)
        {
            return dal.Search(keyWord,moduleType);
        }

        public List<MELTERIA.Entity.Pub_FingerCtrl> GetList(List<string> controllerNos, string moduleType)
        {
            return dal.GetList(controllerNos, moduleType);
        }

        public List<MELTERIA.Entity.Pub_FingerCtrl> GetListWithGroupTime(List<string> controllerNos, string moduleType)
        {
            return dal.GetListWithGroupTime(controllerNos,moduleType);
        }

        /// <summary>
        /// Runs two queries, one for controllers and one for group-time users of the same
        /// controllers, and joins them in memory by ControllerNo.
        /// </summary>
        public List<MELTERIA.Entity.Pub_FingerCtrl> GetListWithUserGroupTime(List<string> controllerNos, string moduleType)
        {
            var ctrls= dal.GetList(controllerNos, moduleType);
            var ugts = groupTimeSectDal.GetGroupTimeUsers(controllerNos, moduleType);

            foreach(var ctrl in ctrls)
            {
                // FindAll returns an empty list when nothing matches, so every controller ends up
                // with a non-null UserGroupTimeSects.
                ctrl.UserGroupTimeSects = ugts.FindAll(g => g.ControllerNo == ctrl.ControllerNo);
            }
            return ctrls;
        }
        
        /// <summary>
        /// Loads the fingerprint data once for all requested controllers rather than once per
        /// controller. Controllers whose FingerEnrolls is null are skipped.
        /// </summary>
        public List<MELTERIA.Entity.Pub_FingerCtrl> GetListWithFingerEnroll(List<string> controllerNos, string moduleType,bool downloadAllData)
        {
            var ctrls= dal.GetListWithFingerEnroll(controllerNos,moduleType,downloadAllData);
            var fingerDatas = fingerEnrollDal.GetFingerDataList(controllerNos, moduleType);
            foreach (var ctrl in ctrls)
            {
                if (ctrl.FingerEnrolls != null)
                    ctrl.FingerEnrolls.ForEach(fe => {
                        // Matches by UserNo only, so a user enrolled on several controllers gets
                        // the same fingerprint entries on each of them.
                        fe.FingerData = fingerDatas.FindAll(fd => fd.UserNo == fe.UserNo);
                    });
            }

            return ctrls;
        }

        /// <summary>
        /// 根据控制板号获取指纹信息中的EnrollNO
        /// </summary>
        /// <param name="controller">控制板号</param>
        /// <returns>指纹编号集合</returns>
        public List<string> GetEnrollNoByCtrl(string controller)
        {
            return dal.GetEnrollNoByCtrl(controller);
        }

        /// <summary>
        /// 获取新增设备号，按模块类型添加前缀
        /// </summary>
        public string GetNewControllerNo(string moduleType)
        {
            string maxControllerNo = dal.GetMaxControllerNo(moduleType);
            int intControllerNo = 0;
            string prefix = string.Empty;

            // "150" uses the prefix "FG" and "171" uses "FM". Any other module type gets no
            // prefix, so the whole stored maximum is parsed as a number.
            if (moduleType == "150")
            {
                prefix = "FG";
            }
            else if (moduleType == "171")
            {
                prefix = "FM";
            }

            if (string.IsNullOrEmpty(maxControllerNo))
            {
                intControllerNo = 1;
            }
            else
            {
                // Strips the prefix and increments the rest. For example, type "150" with maximum
                // "FG000123" gives "000123", then 123 + 1 = 124. Convert.ToInt32 throws if the
                // remainder is not a whole number.
                maxControllerNo = maxControllerNo.Substring(prefix.Length, maxControllerNo.Length - prefix.Length);
                intControllerNo = Convert.ToInt32(maxControllerNo) + 1;
            }


            // Pads to six digits, giving "FG000124", or "FG000001" when no maximum exists. PadLeft
            // does not cut longer numbers, so 1000000 yields seven digits.
            string newControllerNo = string.Format("{0}{1}", prefix, intControllerNo.ToString().PadLeft(6, '0'));
            return newControllerNo;
        }

        /// <summary>
        ///  根据Ip查询ControllerNo
        /// </summary>
        public string GetControllerNoByIp(string ip)
        {
            return dal.GetControllerNoByIp(ip);
        }

        /// <summary>
        ///  根据Ip查询设备
        /// </summary>
        public MELTERIA.Entity.Pub_FingerCtrl GetControllerByIP(string ip)
        {
            return dal.GetControllerByIP(ip);
        }
    }
}
