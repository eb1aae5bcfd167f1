using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// Batch of users to sync. The constructor creates the list, so dataItems is never null unless
    /// a caller sets it to null.
    /// </summary>
    public class DORVIRELUserInfoParm
    {
        public DORVIRELUserInfoParm()
        {
            dataItems = new List<DORVIRELUserInfoItem>();
        }
        public List<DORVIRELUserInfoItem> dataItems { set; get; }
    }

    /// <summary>
    /// One user record. isDeleted set to true marks the user for removal, and timestamp orders
    /// successive versions of the same itemId.
    /// </summary>
    public class DORVIRELUserInfoItem
    {

        /// <summary>
        /// 管理系统侧唯一主键
        /// </summary>
        public string itemId { set; get; }

        /// <summary>
        /// 即为UserId
        /// </summary>
        public string code { set; get; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string name { set; get; }

        /// <summary>
        /// 类型（0：注册用户1: 访客） 从访客二维码解析获取
        /// </summary>
        public string type { set; get; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool isDeleted { set; get; }

        /// <summary>
        /// 是否是操作员
        /// </summary>
        public bool isOperator { set; get; }

        /// <summary>
        /// 性别
        /// </summary>
        public string sex { set; get; }

        /// <summary>
        /// 年龄
        /// </summary>
        public int age { set; get; }

        /// <summary>
        /// 籍贯
        /// </summary>
        public string nativePlace { set; get; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string telephone { set; get; }

        /// <summary>
        /// 办公电话
        /// </summary>
        public string officeTel { set; get; }

        /// <summary>
        /// 家庭地址
        /// </summary>
        public string address { set; get; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { set; get; }

        /// <summary>
        /// 证件类型
        /// </summary>
        public string idCardType { set; get; }

        /// <summary>
        /// 证件号码
        /// </summary>
        public string idCardNo { set; get; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public long timestamp { set; get; }

        /// <summary>
        /// 区域id
        /// </summary>
        public string areaId { set; get; }
     
    }


    /// <summary>
    /// Batch of person-to-area links. Like the user batch, it starts with an empty, non-null list.
    /// </summary>
    public class DORVIRELPersonAreaParm
    {
        public DORVIRELPersonAreaParm()
        {

            dataItems = new List<DORVIRELPersonAreaItem>();
        }
        public List<DORVIRELPersonAreaItem> dataItems { set; get; }
    }


    /// <summary>
    /// Links one personId to one areaId. isDeleted set to true removes that link rather than the
    /// person.
    /// </summary>
    public class DORVIRELPersonAreaItem
    {

        /// <summary>
        /// 唯一主键
        /// </summary>
        public string itemId { set; get; }

        /// <summary>
        /// 人员微服务管理机构
        /// </summary>
        public string personId { set; get; }

        /// <summary>
        /// 区域ID
        /// </summary>
        public string areaId { set; get; }


        /// <summary>
        /// 是否删除
        /// </summary>
        public bool isDeleted { set; get; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public long timestamp { set; get; }

    }


    /// <summary>
    /// 处理结构类人员关联区域
    /// </summary>
    public class DORVIRELPersonAreaItemProc
    {

        /// <summary>
        /// 区域自增id
        /// </summary>
        public int AutoID { set; get; }

        /// <summary>
        /// 管理系统侧唯一主键
        /// </summary>
        public string itemId { set; get; }

        /// <summary>
        /// 人员微服务管理机构
        /// </summary>
        public string personId { set; get; }

        /// <summary>
        /// 区域ID
        /// </summary>
        public string areaId { set; get; }


        /// <summary>
        /// 是否删除
        /// </summary>
        public bool isDeleted { set; get; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public long timestamp { set; get; }

    }

}
