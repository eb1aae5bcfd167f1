/*
 * Defines the JSON message shapes exchanged with the face-recognition access device, plus one
 * helper for converting between them. Most requests follow one envelope: a "password" key beside a
 * "data" key that holds a payload object, such as a whitelist entry, a time, a reboot or network
 * setting, or a photo to compare. Schedules nest several levels deep: a time-group request holds
 * TimeGroup items, each holds DayTimes per weekday, and each of those holds Start/End pairs; the
 * special-date variant nests SpecialTimeGroup and date beans in the same way. Incoming records,
 * such as identify callbacks, snapshot results and whitelist rows, are flat key sets.
 * Newtonsoft.Json honours the DataContract/DataMember attributes, so each DataMember Name is the
 * exact wire key, and members marked EmitDefaultValue=false are left out of the output while they
 * hold their default value, such as null strings or an int TimeGroupId of 0.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

using System.Runtime.Serialization;



namespace TordeNia.CardSystem.Server.Communicate.WZHY
{
    #region 实体类

    /// <summary>
    /// 比对照片
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYCheckFacePictures
    {
        //设备密码
        [DataMember(Name = "password")]
        public string Password { set; get; }

        //参数
        [DataMember(Name = "data")]
        public WZHYCheckFacePicture Data { set; get; }
    }

    /// <summary>
    /// 设备白名单
    /// </summary>
    [SerializableAttribute, DataContract]
    public class DeviceWhiteListDetail
    {
        // 获得位置  人员类型 must 必须是
        [DataMember(Name = "usertype", IsRequired = false, EmitDefaultValue = false)]
        public string Usertype { set; get; }

        // 获得位置  姓名 must 
        [DataMember(Name = "name", IsRequired = false, EmitDefaultValue = false)]
        public string Name { set; get; }

        // 获得位置  性别 must 
        [DataMember(Name = "sex", IsRequired = false, EmitDefaultValue = false)]
        public string Sex { set; get; }

        // 获得位置  民族 must 
        [DataMember(Name = "nation", IsRequired = false, EmitDefaultValue = false)]
        public string Nation { set; get; }

        // 获得位置  身份证件 must 必须是
        [DataMember(Name = "idno", IsRequired = false, EmitDefaultValue = false)]
        public string Idno { set; get; }

        // 获得位置  卡号 must  卡设备必须添加
        [DataMember(Name = "icno", IsRequired = false, EmitDefaultValue = false)]
        public string Icno { set; get; }

        // 获得位置  身份证件有效期 must  必须是
        [DataMember(Name = "peoplestartdate", IsRequired = false, EmitDefaultValue = false)]
        public string Peoplestartdate { set; get; }

        // 获得位置  身份证件到期日 must  必须是
        [DataMember(Name = "peopleenddate", IsRequired = false, EmitDefaultValue = false)]
        public string Peopleenddate { set; get; }

        // 获得位置  签发机关 must 
        [DataMember(Name = "idissue", IsRequired = false, EmitDefaultValue = false)]
        public string Idissue { set; get; }

        // 获得位置  地址 must 
        [DataMember(Name = "idaddress", IsRequired = false, EmitDefaultValue = false)]
        public string Idaddress { set; get; }

        // 获得位置  时间组 1-8 
        [DataMember(Name = "TimeGroupId", IsRequired = false, EmitDefaultValue = false)]
        public int TimeGroupId { set; get; }

        // 获得位置  人员基于（Base64）格式照片 can 
        [DataMember(Name = "register_base64", IsRequired = false, EmitDefaultValue = false)]
        public string RegisterBase64 { set; get; }
    }

    /// <summary>
    /// 删除照片
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDelete
    {
        //设备密码
        [DataMember(Name = "password")]
        public string Password { set; get; }

        //返回数据
        [DataMember(Name = "data")]
        public WZHYDeleteDeviceWhiteList Data { set; get; }
    }

    /// <summary>
    /// 设备抓拍照片返回值
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYGetDeviceSnapFaceResult
    {
        //结果说明
        [DataMember(Name = "message")]
        public string Message { set; get; }

        //结果编码：0表示指令执行成功
        [DataMember(Name = "result")]
        public int Result { set; get; }

        //返回数据
        [DataMember(Name = "data", EmitDefaultValue = false, IsRequired = false)]
        public WZHYDeviceSnapPicture Data { set; get; }
    }

    /// <summary>
    /// 根据员工编号查找白名单
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDeviceWhiteListDetailByIdNum
    {
        //设备密码
        [DataMember(Name = "password")]
        public string Password { set; get; }

        //参数
        [DataMember(Name = "data")]
        public WZHYDeviceWhiteListDetailByIdNumData Data { set; get; }
    }

    /// <summary>
    /// 根据员工编号查找白名单数据
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDeviceWhiteListDetailByIdNumData
    {
        //身份证号
        [DataMember(Name = "employee_number")]
        public string EmployeeNumber { set; get; }
    }

    /// <summary>
    /// 设置设备时间
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYSetDeviceTime
    {
        //设备密码
        [DataMember(Name = "password")]
        public string Password { set; get; }

        //参数
        [DataMember(Name = "data")]
        public WZHYTime Data { set; get; }
    }

    /// <summary>
    /// 重启设备
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYSetDeviceReboot
    {
        //设备密码
        [DataMember(Name = "password")]
        public string Password { set; get; }

        //参数
        [DataMember(Name = "data")]
        public WZHYDeviceReboot Data { set; get; }
    }

    /// <summary>
    /// 设置设备参数
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYSetDeviceParameter
    {
        //设备密码
        [DataMember(Name = "password")]
        public string Password { set; get; }

        //参数
        [DataMember(Name = "data")]
        public WZHYDeviceParameter Data { set; get; }
    }

    /// <summary>
    /// 设置设备网络
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYSetDeviceNetwork
    {
        //设备密码
        [DataMember(Name = "password")]
        public string Password { set; get; }

        //参数
        [DataMember(Name = "data")]
        public WZHYDeviceNetwork Data { set; get; }
    }

    /// <summary>
    /// Static holder for the conversion helper below; it keeps no state, so calls can be made from
    /// any thread without setup or ordering.
    /// </summary>
    public static class WZHYUtil
    {
        /// <summary>
        /// Copies data from one contract type into another by matching wire keys rather than C#
        /// property names, so two classes that share DataMember Names exchange those values even
        /// when their properties are named differently. For example, converting a
        /// WZHYDeviceWhiteListData into a DeviceWhiteListDetail carries "usertype", "name", "sex",
        /// "nation", "idno", "icno", "peoplestartdate", "peopleenddate", "idaddress", "TimeGroupId"
        /// and "register_base64" across. It drops "employee_number", "telephone", "QRcode" and the
        /// other keys the target lacks. "idstartdate" is not copied into Peoplestartdate, because
        /// the keys differ. The new() constraint limits T to types with a public parameterless
        /// constructor.
        /// </summary>
        public static T ConvertObject<T>(object asObject) where T : new()
        {
            // Serializing first turns asObject into a JSON string keyed by its DataMember Names. A
            // null reference property without EmitDefaultValue=false is written as an explicit
            // null. One marked EmitDefaultValue=false is left out while it holds its default, so a
            // TimeGroupId of 0 on DeviceWhiteListDetail never appears in the text. If asObject
            // itself is null, the text is the literal null, and the next step then yields
            // default(T), which is null for these classes.
            var j = JsonConvert.SerializeObject(asObject);
            // Under default settings, JSON keys with no matching member in T are ignored, and
            // members of T with no matching key keep whatever the parameterless constructor left,
            // usually null or 0. Values are converted to the target member type, so a string such
            // as "1" under "TimeGroupId" can fill an int property. A value that cannot be
            // converted, such as text that is not a number going into an int, makes this call
            // throw instead of returning a partly filled object.
            var t = JsonConvert.DeserializeObject<T>(j);
            // The returned object is built entirely from the JSON text, so it and every nested
            // object or list inside it are new instances; later changes to the result do not reach
            // the source object, and changes to the source do not reach the result.
            return t;
        }
    }

    /// <summary>
    /// ICID卡号
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDeviceIcidNumber
    {
        //卡号(ICID)
        [DataMember(Name = "icidNumber")]
        public string IcidNumber { set; get; }
    }

    /// <summary>
    /// 单个删除白名单
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDeleteDeviceWhiteList
    {
        //身份证号
        [DataMember(Name = "employee_number")]
        public string EmployeeNumber { set; get; }

        //人员类型
        [DataMember(Name = "usertype")]
        public string Usertype { set; get; }
    }

    /// <summary>
    /// 删除白名单所有
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYAllDeviceIdWhiteList
    {
        //返回数据
        [DataMember(Name = "idList")]
        public List<string> IdNumList { set; get; }
    }

    /// <summary>
    /// 设备日志下载参数
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDeviceLog
    {
        //设备类型
        [DataMember(Name = "devType")]
        public string DevType { set; get; }
    }

    /// <summary>
    /// 回调数据
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYCallBackData
    {
        //唯一标识
        [DataMember(Name = "id")]
        public string Id { set; get; }

        //	设备唯一性标示，MAC地址 
        [DataMember(Name = "Mac_addr")]
        public string Macaddr { set; get; }

        //车辆通过时间 20170917T095339+0800
        [DataMember(Name = "time")]
        public string Time { set; get; }

        //设备名称 
        [DataMember(Name = "devicename", IsRequired = false, EmitDefaultValue = false)]
        public string Devicename { set; get; }

        //安装位置，要与web设置的一致，否则会报MAC地址不匹配 
        [DataMember(Name = "location", IsRequired = false, EmitDefaultValue = false)]
        public string Location { set; get; }

        //进出方向 
        [DataMember(Name = "inout", IsRequired = false, EmitDefaultValue = false)]
        public int Inout { set; get; }

        //员工号=身份证号 
        [DataMember(Name = "employee_number")]
        public string EmployeeNumber { set; get; }

        //姓名
        [DataMember(Name = "name")]
        public string Name { set; get; }

        //性别 
        [DataMember(Name = "sex", IsRequired = false, EmitDefaultValue = false)]
        public string Sex { set; get; }

        //民族 
        [DataMember(Name = "nation", IsRequired = false, EmitDefaultValue = false)]
        public string Nation { set; get; }

        //身份证 
        [DataMember(Name = "idNum", IsRequired = false, EmitDefaultValue = false)]
        public string IdNum { set; get; }

        //工卡号 
        [DataMember(Name = "icNum", IsRequired = false, EmitDefaultValue = false)]
        public string IcNum { set; get; }

        //电话 
        [DataMember(Name = "telephone", IsRequired = false, EmitDefaultValue = false)]
        public string Telephone { set; get; }

        //通行方式 
        [DataMember(Name = "IdentifyType")]
        public int IdentifyType { set; get; }

        //设备认证状态 
        [DataMember(Name = "resultStatus")]
        public int ResultStatus { set; get; }

        //识别人脸图片 
        [DataMember(Name = "face_base64")]
        public string FaceBase64 { set; get; }

        //证件照片 
        [DataMember(Name = "templatePhoto", IsRequired = false, EmitDefaultValue = false)]
        public string TemplatePhoto { set; get; }
    }

    /// <summary>
    /// 时间组合
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDeviceAccessSpecialTimeGroup
    {
        //密码
        [DataMember(Name = "password")]
        public string Password { set; get; }

        // 获得位置  [{"SpecialTimeGroupId":"1","SpecialTimeGroupData":[{"Start":"2017-10-08 00:00:00","End":"2017-10-08 23:59:59","PassStatus":"2"}]}] must 
        [DataMember(Name = "data")]
        public List<SpecialTimeGroup> Data { set; get; }
    }

    /// <summary>
    /// 指定时间权限
    /// </summary>
    [SerializableAttribute, DataContract]
    public class SpecialTimeGroup
    {
        // 获得位置  1-10 must 
        [DataMember(Name = "SpecialTimeGroupId")]
        public string TimeGroupId { set; get; }

        // 获得位置  每日时间 0表示不通过 2表示通过 must 
        [DataMember(Name = "SpecialTimeGroupData")]
        public List<DeviceAccessSpecialTimeGroupTimesBean> SpecialTimeGroupData { set; get; }
    }

    /// <summary>
    /// 指定日期时间权限
    /// </summary>
    [SerializableAttribute, DataContract]
    public class DeviceAccessSpecialTimeGroupTimesBean
    {
        // 获得位置  开始时间 must 
        [DataMember(Name = "Start")]
        public long Start { set; get; }

        // 获得位置  结束时间 must 
        [DataMember(Name = "End")]
        public long End { set; get; }

        // 获得位置  通过状态 must 
        [DataMember(Name = "PassStatus")]
        public int PassStatus { set; get; }
    }

    /// <summary>
    /// 比对照片数据
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYCheckFacePicture
    {
        //图片转为base64编码
        [DataMember(Name = "register_base64")]
        public string RegisterBase64 { set; get; }
    }


    /// <summary>
    /// 全天时间组合
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDeviceTimeAccessGroups
    {
        //密码
        [DataMember(Name = "password")]
        public string Password { set; get; }

        // 获得位置  [{"TimeGroupId":"1","TimeGroup":[{"WeekIndex":"1","Times":[{"Start":"00:00","End":"23:00"}]}]}] must 
        [DataMember(Name = "data")]
        public List<TimeGroup> Data { set; get; }


    }

    /// <summary>
    /// 全天时间组合
    /// </summary>
    [SerializableAttribute, DataContract]
    public class TimeGroup
    {
        // 获得位置  1-10 must 
        [DataMember(Name = "TimeGroupId")]
        public string TimeGroupId { set; get; }

        // 获得位置  每日时间 must 
        [DataMember(Name = "TimeGroup")]
        public List<DayTimes> DayTimes { set; get; }

    }

    /// <summary>
    /// 每日时间
    /// </summary>
    [SerializableAttribute, DataContract]
    public class DayTimes
    {

        // 获得位置  周几 must 
        [DataMember(Name = "WeekIndex")]
        public string WeekIndex { set; get; }

        // 获得位置  时间 must 
        [DataMember(Name = "Times")]
        public List<WZHYDeviceTimeAccessGroupsTimesBean> Times { set; get; }
    }

    /// <summary>
    /// 时分
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDeviceTimeAccessGroupsTimesBean
    {

        // 获得位置  开始时间 must 
        [DataMember(Name = "Start")]
        public string Start { set; get; }

        // 获得位置  结束时间 must 
        [DataMember(Name = "End")]
        public string End { set; get; }
    }

    /// <summary>
    /// 设置实时识别信息推送
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYSetIdentifyCallBck
    {
        //设备密码
        [DataMember(Name = "password")]
        public string Password { set; get; }

        //是否开启实时通行信息推送：0为关闭，1为开启
        [DataMember(Name = "platformEnable")]
        public int PlatformEnable { set; get; }

        //平台服务器 的 IP 地址和端口号（"127.0.0.1:8080"）
        [DataMember(Name = "platformIp")]
        public string PlatformIp { set; get; }
    }

    /// <summary>
    /// 查看白名单所有
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDeviceWhiteList
    {
        //密码
        [DataMember(Name = "password")]
        public string Password { set; get; }

        //白名单总数
        [DataMember(Name = "totalnum")]
        public int Totalnum { set; get; }

        //白名单当前数
        [DataMember(Name = "currentnum")]
        public int Currentnum { set; get; }

        //返回数据
        [DataMember(Name = "data")]
        public WZHYDeviceWhiteListData Data { set; get; }

    }

    /// <summary>
    /// 单条
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDeviceWhiteListData
    {
        //员工类型
        [DataMember(Name = "usertype")]
        public string Usertype { set; get; }

        //员工编号
        [DataMember(Name = "employee_number")]
        public string EmployeeNumber { set; get; }

        //员工姓名
        [DataMember(Name = "name")]
        public string Name { set; get; }

        //播报名字
        [DataMember(Name = "playname")]
        public string Playname { set; get; }

        //性别
        [DataMember(Name = "sex")]
        public string Sex { set; get; }

        //民族
        [DataMember(Name = "nation")]
        public string Nation { set; get; }

        //电话号码
        [DataMember(Name = "telephone")]
        public string Telephone { set; get; }

        //身份证号码
        [DataMember(Name = "idno")]
        public string Idno { set; get; }

        //卡号
        [DataMember(Name = "icno")]
        public string Icno { set; get; }

        //卡号2
        [DataMember(Name = "icno2")]
        public string Icno2 { set; get; }

        //卡号3
        [DataMember(Name = "icno3")]
        public string Icno3 { set; get; }

        //卡号4
        [DataMember(Name = "icno4")]
        public string Icno4 { set; get; }

        //地址
        [DataMember(Name = "idaddress")]
        public string Idaddress { set; get; }

        //身份证有效期
        [DataMember(Name = "idstartdate")]
        public string Idstartdate { set; get; }

        //身份证到期日
        [DataMember(Name = "idenddate")]
        public string Idenddate { set; get; }

        //人证一致有效期  
        [DataMember(Name = "peoplestartdate")]
        public string Peoplestartdate { set; get; }

        //人证一致到期日
        [DataMember(Name = "peopleenddate")]
        public string Peopleenddate { set; get; }

        //二维码
        [DataMember(Name = "QRcode")]
        public string QRcode { set; get; }

        //公司
        [DataMember(Name = "company")]
        public string Company { set; get; }

        //部门
        [DataMember(Name = "department")]
        public string Department { set; get; }

        //是否切换比对算法
        [DataMember(Name = "passAlgo")]
        public bool PassAlgo { set; get; }

        //时间组
        [DataMember(Name = "TimeGroupId")]
        public int TimeGroupId { set; get; }

        //特殊时间组
        [DataMember(Name = "SpecialGroupId")]
        public int SpecialGroupId { set; get; }

        //人脸照片
        [DataMember(Name = "register_base64")]
        public string RegisterBase64 { set; get; }

    }

    /// <summary>
    /// 时间
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYTime
    {
        //时间
        [DataMember(Name = "time")]
        public string Time { set; get; }
    }

    /// <summary>
    /// 设备抓拍照片
    /// </summary>
    [SerializableAttribute, DataContract]
    public class WZHYDeviceSnapPicture
    {
        //抓拍图片(Base64)
        [DataMember(Name = "snapFaceBase64")]
        public string SnapPicBase64 { set; get; }
    }
    #endregion
}
