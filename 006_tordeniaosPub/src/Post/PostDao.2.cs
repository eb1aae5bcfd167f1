using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Post
{
    /// <summary>
    /// Data-access contract for posts. Lookups return null when nothing matches.
    /// </summary>
    public interface PostDao
    {
        /// <summary>
        /// 得到指定ID的岗位信息
        /// </summary>
        /// <param name="postID">岗位ID</param>
        /// <returns>岗位信息,无则null。</returns>
        PostModel GetPost(int postID);

        /// <summary>
        /// 新增岗位信息
        /// </summary>
        /// <param name="model">岗位信息</param>
        /// <returns></returns>
        int AddPost(PostModel model);

        /// <summary>
        /// 修改岗位信息
        /// </summary>
        /// <param name="model">岗位信息</param>
        /// <returns></returns>
        int UpdatePost(PostModel model);

        /// <summary>
        /// 获取指定三方ID的岗位信息
        /// </summary>
        /// <param name="thirdPartyId"></param>
        /// <returns>岗位信息,无则null。</returns>
        PostModel GetPostBy(string thirdPartyId);

        /// <summary>
        /// 获取指定名称的岗位信息
        /// </summary>
        /// <param name="postName"></param>
        /// <returns></returns>
        PostModel GetPostByName(string postName);

        /// <summary>
        /// Returns every post, with no filtering.
        /// </summary>
        List<PostModel> GetAllPost();
    }
}
