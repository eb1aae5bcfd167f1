/*
 * Defines data shapes for an OA integration. UserAndDeptResp wraps a status code, a message and a
 * UserAndDept holding department and user lists. Seven OaData models each hold one OA form's raw
 * fieldNNNN columns plus id and state. Each model maps its columns onto a common OaCarModel or,
 * for OaData3Model, an OaPersonModel, and tags the result with the matching OaDataType. Because
 * each form numbers its columns differently, every conversion is a fixed column-to-property table,
 * and state is never copied into the result.
 */
using System.Collections.Generic;
using tordenia.os.Pub.Dept;
namespace tordenia.os.Custom.Talrato
{
    /// <summary>
    /// 获取用户响应模型
    /// </summary>
    public class UserAndDeptResp
    {
        /// <summary>
        /// 状态码
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public UserAndDept data { get; set; }
    }

    /// <summary>
    /// 获取用户和部门列表
    /// </summary>
    public class UserAndDept
    {
        /// <summary>
        /// 部门列表
        /// </summary>
        public List<DeptModel> departmentList { get; set; }
        /// <summary>
        /// 用户列表
        /// </summary>
        public List<UserModel> userList { get; set; }
    }
    #region   OA模型
    /// <summary>
    /// Vehicle certificate issue form. Applicant comes from field0002, plate number and type from
    /// field0017 and field0018, and the dates from field0008 and field0009.
    /// </summary>
    public class OaData1Model      //车辆发证 
    {
        public long id { get; set; }
        public int state { get; set; }
        public string field0002 { get; set; }
        public string field0017 { get; set; }
        public string field0018 { get; set; }
        public string field0008 { get; set; }
        public string field0009 { get; set; }
        public string tel { get; set; }
        public int autoId { get; set; }
        /// <summary>
        /// Dates are passed through as strings without parsing, so their format is whatever the
        /// source supplies. The int autoId becomes GrantID and the long id becomes Id.
        /// </summary>
        public OaCarModel ToCarModel()
        {
            OaCarModel oa = new OaCarModel()
            {
                Id = this.id,
                Applicant = this.field0002,
                Tel = this.tel,
                PlateNo = this.field0017,
                PlateType = this.field0018,
                BeginDate = this.field0008,
                EndDate = this.field0009, 
                GrantID=this.autoId,
                OaType=OaDataType.OaData1
            };
            return oa;
        }
    }

    /// <summary>
    /// Vehicle certificate replacement form. Unlike the issue form, it has no tel column, so the
    /// phone number comes from field0010.
    /// </summary>
    public class OaData2Model      //车辆换证 
    {
        public long id { get; set; }
        public int state { get; set; }
        public string field0006 { get; set; }
        public string field0007 { get; set; }
        public string field0008 { get; set; }
        public string field0010 { get; set; }
        public string field0028 { get; set; }
        public string field0029 { get; set; }
        public int autoId { get; set; }
        /// <summary>
        /// The mapping is field0006 to Applicant, field0007 and field0008 to plate number and type,
        /// and field0028 and field0029 to the begin and end dates.
        /// </summary>
        public OaCarModel ToCarModel()
        {
            OaCarModel oa = new OaCarModel()
            {
                Id = this.id,
                Applicant = this.field0006,
                Tel = this.field0010,
                PlateNo = this.field0007,
                PlateType = this.field0008,
                BeginDate = this.field0028,
                EndDate = this.field0029,
                GrantID =this.autoId,
                OaType=OaDataType.OaData2
            };
            return oa;
        }
    }

    /// <summary>
    /// Certificate application form, describing a person rather than a vehicle. It has no tel or
    /// autoId, so it converts to an OaPersonModel.
    /// </summary>
    public class OaData3Model       //请领车证
    {
        public long id { get; set; }
        public int state { get; set; }
        public string field0015 { get; set; }
        public string field0014 { get; set; }
        public string field0009 { get; set; }
        public string field0010 { get; set; }
        /// <summary>
        /// Only Id, UserName from field0015 and the two dates from field0009 and field0010 are
        /// filled, tagged as OaData3.
        /// </summary>
        public OaPersonModel ToPersonModel()
        {
            OaPersonModel oaPerson = new OaPersonModel()
            {
                Id = id,
                UserName = field0015 ,
                BeginDate = field0009 ,
                EndDate = field0010,
                OaType=OaDataType.OaData3
            };
            return oaPerson;
        }
    }

    /// <summary>
    /// Vehicle cancellation form. Like the issue form, it reads the phone from tel, but applicant
    /// comes from field0006 and the plate from field0015 and field0018.
    /// </summary>
    public class OaData4Model     //车辆注销
    {
        public long id { get; set; }
        public int state { get; set; }
        public string field0006 { get; set; }
        public string field0015 { get; set; }
        public string field0018 { get; set; }
        public string field0009 { get; set; }
        public string field0010 { get; set; }
        public string tel { get; set; }
        public int autoId { get; set; }
        public OaCarModel ToCarModel()
        {
            OaCarModel oa = new OaCarModel()
            {
                Id = this.id,
                Applicant = this.field0006,
                Tel = this.tel,
                PlateNo = this.field0015,
                PlateType = this.field0018,
                BeginDate = this.field0009,
                EndDate = this.field0010,
                GrantID = this.autoId,
                OaType=OaDataType.OaData4
            };
            return oa;
        }
    }

    /// <summary>
    /// Transport certificate renewal form. It uses the same columns as OaData2Model for applicant,
    /// plate and dates (field0006–0008, field0028–0029) but reads the phone from tel instead of
    /// field0010.
    /// </summary>
    public class OaData5Model   //运输证 换发
    {
        public long id { get; set; }
        public int state { get; set; }
        public string field0006 { get; set; }
        public string field0007 { get; set; }
        public string field0008 { get; set; }
        public string field0028 { get; set; }
        public string field0029 { get; set; }
        public string tel { get; set; }
        public int autoId { get; set; }
        public OaCarModel ToCarModel()
        {
            OaCarModel oa = new OaCarModel()
            {
                Id = this.id,
                Applicant = this.field0006,
                Tel = this.tel,
                PlateNo = this.field0007,
                PlateType = this.field0008,
                BeginDate = this.field0028,
                EndDate = this.field0029,
                GrantID = this.autoId,
                OaType=OaDataType.OaData5
            };
            return oa;
        }
    }

    /// <summary>
    /// Vehicle maintenance form. The phone comes from field0022 and the dates from field0025 and
    /// field0026, while applicant and plate use field0006, field0015 and field0018 as in the
    /// cancellation form.
    /// </summary>
    public class OaData6Model   //车辆检修
    {
        public long id { get; set; }
        public int state { get; set; }
        public string field0006 { get; set; }
        public string field0015 { get; set; }
        public string field0018 { get; set; }
        public string field0022 { get; set; }
        public string field0025 { get; set; }
        public string field0026 { get; set; }
        public int autoId { get; set; }
        public OaCarModel ToCarModel()
        {
            OaCarModel oa = new OaCarModel()
            {
                Id = this.id,
                Applicant = this.field0006,
                Tel = this.field0022,
                PlateNo = this.field0015,
                PlateType = this.field0018,
                BeginDate = this.field0025,
                EndDate = this.field0026,
                GrantID = this.autoId,
                OaType=OaDataType.OaData6
            };
            return oa;
        }
    }

    /// <summary>
    /// Change registration form. Four consecutive columns, field0003 to field0006, give applicant,
    /// phone, plate number and plate type in that order. The dates come from field0018 and
    /// field0019.
    /// </summary>
    public class OaData7Model    //变更登记
    {
        public long id { get; set; }
        public int state { get; set; }
        public string field0003 { get; set; }
        public string field0004 { get; set; }
        public string field0005 { get; set; }
        public string field0006 { get; set; }
        public string field0018 { get; set; }
        public string field0019 { get; set; }
        public int autoId { get; set; }
        public OaCarModel ToCarModel()
        {
            OaCarModel oa = new OaCarModel()
            {
                Id = this.id,
                Applicant = this.field0003,
                Tel = this.field0004,
                PlateNo = this.field0005,
                PlateType = this.field0006,
                BeginDate = this.field0018,
                EndDate = this.field0019,
                GrantID = this.autoId,
                OaType=OaDataType.OaData7
            };
            return oa;
        }
    }
    #endregion
}
