/*
 * Business layer for records of data uploaded to the cloud platform. Each method passes its
 * arguments unchanged to a data-access object created per instance by the DataAccess factory and
 * returns that object's result.
 */
using System.Collections;
using System.Collections.Generic;
using MELTERIA.Factory;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 记录上报云平台数据基本信息
    /// </summary>
    public class Pub_UploadSync_Sub
    {
        /// <summary>
        /// 静态工厂方法
        /// </summary>
        public static Pub_UploadSync_Sub Instance()
        {
            // Returns a new object on every call; nothing is shared between callers.
            return new Pub_UploadSync_Sub();
        }

        private readonly Interface.IPub_UploadSync_Sub dal = DataAccess.CreatePub_UploadSync_Sub();

        public Pub_UploadSync_Sub()
        { }

        #region BasicMethod

        public int Add(MELTERIA.Entity.Pub_UploadSync_Sub model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_UploadSync_Sub model)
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
        /// 得到一个对象
        /// </summary>
        public MELTERIA.Entity.Pub_UploadSync_Sub GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_UploadSync_Sub> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // RecordCount is written by the data layer and comes back to the caller through the
            // ref argument.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        #endregion  BasicMethod
    }
}
