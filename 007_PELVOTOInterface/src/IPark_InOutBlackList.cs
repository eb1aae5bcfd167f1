using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for the in/out blacklist. It offers hard Delete, DelSetStatus and a separate
	/// history insert.
	/// </summary>
	public interface IPark_InOutBlackList
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists();

        /// <summary>
        /// isEdit and the AutoID come in with the plate number, so the implementation knows whether
        /// the call is made while editing an existing entry.
        /// </summary>
        bool Exists(bool isEdit, long atuoID, string plateNo);

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Park_InOutBlackList model);

        
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void AddHistory(Park_InOutBlackList model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_InOutBlackList model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(long id);

        /// <summary>
        /// Takes the same long id as Delete. It is a separate operation from Delete, so callers
        /// choose one or the other.
        /// </summary>
        bool DelSetStatus(long id);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_InOutBlackList GetModel(long id);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_InOutBlackList> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<VW_Park_InOutBlackList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
