/*
 * Operator-to-role assignments keyed by operator id: existence check, insert, update, delete, and
 * single and paged reads are each forwarded to a factory-built data-access object, with no logic
 * added.
 */
using System.Collections.Generic;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;


namespace TordeNia.CardSystem.Role.BLL
{	
	/// <summary>
	/// 操作员权限
	/// </summary>
	public class Pub_OperatorRole
	{
		/// <summary>
		/// Returns a new instance, with its own data-access object, on every call.
		/// </summary>
		public static Pub_OperatorRole Instance()
		{
			return new Pub_OperatorRole();
		}

		private readonly IPub_OperatorRole dal = DataAccess.CreatePub_OperatorRole();
		/// <summary>
		/// 构造函数
		/// </summary>
        public Pub_OperatorRole()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists( int OperID )
		{
			return dal.Exists(OperID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add( Entity.Pub_OperatorRole model)
		{
			// Returns nothing, so callers get no id or success flag from the insert.
			dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_OperatorRole model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int OperID)
		{
			
			// Deletion is by operator id, the same key that Exists and GetModel take.
			return dal.Delete(OperID);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Entity.Pub_OperatorRole GetModel(int OperID)
		{

			return dal.GetModel(OperID);
		}
		/// <summary>
		/// 得到一个对象列表
		/// </summary>
		public IList<Entity.Pub_OperatorRole> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<Entity.Pub_OperatorRole> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}
		
		#endregion
	}
}
