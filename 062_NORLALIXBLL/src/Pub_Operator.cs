/*
 * Exposes operator record operations (existence check by operator number, add, update, delete,
 * fetch by ID, full and paged lists) by passing every call straight to a data-access object of
 * type IPub_Operator. That object comes from DataAccess.GetDal when an instance is built, and no
 * method here adds validation or logic of its own.
 */
using System.Collections.Generic;
using NORLALIX.Util;
using NORLALIX.Interface;
using NORLALIX.Factory;
using NORLALIX.Entity;
namespace NORLALIX.BLL
{
	/// <summary>
	/// 业务逻辑类Pub_Operator 的摘要说明。
	/// </summary>
	public class Pub_Operator
	{
		/// <summary>
		/// Returns a new object on each call rather than a shared one, so each caller gets its own
		/// data-access object.
		/// </summary>
		public static Pub_Operator Instance()
		{
			return new Pub_Operator();
		}
		
		private readonly IPub_Operator dal=DataAccess.GetDal<IPub_Operator>();
		public Pub_Operator()
		{}

		#region  BasicMethod
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string OperNo)
		{
			return dal.Exists(OperNo);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(NORLALIX.Entity.Pub_Operator model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(NORLALIX.Entity.Pub_Operator model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int OperID)
		{
			
			return dal.Delete(OperID);
		}
		
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public NORLALIX.Entity.Pub_Operator GetModel(int OperID)
		{
			return dal.GetModel(OperID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<NORLALIX.Entity.Pub_Operator> GetList()
		{
			return dal.GetList();
		}
		
        /// <summary>
        /// 得到一个分页对象
        /// </summary>
        public IList<NORLALIX.Entity.Pub_Operator> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
        {
            // RecordCount is passed by reference so the data layer can send back a total count
            // along with the requested page.
            return dal.GetList(PageSize,PageIndex,Where,OrderBy,ref RecordCount);
        }

		#endregion  BasicMethod
	}
}
