using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// 接口层Park_AreaParams
    /// </summary>
    public interface IPark_AreaParams
    {
        /// <summary>
        /// 区域是否已经存在
        /// </summary>
        bool Exists(string AreaNo,int AreaID);
        #region  基本操作
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Park_AreaParams model);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Park_AreaParams model);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int AreaID);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Park_AreaParams GetModel(int AreaID);

        #endregion  基本操作

      #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_AreaParams> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<VW_Park_AreaParams> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
