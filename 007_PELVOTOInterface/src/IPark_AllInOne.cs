using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// 接口层Park_AllInOne 的摘要说明。
	/// </summary>
	public interface IPark_AllInOne
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists();


		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Park_AllInOne model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_AllInOne model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(string ControllerNo);
        /// <summary>
        /// This overload keys on an int id. The string overload above keys on ControllerNo. Pick
        /// the overload that matches the key you hold.
        /// </summary>
        bool Delete(int id);
        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_AllInOne GetModel(string ControllerNo);

        /// <summary>
        /// Int-keyed counterpart of GetModel(string ControllerNo). The two overloads use different
        /// keys for the same entity.
        /// </summary>
        Park_AllInOne GetModel(int id);

        #endregion


        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_AllInOne> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_AllInOne> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
