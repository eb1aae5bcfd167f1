/*
 * Business-layer facade over the IToll_SubsidyRecord data-access object for subsidy records: add,
 * update, delete, fetch by AutoID and a paged list are each forwarded unchanged, and their results
 * are returned as they are.
 */
using ELVENIX.Interface;
using ELVENIX.Factory;
using System.Collections.Generic;
using System.Collections;
using ELVENIX.Entity;
namespace ELVENIX.BLL
{
    /// <summary>
    /// 餐厅补助记录表_业务逻辑类Toll_SubsidyRecord 的摘要说明。
    /// </summary>
    public class Toll_SubsidyRecord
    {
        public static Toll_SubsidyRecord Instance()
        {
            return new Toll_SubsidyRecord();
        }

        /// <summary>
        /// Each instance, including each one from Instance, creates its own data-access object from
        /// the factory.
        /// </summary>
        private readonly IToll_SubsidyRecord dal = DataAccess.CreateToll_SubsidyRecord();
        public Toll_SubsidyRecord()
        { }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.Toll_SubsidyRecord model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.Toll_SubsidyRecord model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoID)
        {

            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.Toll_SubsidyRecord GetModel(long AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public IList<ELVENIX.Entity.Toll_SubsidyRecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // No sort clause is built here; Where and OrderBy go through raw, and RecordCount is
            // filled by the data layer.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

    }
}
