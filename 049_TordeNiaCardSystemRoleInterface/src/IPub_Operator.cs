using TordeNia.CardSystem.Role.Entity;
using System;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for operators keyed by OperID, with lookup by login name and a separate update for
    /// recording logins.
    /// </summary>
    public interface IPub_Operator
    {
        /// <summary>
        /// Clears data by the DateTime it is given and returns whether that succeeded.
        /// </summary>
        bool ClearData(DateTime dt);
        /// <summary>
        /// 是否已存在
        /// </summary>
        /// <param name="OperNo">工号</param>
        /// <param name="OperName">登录名</param>
        bool Exists(string UserNo, string OperNo, string OperName, int OperID = 0);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_Operator model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_Operator model);

        /// <summary>
        /// 更新登录信息
        /// </summary>
        bool Update(int OperID, DateTime LastLoginTime, string LastLoginIP);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int OperID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_Operator GetModel(int OperID);

        /// <summary>
        /// 得到对象实体通过登录名
        /// </summary>
        Pub_Operator GetModelByName(string Name);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Operator> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Operator> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);

        /// <summary>
        /// Paged query that returns operator view rows, with the total match count.
        /// </summary>
        IList<VW_Operator> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
