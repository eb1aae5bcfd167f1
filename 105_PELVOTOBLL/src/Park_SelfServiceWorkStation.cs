/*
 * Forwards self-service workstation operations to the data object made by
 * PELVOTO.Factory.DataAccess. Existence is checked by the string WorkStationNo, while Delete and
 * GetModel take the int ATMID, so callers need both keys.
 */
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
    /// <summary>
    /// Its only state is the read-only dal field. Create it through Instance() or the public
    /// constructor.
    /// </summary>
    public class Park_SelfServiceWorkStation
    {

        public static Park_SelfServiceWorkStation Instance()
        {
            return new Park_SelfServiceWorkStation();
        }
        /// <summary>
        /// Assigned from the factory when the wrapper is built, and read-only afterwards.
        /// </summary>
        private readonly PELVOTO.Interface.IPark_SelfServiceWorkStation dal = PELVOTO.Factory.DataAccess.CreatePark_SelfServiceWorkStation();
        public Park_SelfServiceWorkStation()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string WorkStationNo)
        {
            return dal.Exists(WorkStationNo);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_SelfServiceWorkStation model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_SelfServiceWorkStation model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ATMID)
        {
            return dal.Delete(ATMID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_SelfServiceWorkStation GetModel(int ATMID)
        {
            return dal.GetModel(ATMID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_SelfServiceWorkStation> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Park_SelfServiceWorkStation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The paging, filter and ordering arguments are passed as given, and the data layer's
            // record total comes back through RecordCount.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        #endregion

    }
}
