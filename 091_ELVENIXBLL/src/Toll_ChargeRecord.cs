/*
 * Business-layer facade over the IToll_ChargeRecord data-access object for charge records: add,
 * update, delete, fetch by ID and a paged list are forwarded unchanged, with no sorting helper and
 * no Hashtable overload.
 */
using ELVENIX.Entity;
using ELVENIX.Factory;
using ELVENIX.Interface;
using System.Collections;
namespace ELVENIX.BLL
{
    /// <summary>
    /// 员工充值记录表_业务逻辑类Toll_ChargeRecord 的摘要说明。
    /// </summary>
    public class Toll_ChargeRecord
    {
        public static Toll_ChargeRecord Instance()
        {
            return new Toll_ChargeRecord();
        }

        /// <summary>
        /// Created per instance; Instance returns a new object on each call, so each call also
        /// builds a new data-access object.
        /// </summary>
        private readonly IToll_ChargeRecord dal = DataAccess.CreateToll_ChargeRecord();
        public Toll_ChargeRecord()
        { }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.Toll_ChargeRecord model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.Toll_ChargeRecord model)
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
        public ELVENIX.Entity.Toll_ChargeRecord GetModel(long AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public System.Collections.Generic.IList<ELVENIX.Entity.Toll_ChargeRecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Where and OrderBy go to the data layer as raw text, and RecordCount is set there.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

    }
}
