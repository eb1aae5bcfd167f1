using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// Contract for Park_Controller. Records are keyed by the ControllerNo string.
    /// </summary>
    public interface IPark_Controller
    {
        #region  成员方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists();


        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(Park_Controller model);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Park_Controller model);
        /// <summary>
        /// This overload takes only the controller number, not a model. It cannot carry the other
        /// fields of a Park_Controller.
        /// </summary>
        bool Update(string controllerNo);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(string ControllerNo);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Park_Controller GetModel(string ControllerNo);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_Controller> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_Controller> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
