/*
 * WCF contract that mirrors PostDao member for member, with every member marked as an operation.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.Post
{
    [ServiceContract]
    public interface PostService
    {
        [OperationContract]
        PostModel GetPost(int postID);

        [OperationContract]
        int AddPost(PostModel model);

        [OperationContract]
        int UpdatePost(PostModel model);

        /// <summary>
        /// GetPostBy takes a third-party ID string, not the int post ID that GetPost takes.
        /// </summary>
        [OperationContract]
        PostModel GetPostBy(string thirdPartyId);

        [OperationContract]
        PostModel GetPostByName(string postName);

        [OperationContract]
        List<PostModel> GetAllPost();
    }
}
