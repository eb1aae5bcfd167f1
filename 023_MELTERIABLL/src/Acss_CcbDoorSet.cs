/*
 * Applies business rules to door controller settings, which are keyed by device number, on top of
 * a data-access object from the factory. Save checks uniqueness, length and binding status before
 * it writes, and on insert it derives the controller number from the device number. The other
 * write methods pass straight through. Both paging methods build a filtered order-by clause, run
 * the paged query and return the rows and total count in a Hashtable under "data" and "total".
 */
using System;
using System.Collections;


namespace MELTERIA.BLL
{
    public class Acss_CcbDoorSet
    {
        /// <summary>
        /// 实例化对象
        /// </summary>
        public static Acss_CcbDoorSet Instance()
        {
            // Each call returns a new object, and the field initializer below gives it its own
            // data-access instance.
            return new Acss_CcbDoorSet();
        }
        private readonly MELTERIA.Interface.IAcss_CcbDoorSet dal = MELTERIA.Factory.DataAccess.CreateAcss_CcbDoorSet();
        #region  BasicMethod

        public Acss_CcbDoorSet()
        { }

        /// <summary>
        /// 根据设备号获取对象
        /// </summary>
        public MELTERIA.Entity.Acss_CcbDoorSet GetModelByDeviceNumber(string deviceNumber)
        {
            // Both null and empty are rejected with an exception before any query runs;
            // GetModelByControllerNo has no such check.
            if (string.IsNullOrEmpty(deviceNumber))
            {
                throw new Exception("设备号为空");
            }
            return dal.GetModelByDeviceNumber(deviceNumber);
        }

        /// <summary>
        /// 根据控制器号获取对象
        /// </summary>
        public MELTERIA.Entity.Acss_CcbDoorSet GetModelByControllerNo(string controllerNo)
        {
            return dal.GetModelByControllerNo(controllerNo);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool Save(MELTERIA.Entity.Acss_CcbDoorSet model, bool isNew, ref string error)
        {
            // The timestamp is set before any validation, so the caller's model is changed even
            // when Save returns false.
            model.CDateTime = DateTime.Now;
            // The stored record is looked up once and serves both branches: on insert it must be
            // absent, on update it must exist.
            MELTERIA.Entity.Acss_CcbDoorSet oldModel = dal.GetModelByDeviceNumber(model.DeviceNumber);
            if (isNew)
            {
                //检查设备号是否存在
                if (oldModel != null)
                {
                    error = string.Format("设备号[{0}]已经存在", model.DeviceNumber);
                    return false;
                }

                //设备号长度必须>=25
                if (model.DeviceNumber.Length < 25)
                {
                    error = string.Format("设备号[{0}]的长度小于25", model.DeviceNumber);
                    return false;
                }

                //自动获取控制器号码
                model.ControllerNo = model.DeviceNumber.Substring(9, 8);

                return dal.Add(model);
            }
            else
            {
                //检查设备号是否存在
                if (oldModel == null)
                {
                    error = string.Format("设备号[{0}]不存在", model.DeviceNumber);
                    return false;
                }
                //是否已绑定
                if (oldModel.DeviceBindingStatus)
                {
                    error = string.Format("设备号[{0}]已绑定不允许修改", model.DeviceNumber);
                    return false;
                }
                return dal.Update(model);
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        public bool Add(MELTERIA.Entity.Acss_CcbDoorSet model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 修改
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_CcbDoorSet model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 修改绑定状态
        /// </summary>  
        public bool Update(string deviceNumber, int status)
        {
            return dal.Update(deviceNumber, status);
        }

        /// <summary>
        /// 修改防伪码
        /// </summary> 
        public bool UpdateScode(string deviceNumber, string sCode)
        {
            return dal.UpdateScode(deviceNumber, sCode);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete(string deviceNumber)
        {

            return dal.Delete(deviceNumber);
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        public Hashtable GetListByPage(MELTERIA.Entity.Pub_CcbDoorSet doorSet)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            //构造查询
            doorSet.OrderByString = BuildOrderBy(doorSet.SortField, doorSet.SortOrder);

            var records = dal.GetListByPage(doorSet, ref recordCount);
            ht.Add("data", records);
            ht.Add("total", recordCount);

            return ht;
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        public Hashtable CcbDoorSetGetListByPage(MELTERIA.Entity.Pub_CcbDoorSet doorSet)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            //构造查询
            doorSet.OrderByString = BuildOrderBy(doorSet.SortField, doorSet.SortOrder);

            string temp_Where = " 1=1 ";
            // A null ModuleType becomes an empty string through the concatenation, and single
            // quotes are doubled so the value stays inside the SQL literal; any Where the caller
            // set is replaced.
            temp_Where += string.Format(" and ModuleType='{0}' ", (doorSet.ModuleType + "").Replace("'", "''"));
            doorSet.Where = temp_Where;
            var records = dal.GetListByPage(doorSet, ref recordCount);
            ht.Add("data", records);
            ht.Add("total", recordCount);

            return ht;
        }

        /// <summary>
        /// Returns an empty clause when the field is blank or contains anything other than letters,
        /// digits, '_' or '.'. A direction other than asc or desc is dropped, and its original case
        /// is kept. For example, " Name " with "DESC" gives " order by Name DESC", "Name" with "up"
        /// gives " order by Name ", and "Name;x" gives "".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (String.IsNullOrWhiteSpace(sortField)) return "";
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.') return "";
            }
            string direction = (sortOrder ?? "").Trim();
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                direction = "";
            }
            return " order by " + field + " " + direction;
        }

        #endregion  BasicMethod
    }
}
