using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json.Linq;

namespace MELTERIA.BLL.SDK
{
    public interface IFaceService
    {
        /// <summary>
        /// Each Parse method reads the incoming device HTTP request and turns it into a typed
        /// request object.
        /// </summary>
        QrcodeRequest ParseQrcodeRequest(HttpContext context);

        /// <summary>
        /// 解析刷卡的请求
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cardReverse">是否反转卡号</param>
        /// <returns></returns>
        CardRequest ParseCardRequest(HttpContext context, bool cardReverse);
        /// <summary>
        /// cardReverse has the same meaning as in ParseCardRequest and must be passed the same way
        /// so card numbers from face verification and card swipes match.
        /// </summary>
        FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse);

        /// <summary>
        /// 解析识别记录的请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context);

        /// <summary>
        /// Every device call carries the terminal's address, port, password and device number; the
        /// service keeps no connection of its own.
        /// </summary>
        bool OpenDoor(string ip, int port, string pwd, string devid);

        /// <summary>
        /// 新增人员
        /// </summary>
        /// <param name="allowDownFace">是否支持下载人脸库  1支持 0禁用</param>
        /// <param name="ip">设备IP</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid">设备号</param>
        /// <param name="name">人员名字</param>
        /// <param name="cardno">卡号</param>
        /// <param name="idcard">身份证号</param>
        /// <param name="imgdata">base64过的照片数据</param>
        /// <param name="uuid">唯一ID</param>
        /// <param name="userno">ID</param>
        /// <param name="gender">性别</param>
        /// <param name="tempvalid">是否有临时权限</param>
        /// <param name="starttime">临时权限开始时间</param>
        /// <param name="expriytime">临时权限结束时间</param>
        /// <param name="persontype">人员类型</param>
        /// <param name="telnumber">住户电话</param>
        /// <param name="cardReverse">是否反转卡号</param>
        /// <returns></returns>
        JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno
            , short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse);

        /// <summary>
        /// 编辑人员
        /// </summary>
        /// <param name="allowDownFace">是否支持下载人脸库  1支持 0禁用</param>
        /// <param name="ip">设备IP</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid">设备号</param>
        /// <param name="name">人员名字</param>
        /// <param name="cardno">卡号</param>
        /// <param name="idcard">身份证号</param>
        /// <param name="imgdata">base64过的照片数据</param>
        /// <param name="uuid">唯一ID</param>
        /// <param name="userno">ID</param>
        /// <param name="gender">性别</param>
        /// <param name="tempvalid">是否有临时权限</param>
        /// <param name="starttime">临时权限开始时间</param>
        /// <param name="expriytime">临时权限结束时间</param>
        /// <param name="persontype">人员类型</param>
        /// <param name="telnumber">住户电话</param>
        /// <param name="cardReverse">是否反转卡号</param>
        /// <returns></returns>
        JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno
            , short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse);
        /// <summary>
        /// Returns only success or failure, while the single and list deletes return the device's
        /// JSON reply.
        /// </summary>
        bool DeleteAllPersons(string ip, int port, string pwd, string devid);
        JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid);
        /// <summary>
        /// totalNum is passed alongside uuidList, so callers must keep it equal to the list's
        /// count.
        /// </summary>
        JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList);
        FaceSnapResponse Snap(FaceSnapRequest request);
        /// <summary>
        /// Takes no device number, only the address, port and password plus the photo to check.
        /// </summary>
        bool ValidateFacePhoto(string ip, int port, string pwd, string facePhoto);
        /// <summary>
        /// Pushes the given time to the terminal; the caller chooses which clock supplies it.
        /// </summary>
        bool SetTime(string ip, int port, string pwd, string devid, DateTime time);

        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string DownloadImg(FaceImgDownloadRequest request);
    }
}
