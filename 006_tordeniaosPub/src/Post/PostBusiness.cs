using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Post
{
    /// <summary>
    ///<para>Summary:职务字典表 的数据操作类，用于管理数据</para>
    ///<para>File Name:PostBusiness.cs</para>
    ///<para>CreateTime:2016-01-24 12:43:09</para>
    ///</summary>
    public class PostBusiness : PostService
    {
        private PostDao _postDao = null;
        private PostDao PostDao
        {
            get
            {
                // The DAO is created lazily on first use. This is not guarded against concurrent
                // first access.
                if (_postDao == null)
                {
                    // ObjectFactory resolves the concrete DAO, so this class never names the
                    // implementation.
                    _postDao = ObjectFactory.GetDao<PostDao>();
                }

                return _postDao; ;
            }
        }

        /// <summary>
        /// 根据主键获取一个职务对象
        /// </summary>
        /// <param name="postID">职务ID</param>
        /// <returns></returns>
        public PostModel GetPost(int postID)
        {
            return PostDao.GetPost(postID);
        }

        /// <summary>
        /// 添加一个职务 对象
        /// </summary>
        /// <param name="model">职务对象</param>
        /// <returns>返回受影响的行数</returns>
        public int AddPost(PostModel model)
        {
            return PostDao.AddPost(model);
        }

        /// <summary>
        /// 修改一个职务对象
        /// </summary>
        /// <param name="model">职务对象</param>
        /// <returns>返回受影响的行数</returns>
        public int UpdatePost(PostModel model)
        {
            return PostDao.UpdatePost(model);
        }

        /// <summary>
        /// 根据第三方流水号GUID获取一个职务对象
        /// </summary>
        /// <param name="thirdPartyId">第三方流水号GUID</param>
        /// <returns>职务对象</returns>
        public PostModel GetPostBy(string thirdPartyId)
        {
            return PostDao.GetPostBy(thirdPartyId);
        }
        
        /// <summary>
        /// 根据职务名称获取产品类型并且是可用的职务对象
        /// </summary>
        /// <param name="postName">职务名称</param>
        /// <returns>职务对象</returns>
        public PostModel GetPostByName(string postName)
        {
            return PostDao.GetPostByName(postName);
        }

        /// <summary>
        /// 获取全部可用职务类型的职务对象
        /// </summary>
        /// <returns></returns>
        public List<PostModel> GetAllPost()
        {
            return this.PostDao.GetAllPost();
        }

    }
}
