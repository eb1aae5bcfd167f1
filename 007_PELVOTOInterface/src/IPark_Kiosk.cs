using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// Contract for Park_Kiosk. Exists checks site id, kiosk name and kiosk number together, and
    /// Add returns a bool.
    /// </summary>
    public interface IPark_Kiosk
    {
        #region  成员方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(int SiteID, string KioskName, string KioskNo);


        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Add(Park_Kiosk model);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Park_Kiosk model);
        /// <summary>
        /// This overload takes only the kiosk number, not a model. It cannot carry the other fields
        /// of a Park_Kiosk.
        /// </summary>
        bool Update(string kioskNo);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(string KioskNo);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Park_Kiosk GetModel(string KioskNo);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_Kiosk> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_Kiosk> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
