using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for buildings keyed by BuildID, which sit under an uptown. Exists is scoped by
    /// UptownID and checks name and number, with BuildID passed for edits.
    /// </summary>
    public interface IPub_Hr_Building
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(int UptownID, string Building, int BuildNo, int BuildID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_Hr_Building model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_Hr_Building model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int BuildID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_Hr_Building GetModel(int BuildID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Hr_Building> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Hr_Building> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
