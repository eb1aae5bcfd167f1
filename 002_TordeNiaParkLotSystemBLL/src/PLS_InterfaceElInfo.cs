/*
 * Business-layer access to interface element records keyed by InterfaceElNo: every method hands
 * its arguments unchanged to a data-access object from the factory and returns that object's
 * result, with no checks, caching or transactions of its own. Each instance builds its own
 * data-access object, and Instance() returns a new object on every call, so callers share no state
 * through this class.
 */
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// PLS_InterfaceElInfo
    /// </summary>
    public class PLS_InterfaceElInfo
    {
        /// <summary>
        /// Initialised while each instance is constructed, so an exception from the factory
        /// surfaces from the constructor or from Instance().
        /// </summary>
        private readonly IPLS_InterfaceElInfo dal = DataAccess.CreatePLS_InterfaceElInfo();
        public PLS_InterfaceElInfo()
        { }

        public static PLS_InterfaceElInfo Instance()
        {
            return new PLS_InterfaceElInfo();
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string InterfaceElNo)
        {
            return dal.Exists(InterfaceElNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Entity.PLS_InterfaceElInfo model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.PLS_InterfaceElInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string InterfaceElNo)
        {

            return dal.Delete(InterfaceElNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_InterfaceElInfo GetModel(string InterfaceElNo)
        {
            return dal.GetModel(InterfaceElNo);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_InterfaceElInfo> GetList()
        {
            return dal.GetList();
        }

        #endregion  BasicMethod

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public IList<Entity.PLS_InterfaceElInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy,
            ref int RecordCount)
        {
            // RecordCount is passed by ref so the total of matching rows can come back alongside
            // the single page returned.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
    }
}
