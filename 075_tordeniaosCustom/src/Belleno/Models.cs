/*
 * Defines the data models for the Belleno platform: a generic response with a status code, a
 * message and untyped data, plus command payloads that push or delete tenants and faces on a list
 * of device codes. BellenoRequestParams carries the push URL and product code used for an
 * operation. Each push or delete payload carries a command id and a device code list.
 * BellenoInsStateAsync reports a command's state back as the string "0", "1" or "2" for pending,
 * success or failure. String properties start as empty strings and lists as empty lists, so a
 * fresh instance has no nulls except Msg and Data.
 */
using tordenia.os.CATone;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
    /// 杭州公租房平台响应数据模型
    /// </summary>
    public class BellenoResponse
    {

        /// <summary>
        /// 状态码(0为成功，其它为失败)
        /// </summary>
        public int Code { get; set; } = 0;

        /// <summary>
        /// 返回消息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 响应数据部分
        /// </summary>
        public object Data { get; set; }


        /// <summary>
        /// Sets code and message and leaves Data null; the class has no parameterless constructor,
        /// so every instance is built through one of these two with an explicit code.
        /// </summary>
        public BellenoResponse(int code, string msg)
        {
            // Replaces the initializer value of 0, which its doc marks as success; any other code
            // means failure.
            Code = code;
            // Msg may be null; nothing here checks it.
            Msg = msg;
        }

        /// <summary>
        /// Same as the two-argument form but also stores the payload; Data is typed as object, so
        /// whatever reference the caller passes is held until GetData or a serializer reads it.
        /// </summary>
        public BellenoResponse(int code, string msg, object data)
        {
            Code = code;
            Msg = msg;
            Data = data;
        }




    }
    /// <summary>
    /// 与浙江杭州公租房各操作时的对接参数
    /// </summary>
    public class BellenoRequestParams
    {
        /// <summary>
        /// 第三方推送url
        /// </summary>
        [DefaultValue("")]
        public string Url { get; set; } = "";
        /// <summary>
        /// 第三方产品设置编号
        /// </summary>
        [DefaultValue("")]
        public string ProductCode { get; set; } = "";
    }
    /// <summary>
    /// 杭州公租房认证推送数据模型
    /// </summary>
    public class BellenoIdentifyIssue : BellenoResponse
    {
        /// <summary>
        /// Only forwards code and message to the base; CommandId, DeviceCodes and Tenants keep
        /// their empty defaults and must be set afterwards.
        /// </summary>
        public BellenoIdentifyIssue(int code, string msg) : base(code, msg)
        {
        }

        /// <summary>
        /// The payload goes into Data, not into Tenants, so Tenants stays an empty list unless it
        /// is filled separately.
        /// </summary>
        public BellenoIdentifyIssue(int code, string msg, object data) : base(code, msg, data)
        {
        }

        /// <summary>
        /// 指令编号
        /// </summary>
        [DefaultValue("")]
        public string CommandId { get; set; } = "";
        /// <summary>
        /// 发卡终端控制器编号列表
        /// </summary>
        public List<string> DeviceCodes { get; set; } = new List<string>();
        /// <summary>
        /// 住户列表
        /// </summary>
        public List<Tenants> Tenants { get; set; } = new List<Tenants>();
        /// <summary>
        /// Serializes only Data through ObjectFactory.JsonSerializeNoFormat; CommandId, DeviceCodes
        /// and Tenants are not part of the returned text. If the two-argument constructor was used
        /// and Data was never assigned, null is what gets passed in.
        /// </summary>
        public string GetData()
        {
            return Util.ObjectFactory.JsonSerializeNoFormat(Data);
        }
    }
    /// <summary>
    /// 杭州公租房住户数据推送数据模型
    /// </summary>
    public class BellenoResidentsIssue
    {
        /// <summary>
        /// 指令编号
        /// </summary>
        [DefaultValue("")]
        public string CommandId { get; set; } = "";
        /// <summary>
        /// 发卡终端控制器编号列表
        /// </summary>
        public List<string> DeviceCodes { get; set; } = new List<string>();
        /// <summary>
        /// 住户列表
        /// </summary>
        public List<Tenants> Tenants { get; set; } = new List<Tenants>();

    }
    /// <summary>
    /// 住户信息
    /// </summary>
    public class Tenants
    {

        /// <summary>
        /// Starts every string field as an empty string and IsEnabled as true, so a new tenant is
        /// enabled with all other fields blank. The DefaultValue attributes name the same empty
        /// string, which lets a serializer set to skip default values leave blank fields out.
        /// CardType and Gender hold numeric codes as text, for example "1" for an identity card or
        /// for male. Start and End are plain strings, and nothing here parses them as dates.
        /// </summary>
        public Tenants()
        {
        }

        /// <summary>
        /// 住户编号
        /// </summary>
        [DefaultValue("")]
        public string TenantCode { get; set; } = "";
        /// <summary>
        /// 住户名
        /// </summary>
        [DefaultValue("")]
        public string FullName { get; set; } = "";
        /// <summary>
        /// 生效开始时间
        /// </summary>
        [DefaultValue("")]
        public string Start { get; set; } = "";
        /// <summary>
        /// 生效结束时间
        /// </summary>
        [DefaultValue("")]
        public string End { get; set; } = "";
        /// <summary>
        /// 是否启用，true-是，false-否
        /// </summary>
        public bool IsEnabled { get; set; } = true;
        /// <summary>
        /// 住户类型
        /// </summary>
        [DefaultValue("")]
        public string VipLevle { get; set; } = "";
        /// <summary>
        /// 证件类型，1-身份证，2-港澳通行证，3-学生证，4-军官证，5-厂区证
        /// </summary>
        [DefaultValue("")]
        public string CardType { get; set; } = "";
        /// <summary>
        /// 证件编号
        /// </summary>
        [DefaultValue("")]
        public string CardNumber { get; set; } = "";
        /// <summary>
        /// 手机号码
        /// </summary>
        [DefaultValue("")]
        public string Mobile { get; set; } = "";
        /// <summary>
        /// 证件地址
        /// </summary>
        [DefaultValue("")]
        public string Address { get; set; } = "";
        /// <summary>
        /// 性别，1-男，2-女
        /// </summary>
        [DefaultValue("")]
        public string Gender { get; set; } = "";
        /// <summary>
        /// 民族
        /// </summary>
        [DefaultValue("")]
        public string Nation { get; set; } = "";
        /// <summary>
        /// 紧急联系人
        /// </summary>
        [DefaultValue("")]
        public string UrgentFullName { get; set; } = "";
        /// <summary>
        /// 紧急联系人电话
        /// </summary>
        [DefaultValue("")]
        public string UrgentMobile { get; set; } = "";
        /// <summary>
        /// 备用联系人
        /// </summary>
        [DefaultValue("")]
        public string SpareFullName { get; set; } = "";
        /// <summary>
        /// 备用联系人电话
        /// </summary>
        [DefaultValue("")]
        public string SpareMobile { get; set; } = "";
        /// <summary>
        /// 图片base64
        /// </summary>
        [DefaultValue("")]
        public string Img { get; set; } = "";
        /// <summary>
        /// 会员等级编号
        /// </summary>
        [DefaultValue("")]
        public string MemberLevelCode { get; set; } = "";
        /// <summary>
        /// 会员等级名称
        /// </summary>
        [DefaultValue("")]
        public string MemberLevelName { get; set; } = "";
    }
    /// <summary>
    /// 杭州公租房住户删除数据模型
    /// </summary>
    public class BellenoResidentsDeleteIssue
    {
        /// <summary>
        /// 指令编号
        /// </summary>
        [DefaultValue("")]
        public string CommandId { get; set; } = "";
        /// <summary>
        /// 发卡终端控制器编号列表
        /// </summary>
        public List<string> DeviceCodes { get; set; } = new List<string>();
        /// <summary>
        /// 住户编号列表(从第三方平台同步过来的)
        /// </summary>
        public List<string> TenantCodes { get; set; } = new List<string>();
    }
    /// <summary>
    /// 杭州公租房人脸数据推送数据模型
    /// </summary>
    public class BellenoFaceIssue
    {
        /// <summary>
        /// 指令编号
        /// </summary>
        [DefaultValue("")]
        public string CommandId { get; set; } = "";
        /// <summary>
        /// 发卡终端控制器编号列表
        /// </summary>
        public List<string> DeviceCodes { get; set; } = new List<string>();
        /// <summary>
        /// 人脸列表
        /// </summary>
        public List<Face> Faces { get; set; } = new List<Face>();
    }
    /// <summary>
    /// 人脸
    /// </summary>
    public class Face
    {
        /// <summary>
        /// Uses the same empty-string defaults as Tenants but holds one face per entry. FaceImg and
        /// FaceCode are base64 text kept as strings, and the entry is tied to its tenant only
        /// through TenantCode.
        /// </summary>
        public Face()
        {
        }

        /// <summary>
        /// 住户编号
        /// </summary>
        [DefaultValue("")]
        public string TenantCode { get; set; } = "";
        /// <summary>
        /// 住户名
        /// </summary>
        [DefaultValue("")]
        public string FullName { get; set; } = "";
        /// <summary>
        /// 生效开始时间
        /// </summary>
        [DefaultValue("")]
        public string Start { get; set; } = "";
        /// <summary>
        /// 生效结束时间
        /// </summary>
        [DefaultValue("")]
        public string End { get; set; } = "";
        /// <summary>
        /// 手机号码
        /// </summary>
        [DefaultValue("")]
        public string Mobile { get; set; } = "";
        /// <summary>
        /// 脸型图片base64
        /// </summary>
        [DefaultValue("")]
        public string FaceImg { get; set; } = "";
        /// <summary>
        /// 人脸特征值base64
        /// </summary>
        [DefaultValue("")]
        public string FaceCode { get; set; } = "";
    }
    /// <summary>
    /// 杭州公租房人脸数据删除数据模型
    /// </summary>
    public class BellenoFaceDeleteIssue
    {
        /// <summary>
        /// 指令编号
        /// </summary>
        [DefaultValue("")]
        public string CommandId { get; set; } = "";
        /// <summary>
        /// 发卡终端控制器编号列表
        /// </summary>
        public List<string> DeviceCodes { get; set; } = new List<string>();
        /// <summary>
        /// 人脸列表
        /// </summary>
        public List<TenantFace> TenantFaces { get; set; } = new List<TenantFace>();
    }
    /// <summary>
    /// 住户人脸信息
    /// </summary>
    public class TenantFace
    {
        /// <summary>
        /// Groups face codes under one tenant code for the face delete payload; FaceCodes starts as
        /// an empty list and is never null unless it is assigned null.
        /// </summary>
        public TenantFace()
        {
        }

        /// <summary>
        /// 住户编号
        /// </summary>
        [DefaultValue("")]
        public string TenantCode { get; set; } = "";
        /// <summary>
        /// 人脸编号列表
        /// </summary>
        public List<string> FaceCodes { get; set; } = new List<string>();
    }
    /// <summary>
    /// 杭州公租房指令状态异步回调模型
    /// </summary>
    public class BellenoInsStateAsync
    {
        /// <summary>
        /// 指令编号，通过接口发送的指令时，平台会提供一个指令ID，控制器可以只返回指令ID，也可以返回指令ID和具体数据
        /// </summary>
        [DefaultValue("")]
        public string CommandId { get; set; } = "";
        /// <summary>
        /// 执行状态（0-待执行，1-执行成功，2-执行失败）
        /// </summary>
        [DefaultValue("")]
        public string State { get; set; } = ""; ////0.待执行 /1.执行成功 /2.执行失败    
    }
}
