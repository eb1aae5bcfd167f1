using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.Post
{
    /// <summary>
    /// WCF contract for posts, mirroring PostDao.
    /// </summary>
    [ServiceContract]
    public interface PostService
    {
        /// <summary>
        /// 得到指定ID的岗位信息
        /// </summary>
        /// <param name="postID">岗位ID</param>
        /// <returns>返回岗位信息,无则null。</returns>
        [OperationContract]
        PostModel GetPost(int postID);

        /// <summary>
        /// 新增岗位信息
        /// </summary>
        /// <param name="model">岗位信息</param>
        /// <returns></returns>
        [OperationContract]
        int AddPost(PostModel model);

        /// <summary>
        /// 修改岗位信息
        /// </summary>
        /// <param name="model">岗位信息</param>
        /// <returns></returns>
        [OperationContract]
        int UpdatePost(PostModel model);

        /// <summary>
        /// 获取指定三方ID的岗位信息
        /// </summary>
        /// <param name="thirdPartyId"></param>
        /// <returns>岗位信息,无则null。</returns>
        [OperationContract]
        PostModel GetPostBy(string thirdPartyId);

        /// <summary>
        /// 获取指定名称的岗位信息
        /// </summary>
        /// <param name="postName"></param>
        /// <returns></returns>
        [OperationContract]
        PostModel GetPostByName(string postName);

        /// <summary>
        /// Returns every post, with no filtering.
        /// </summary>
        [OperationContract]
        List<PostModel> GetAllPost();
    }
}
