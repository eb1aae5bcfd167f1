/*
 * Forwards operations on interface element type records to an IPLS_InterfaceElType object from the
 * factory: an existence check by type value, add, update, delete and fetch by autoid, and full or
 * paged listing. Each call goes straight through with no extra logic.
 */
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// 业务逻辑类PLS_InterfaceElType 的摘要说明。
    /// </summary>
    public class PLS_InterfaceElType
    {
        /// <summary>
        /// Creates a new object, and with it a new data-access object, on every call.
        /// </summary>
        public static PLS_InterfaceElType Instance()
        {
            return new PLS_InterfaceElType();
        }

        readonly IPLS_InterfaceElType dal = DataAccess.CreatePLS_InterfaceElType();

        #region  BasicMethod

        /// <summary>
        /// 构造函数
        /// </summary>
        public PLS_InterfaceElType()
        {
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string InterfaceElType)
        {
            // Checks by the type value, not by the numeric autoid.
            return dal.Exists(InterfaceElType);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType model)
        {
            // Declared void, so the DAL's outcome is not passed back and callers learn nothing
            // about success here.
            dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoid)
        {

            // Deletes by the numeric autoid while Exists checks by type value, so the two methods
            // use different keys.
            return dal.Delete(autoid);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType GetModel(int autoid)
        {

            return dal.GetModel(autoid);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount)
        {
            // The DAL writes the total back through RecordCount.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy,ref RecordCount);
        }

        #endregion  BasicMethod
    }
}
