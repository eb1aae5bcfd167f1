using System.Web;
using tordenia.os.Pub.User;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    /// <summary>
    /// Face terminal adapter. It parses requests the terminals post over HTTP and sends commands to
    /// a terminal addressed by ip, port, password and devid. Several calls return the terminal's
    /// raw JSON as a JObject.
    /// </summary>
    public interface IFaceService
    {
        //通用方法
        #region
        /// <summary>
        /// 解析二维码请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        QrcodeRequest ParseQrcodeRequest(HttpContext context);

        /// <summary>
        /// 解析卡片请求
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cardReverse"></param>
        /// <returns></returns>
        CardRequest ParseCardRequest(HttpContext context, bool cardReverse);

        /// <summary>
        /// 解析人脸比对请求
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cardReverse"></param>
        /// <returns></returns>
        FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse);

        /// <summary>
        /// 解析人脸报警请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context);

        /// <summary>
        /// 远程开门
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <returns>true:远程访问成功,false:远程访问失败</returns>
        bool OpenDoor(string ip, int port, string pwd, string devid);

        /// <summary>
        /// Adds a person with no validity window.
        /// </summary>
        JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid);

        /// <summary>
        /// Adds a person who is valid only between starttime and expriytime.
        /// </summary>
        JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime);

        /// <summary>
        /// Full form of AddPerson, which also carries card, user number, gender, person type and
        /// phone. cardReverse is passed with the card number, as in the card-parsing methods.
        /// </summary>
        JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse);

        /// <summary>
        /// Edits a person with no validity window.
        /// </summary>
        JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid);

        /// <summary>
        /// Edits a person and sets the validity window.
        /// </summary>
        JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime);

        /// <summary>
        /// Full form of EditPerson, taking the same fields as the full AddPerson.
        /// </summary>
        JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse);

        /// <summary>
        /// 删除所有人员
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <returns></returns>
        bool DeleteAllPersons(string ip, int port, string pwd, string devid);

        /// <summary>
        /// 删除人员
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid);

        /// <summary>
        /// Deletes several people in one call. totalNum is passed alongside uuidList.
        /// </summary>
        JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList);
        #endregion

        //odx临端API方法二次处理
        #region
        /// <summary>
        /// 临端人脸抓拍接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        FaceSnapResponse Snap(FaceSnapRequest request);

        /// <summary>
        /// 验证人脸照片能否导入
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="facePhoto"></param>
        /// <returns>true:可以导入,false不能导入</returns>
        bool ValidateFacePhoto(String ip, int port, string pwd, string facePhoto);
        #endregion


        //oproom临端API方法只封装一层参数
        #region
        /// <summary>
        /// 测试连通性
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        JObject TestConn(string ip, int port, string pwd);

        /// <summary>
        /// 设置时间
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        bool SetTime(string ip, int port, string pwd, string devid, DateTime time);

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        JObject SetFactoryDefault(string ip, int port, string pwd);
        #endregion

        //Odx临端API方法一次处理
        #region
        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns>图片路径</returns>
        string DownloadImg(FaceImgDownloadRequest request);
        #endregion
    }
}
