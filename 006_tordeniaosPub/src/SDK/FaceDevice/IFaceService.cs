using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    /// <summary>
    /// 海康人脸设备std业务接口
    /// Face terminal adapter. It parses requests the terminals post over HTTP and sends commands to
    /// a terminal addressed by ip, port, password and devid. Several calls return the terminal's
    /// raw JSON as a JObject.
    /// </summary>
    public interface IFaceService
    {
        #region 设备注册上传车辆信息
        /// <summary>
        /// 解析授权码
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        QrcodeRequest ParseQrcodeRequest(HttpContext context);
        /// <summary>
        /// 解析卡号
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        CardRequest ParseCardRequest(HttpContext context, bool cardReverse);
        /// <summary>
        /// 解析人脸验证
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse);
        /// <summary>
        /// 解析黑名单
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context);
        #endregion

        #region 人脸设备
        /// <summary>
        /// 远程开闸
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">pwd</param>
        /// <returns></returns>
        bool OpenDoor(string ip, int port, string pwd, string devid);
        /// <summary>
        /// 添加人脸到设备
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">pwd</param>
        /// <param name="name">名字</param>
        /// <param name="idcard">身份证</param>
        /// <param name="imgdata">照片</param>
        /// <param name="uuid">uuid</param>
        /// <returns></returns>
        JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid);
        /// <summary>
        /// Same as the nine-argument AddPerson plus a validity window, but with no card number,
        /// user number, gender, tempvalid, person type, phone or cardReverse. Every device call
        /// here takes ip, port, pwd and devid on each call, so no connection is held between calls.
        /// The result is the device's reply as a JObject, which the caller must inspect for
        /// success. The three overloads differ only in argument count (9, 11 and 18). In the
        /// 18-argument form cardno sits between name and idcard, and all of them are strings.
        /// Moving a call from a short form to the long one without adding cardno therefore shifts
        /// idcard into the card slot and still compiles. The 11-argument form cannot express
        /// tempvalid, so a long-term entry needs the full form.
        /// </summary>
        JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime);
        /// <summary>
        /// 添加人脸到设备
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">pwd</param>
        /// <param name="name">名字</param>
        /// <param name="cardno">卡号</param>
        /// <param name="idcard">身份证</param>
        /// <param name="imgdata">照片</param>
        /// <param name="uuid">uuid</param>
        /// <param name="userno">userno</param>
        /// <param name="gender">性别</param>
        /// <param name="tempvalid">0为长期</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="expriytime">结束时间</param>
        /// <param name="persontype">person_type</param>
        /// <param name="telnumber">电话号码</param>
        /// <param name="cardReverse">刷卡是否反序</param>
        /// <returns></returns>
        JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse);
        /// <summary>
        /// 修改设备人脸
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">pwd</param>
        /// <param name="name">名字</param>
        /// <param name="idcard">身份证</param>
        /// <param name="imgdata">照片</param>
        /// <param name="uuid">uuid</param>
        /// <returns></returns>
        JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid);
        /// <summary>
        /// Mirrors AddPerson argument for argument in all three overloads, so the same positional
        /// rule applies: in the 18-argument form cardno comes right after name. cardReverse should
        /// match the value passed to ParseCardRequest and ParseFaceVerifyRequest, since those parse
        /// card data with the same flag. Unlike DeleteAllPersons, SetTime and OpenDoor, which
        /// return a bool, DeletePerson and DeletePersonList return the raw JObject.
        /// ValidateFacePhoto, TestConn and SetFactoryDefault take no devid.
        /// </summary>
        JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime);
        /// <summary>
        /// 修改设备人脸
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">pwd</param>
        /// <param name="name">名字</param>
        /// <param name="cardno">卡号</param>
        /// <param name="idcard">身份证</param>
        /// <param name="imgdata">照片</param>
        /// <param name="uuid">uuid</param>
        /// <param name="userno">userno</param>
        /// <param name="gender">性别</param>
        /// <param name="tempvalid">0为长期</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="expriytime">结束时间</param>
        /// <param name="persontype">person_type</param>
        /// <param name="telnumber">电话号码</param>
        /// <param name="cardReverse">刷卡是否反传</param>
        /// <returns></returns>
        JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse);
        /// <summary>
        /// 删除所有人脸
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">pwd</param>
        /// <returns></returns>
        bool DeleteAllPersons(string ip, int port, string pwd, string devid);
        /// <summary>
        /// 删除某个人脸
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">pwd</param>
        /// <param name="devid"></param>
        /// <param name="uuid">uuid</param>
        /// <returns></returns>
        JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid);
        /// <summary>
        /// 批量删除用户
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="totalNum"></param>
        /// <param name="uuidList"></param>
        /// <returns></returns>
        JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList);
        /// <summary>
        /// 抓拍图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        FaceSnapResponse Snap(FaceSnapRequest request);
        /// <summary>
        /// 校验照片格式
        /// </summary>
        /// <param name="facePhoto"></param>
        /// <returns></returns>
        bool ValidateFacePhoto(string ip, int port, string pwd, string facePhoto);
        /// <summary>
        /// 测试连接
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">pwd</param>
        /// <returns></returns>
        JObject TestConn(string ip, int port, string pwd);
        /// <summary>
        /// 同步时间
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">pwd</param>
        /// <returns></returns>
        bool SetTime(string ip, int port, string pwd, string devid, DateTime time);
        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">pwd</param>
        /// <returns></returns>
        JObject SetFactoryDefault(string ip, int port, string pwd);
        /// <summary>
        /// 下载卡口图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string DownloadImg(FaceImgDownloadRequest request);
        /// <summary>
        /// 添加权限策略
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="faceAccessStrategy"></param>
        /// <returns></returns>
        JObject AddStrategy(string ip, int port, string pwd, string devid, FaceAccessStrategy faceAccessStrategy);
        /// <summary>
        /// 设置人员权限绑定策略
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="strategy"></param>
        /// <returns></returns>
        JObject BindStrategy(string ip, int port, string pwd, string devid, FacePersonsBindStrategyID strategy);
        /// <summary>
        /// 取消人员权限绑定策略
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="strategy"></param>
        /// <returns></returns>
        JObject UnbindStrategy(string ip, int port, string pwd, string devid, FacePersonsBindStrategyID strategy);
        /// <summary>
        /// 删除权限策略
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="strategyIDs"></param>
        /// <returns></returns>
        JObject DeleteStrategy(string ip, int port, string pwd, string devid, List<int> strategyIDs);
        /// <summary>
        /// 获取设备权限策略ID
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <returns></returns>
        JObject GetFaceStrategyIDList(string ip, int port, string pwd, string devid);
        #endregion
    }
}
