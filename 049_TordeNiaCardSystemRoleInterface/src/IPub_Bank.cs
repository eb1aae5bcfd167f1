using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for bank records keyed by BankID. Exists takes both name and id, which lets an edit
    /// check the name against other records; the paged GetList returns the total count.
    /// </summary>
    public interface IPub_Bank
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string BankName, int BankID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_Bank model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_Bank model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int BankID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_Bank GetModel(int BankID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Bank> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Bank> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
