/*
 * Data-contract models for department and person records, serialized under the short keys given in
 * their DataMember names. Each model derives from ResultData and can be built empty or from a
 * local DeptModel, GuestInfoModel or UserModel. The builders leave the company code empty and set
 * the sync status to "0", which the status comments describe as an addition.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;
using tordenia.os.Pub.Dept;
using tordenia.os.Pub.User;
using tordenia.os.Pub.Guest;

namespace tordenia.os.Custom.Lormetro
{
    /// <summary>
    /// 千麟部门数据
    /// </summary>
    [DataContract]
    public class LormetroDeptInfo : ResultData
    {
        /// <summary>
        /// 父部门
        /// </summary>
        [DataMember(Name = "syncParentId")]
        public long ParentID { get; set; }

        /// <summary>
        /// 企业编码
        /// </summary>
        [DataMember(Name = "companyNum")]
        public string CompanyId { get; set; }

        /// <summary>
        /// 部门编码
        /// </summary>
        [DataMember(Name = "syncId")]
        public int DepID { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        [DataMember(Name = "value")]
        public string DepName { get; set; }

        /// <summary>
        /// 0同步新增 1同步更新 2同步删除
        /// </summary>
        [DataMember(Name = "sta")]
        public string Status { get; set; }

        /// <summary>
        /// An empty department starts with no company code and parent -1, the same value the
        /// DeptModel constructor uses for a root department.
        /// </summary>
        public LormetroDeptInfo() 
        {
            CompanyId = "";
            ParentID = -1;
        }

        public LormetroDeptInfo(DeptModel deptInfo)
        {
            CompanyId = "";
            // A local parent ID of 0 becomes -1, so a top-level department (PDeptID 0) is sent
            // with syncParentId -1; any other parent ID passes through unchanged.
            ParentID = deptInfo.PDeptID == 0 ? -1 : deptInfo.PDeptID;
            DepID = deptInfo.DeptID;
            DepName = deptInfo.DeptName;
            // Status "0" marks the record as a sync addition; to send an update or a deletion, the
            // caller sets "1" or "2" afterwards.
            Status = "0";
        }
    }

    /// <summary>
    /// 千麟人员数据
    /// </summary>
    [DataContract]
    public class LormetroPersInfoModel : ResultData
    {
        /// <summary>
        /// 唯一标识ID
        /// </summary>
        [DataMember(Name = "syncId")]
        public long AutoID { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember(Name = "nickname")]
        public string Name { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember(Name = "ecardNum")]
        public string EcardNum { get; set; }
        
        /// <summary>
        /// 性别编码 1男 0女
        /// </summary>
        [DataMember(Name = "sex")]
        public int Sex { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        [DataMember(Name = "phone")]
        public string PhoneNo { get; set; }

        /// <summary>
        /// 企业编码
        /// </summary>
        [DataMember(Name = "companyNum")]
        public string CompanyId { get; set; }

        /// <summary>
        /// 部门ID
        /// </summary>
        [DataMember(Name = "depID")]
        public int DepID { get; set; }

        /// <summary>
        /// 0新增 1更新 2删除
        /// </summary>
        [DataMember(Name = "sta")]
        public string Status { get; set; }
        
        /// <summary>
        /// 国家编码
        /// </summary>
        [DataMember(Name = "nation")]
        public string Nation { get; set; }

        public LormetroPersInfoModel() 
        {
            CompanyId = "";
        }

        /// <summary>
        /// Builds a person from a guest. No department or card number is set, so DepID stays 0 and
        /// EcardNum stays null. Gender is copied unchanged into Sex.
        /// </summary>
        public static LormetroPersInfoModel GetPersInfo(GuestInfoModel guestInfo)
        {
            return new LormetroPersInfoModel()
            {
                AutoID = guestInfo.AutoID,
                Name = guestInfo.UserName,
                Sex = guestInfo.Gender,
                CompanyId = "",
                PhoneNo = guestInfo.Mobile,
                Status = "0"
            };
        }

        /// <summary>
        /// Same mapping for a user, except the first-name field becomes Name and the user's
        /// department ID is carried into DepID.
        /// </summary>
        public static LormetroPersInfoModel GetPersInfo(UserModel userInfo)
        {
            return new LormetroPersInfoModel()
            {
                AutoID = userInfo.AutoID,
                Name = userInfo.FstName,
                Sex = userInfo.Gender,
                CompanyId = "",
                PhoneNo = userInfo.Mobile,
                DepID = userInfo.DeptID,
                Status = "0"
            };
        }

    }
}
