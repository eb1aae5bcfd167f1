/*
 * Data-access contract for posts: fetch by int ID, third-party ID or name, add, update, or list
 * all.
 */
using System.Collections.Generic;

namespace tordenia.os.Pub.Post
{
    public interface PostDao
    {
        PostModel GetPost(int postID);

        int AddPost(PostModel model);

        int UpdatePost(PostModel model);

        PostModel GetPostBy(string thirdPartyId);

        PostModel GetPostByName(string postName);

        List<PostModel> GetAllPost();
    }
}
