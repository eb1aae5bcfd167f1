using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.BLL
{
    /// <summary>
    /// Pub_Role_Resource_Relation服务接口实现
    /// </summary>	
    public class Pub_Role_Resource_Relation
    {
        /// <summary>
        /// Instance
        /// </summary>
        public static Pub_Role_Resource_Relation Instance()
        {
            // A new instance is returned on every call, so each caller gets its own data-layer
            // object; nothing is shared between calls.
            return new Pub_Role_Resource_Relation();
        }

        /// <summary>
        /// The data-layer implementation is chosen by the factory once per instance, when the field
        /// is initialised.
        /// </summary>
        private readonly IPub_Role_Resource_Relation dal = DataAccess.CreatePub_Role_Resource_Relation();

        #region  BasicMethod

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="RoleID">int</param>
        /// <param name="ResourceID">int</param>
        /// <returns>true/false</returns>
        public bool Exists(int RoleID, int ResourceID)
        {
            return dal.Exists(RoleID, ResourceID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">实体模型</param>	
        public void Add(Entity.Pub_Role_Resource_Relation model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="RoleID">int</param>
        /// <param name="ResourceID">int</param>
        /// <returns></returns>
        public bool Delete(int RoleID, int ResourceID)
        {
            return dal.Delete(RoleID, ResourceID);
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        /// <returns></returns>
        public IList<Entity.Pub_Role_Resource_Relation> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 多表查询
        /// </summary>
        /// <param name="PageSize">每页个数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="Where">Where</param>
        /// <param name="OrderBy">排序</param>
        /// <param name="RecordCount">总求ref</param>
        /// <returns>多表查询</returns>
        public IList<Entity.Pub_Role_Resource_Relation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // RecordCount is filled by the data layer with the total match count, not the size of
            // the returned page.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        #endregion
    }
}
