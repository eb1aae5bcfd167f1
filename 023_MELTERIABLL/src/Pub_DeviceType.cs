/*
 * Provides data-access operations for device types keyed by DeviceTypeName. Every method forwards
 * directly to the factory-created data object without adding checks.
 */
using System.Collections;
using System.Collections.Generic;


namespace MELTERIA.BLL
{
    public class Pub_DeviceType
    {
        /// <summary>
        /// Creates a new instance on each call.
        /// </summary>
        public static Pub_DeviceType Instance()
        {
            return new Pub_DeviceType();
        }
        private readonly MELTERIA.Interface.IPub_DeviceType dal = MELTERIA.Factory.DataAccess.CreatePub_DeviceType();
        #region  BasicMethod

        public Pub_DeviceType()
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string DeviceTypeName)
        {
            return dal.Exists(DeviceTypeName);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(MELTERIA.Entity.Pub_DeviceType model)
        {
            // Whatever the data layer reports is discarded, because this method returns void.
            dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_DeviceType model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string DeviceTypeName)
        {

            return dal.Delete(DeviceTypeName);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_DeviceType GetModel(string DeviceTypeName)
        {
            return dal.GetModel(DeviceTypeName);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_DeviceType> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<MELTERIA.Entity.Pub_DeviceType> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }



        #endregion  BasicMethod
    }
}
