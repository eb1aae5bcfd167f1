/*
 * Business-layer wrapper for upload-sync history records. Add, Update, Delete, GetModel and the
 * paged GetList forward directly to an IPub_UploadSync_History object from
 * DataAccess.CreatePub_UploadSync_History. No method adds caching, validation or sort handling, so
 * results, failures and paging follow the data layer. Instance() returns a new object on each
 * call.
 */
using System.Collections.Generic;
using MELTERIA.Interface;
using MELTERIA.Entity;
using MELTERIA.Unity;
using MELTERIA.Factory;
using System.Collections;


namespace MELTERIA.BLL
{
    public class Pub_UploadSync_History
    {
        public static Pub_UploadSync_History Instance()
        {
            return new Pub_UploadSync_History();
        }
        private readonly MELTERIA.Interface.IPub_UploadSync_History dal = DataAccess.CreatePub_UploadSync_History();
        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_UploadSync_History()
        {
        }

        #region Base Method

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_UploadSync_History model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_UploadSync_History model)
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
        public MELTERIA.Entity.Pub_UploadSync_History GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_UploadSync_History> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // RecordCount is written by the data layer, and Where and OrderBy reach it unchanged.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        #endregion  Base Method
    }
}
