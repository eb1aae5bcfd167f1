/*
 * Wraps the factory-created data object for device-map rows and passes every call straight
 * through. Exists takes no key, Add returns an int from the data layer, Delete and GetModel use
 * AutoID, and lists come whole or paged.
 */
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
    /// <summary>
    /// IP控制器映射表接口
    /// </summary>
    public class Park_NRUDeviceMap
    {

        /// <summary>
        /// Builds a new wrapper each time instead of reusing one.
        /// </summary>
        public static Park_NRUDeviceMap Instance()
        {
            return new Park_NRUDeviceMap();
        }
        private readonly PELVOTO.Interface.IPark_NRUDeviceMap dal = PELVOTO.Factory.DataAccess.CreatePark_NRUDeviceMap();
        public Park_NRUDeviceMap()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // No argument is passed, so the data layer alone decides what counts as existing.
            return dal.Exists();
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_NRUDeviceMap model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_NRUDeviceMap model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            return dal.Delete(AutoID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_NRUDeviceMap GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_NRUDeviceMap> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Park_NRUDeviceMap> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Returns the same row type as GetList() and writes the overall record count back
            // through RecordCount.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        #endregion
    }
}
