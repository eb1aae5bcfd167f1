using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for posts keyed by PostID. Exists takes both name and id, so an edit can check its
    /// name against other rows; the paged list returns the total count.
    /// </summary>
    public interface IPub_HR_Post
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string PostName, int PostID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_HR_Post model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_HR_Post model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int PostID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_HR_Post GetModel(int PostID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_HR_Post> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_HR_Post> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
