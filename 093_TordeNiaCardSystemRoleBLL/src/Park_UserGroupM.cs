/*
 * Passes user-group reads through to a data-access object built by the DataAccess factory: one
 * record by group id through that layer's cached lookup, or one page of records with its total. No
 * logic sits here; each result comes straight back from the data layer.
 */
using System.Collections.Generic;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Function;

namespace TordeNia.CardSystem.Role.BLL
{	
	/// <summary>
	/// 用户组设置
	/// </summary>
	public class Park_UserGroupM
	{
		/// <summary>
		/// Returns a fresh object on each call, not a shared one.
		/// </summary>
		public static Park_UserGroupM Instance()
		{
			return new Park_UserGroupM();
		}

        private readonly IPark_UserGroupM dal = DataAccess.CreatePark_UserGroupM();
		/// <summary>
		/// 构造函数
		/// </summary>
        public Park_UserGroupM()
		{}

        public Entity.Park_UserGroupM GetModelByCache(int groupId)
        {
          return dal.GetModelByCache(groupId);
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<Entity.Park_UserGroupM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList( PageSize,  PageIndex,  Where,  OrderBy, ref  RecordCount);
		}		
	}
}
