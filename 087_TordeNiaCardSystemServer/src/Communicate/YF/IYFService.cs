/*
 * Declares the remote-call contract for YF devices. Every member except GetSerialNo takes the
 * device IP and password first, and the numbered comments index the members from 0 to 44. Most
 * operations return a plain int. Queries return YF package types or lists of YFRecord instead.
 * Three calls hand a second value back through a ref parameter: AddFace and AddRule return a
 * ruleId, and the paged GetRecords returns the total record count. People are addressed by perId,
 * face images by faceId, and time rules by ruleId or name.
 */
namespace TordeNia.CardSystem.Server.Communicate.YF
{
    using System;
    using System.Collections.Generic;
    using TordeNia.CardSystem.Server.Packages.YF;

    /// <summary>
    /// YF设备远程调用
    /// </summary>
    public interface IYFService
    {
        // 0
        int ControlDevice(string ip,string pass);
        // 1
        int AddFace(string ip, string pass, YFPersonInfo person, string base64Img, DateTime startTime, DateTime endTime,ref string ruleId);
        // 2
        YFFaceSearchSingleResPackage SearchFace(string ip, string pass, string perId);
        // 3
        YFFaceSearchResPackage SearchFace(string ip, string pass, int pageSize, int pageIndex);
        // 4
        int DeleteAllPerson(string ip, string pass);
        // 5
        int DeletePerson(string ip, string pass, string perId);
        // 6
        int UpdateFace(string ip, string pass, YFPersonInfo person, string base64Img, DateTime startTime, DateTime endTime);
        // 7
        int SetTime(string ip, string pass, DateTime time);
        // 8
        int SetNetwork(string ip, string pass, string newIP, string netmask, string gateway, string dns);
        // 9
        YFDeviceCfg GetDeviceConfig(string ip, string pass);
        // 10
        int SetDeviceConfig(string ip, string pass,YFDeviceCfg config);
        // 11
        int SetFaceComparePercent(string ip, string pass, int score);
        // 12
        int GetFaceComparePercent(string ip, string pass);
        // 13
        int SetWGProtocol(string ip, string pass, int wgType);
        // 14
        int GetWGProtocol(string ip, string pass);
        // 15
        int GetSoundConfig(string ip, string pass);
        // 16
        int SetSoundConfig(string ip, string pass, int volume);
        // 17
        int SetIDCardPositive(string ip, string pass, int positive);
        // 18
        int GetIDCardPositive(string ip, string pass);
        // 19
        List<YFRecord> GetRecords(string ip, string pass, DateTime startTime, DateTime endTime);
        // 20
        List<YFRecord> GetRecords(string ip, string pass,int pageIndex, int pageSize, ref int total);
        // 21
        int SetIDComparePercent(string ip, string pass, int score);
        // 22
        int GetIDComparePercent(string ip, string pass);
        // 23
        int SetDevPass(string ip, string pass, string oldPass, string newPass);
        //24
        int SetHttpCfg(string ip, string pass, bool enableIdentify, string identifyUri, bool enableQRCode, string qrcodeUri, bool enableEvent, string eventUri);
        // 25
        YFHttpCfg GetHttpCfg(string ip, string pass);
        // 26
        int DeleteRecord(string ip, string pass);
        // 27
        int ShowUsrImg(string ip, string pass,string imgData);
        // 28
        int AddImg(string ip, string pass,string perId, string faceId, string base64Img);
        // 29
        int DeleteImg(string ip, string pass,string faceId);
        // 30
        int UpdateImg(string ip, string pass, string perId, string faceId, string base64Img);
        //31
        string DownloadImg(string ip, string pass,string filename);
        // 32
        int CheckImgByFileName(string ip, string pass, string imagePath);
        // 33
        int CheckImgByBase64(string ip, string pass, string imageData);
        // 34
        int CheckImg(string ip, string pass, byte[] imgData);
        // 35
        string SnapImg(string ip, string pass);
        // 36
        YFRuleGetResPackage GetRule(string ip, string pass, string ruleId);
        // 37
        YFRuleGetListResPackage GetRules(string ip, string pass, string name);
        // 38
        int AddRule(string ip, string pass, string name, DateTime startTime, DateTime endTime,ref string ruleId);
        // 39
        int DeleteAllRule(string ip, string pass);
        // 40
        int DeleteRule(string ip, string pass, string ruleId);
        // 41
        int DeleteRule(string ip, string pass, string[] ruleId);
        // 42
        void DeleteRuleByName(string ip, string pass,string[] names);
        // 43
        int UpdateRule(string ip, string pass, string ruleId, DateTime startTime, DateTime endTime);
        // 44
        int Reset(string ip, string pass);

        /// <summary>
        /// The only member that takes no password, so it can be called with the IP alone. It also
        /// sits outside the 0–44 numbering used for the other members.
        /// </summary>
        string GetSerialNo(string ip);
    }
}
