using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// Contract for Park_CounterRecord. CounterNo is the string key for Exists, Delete and
    /// GetModel.
    /// </summary>
    public interface IPark_CounterRecord
    {
        #region  成员方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(string CounterNo);


        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(Park_CounterRecord model);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Park_CounterRecord model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(string CounterNo);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_CounterRecord GetModel(string CounterNo);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_CounterRecord> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_CounterRecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
