using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// Contract for the in/out red list. Ids are long, and Exists can take an edit flag.
    /// </summary>
    public interface IPark_InOutRedList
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
        void Add(Park_InOutRedList model);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Park_InOutRedList model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(long id);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Park_InOutRedList GetModel(long id);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_InOutRedList> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_InOutRedList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
