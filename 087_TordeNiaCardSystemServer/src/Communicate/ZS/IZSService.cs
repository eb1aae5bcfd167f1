namespace TordeNia.CardSystem.Server.Communicate.ZS
{
    using System;
    using System.Collections.Generic;
    using TordeNia.CardSystem.Server.Packages.ZS;

    /// <summary>
    /// ZS设备远程调用
    /// </summary>
    public interface IZSService
    {

        /// <summary>
        /// 发送自定义请求
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        string SendCmd(string ip, string request);


        /// <summary>
        /// 控制设备
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int ControlDevice(string sn);

        /// <summary>
        /// 控制设备
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int ControlDevice(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 控制设备
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="ctrlType">控制类型为control,则为重启设备，为close,则设备关闭并不可恢复（硬件版本需要大于3.75）</param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int ControlDevice(string sn, string ctrlType, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 添加人脸
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="req"></param>
        /// <returns></returns>
        int FaceAdd(string sn, ZSFaceAddReqPackage req);
        /// <summary>
        /// 添加人脸
        /// </summary>
        /// <param name="req"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int FaceAdd(string sn, ZSFaceAddReqPackage req, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        ///  查询人脸
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="id">查询的结果index</param>
        /// <returns></returns>
        ZSFaceSearchResPackage FaceSearch(string sn, int id);
        /// <summary>
        /// 查询人脸
        /// </summary>
        /// <param name="id">查询的结果index</param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        ZSFaceSearchResPackage FaceSearch(string sn, int id, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 删除所有人员
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int DeleteAllPerson(string sn);

        /// <summary>
        /// 删除指定人员
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="delType">1为删除卡号,  2为删除人id人脸</param>
        /// <param name="perId"></param>
        /// <returns></returns>
        int DeletePerson(string sn, int delType, string perId);
        /// <summary>
        /// 删除指定人员
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="delType">1为删除卡号,  2为删除人id人脸</param>
        /// <param name="perId"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int DeletePerson(string sn, int delType, string perId, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 更新人脸
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="req"></param>
        /// <returns></returns>
        int FaceUpdate(string sn, ZSFaceUpdateReqPackage req);
        /// <summary>
        /// 更新人脸
        /// </summary>
        /// <param name="req"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int FaceUpdate(string sn, ZSFaceUpdateReqPackage req, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 设置设备时间
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="time">时间</param>
        /// <returns></returns>
        int SetTime(string sn, DateTime time);
        /// <summary>
        /// 设置设备时间
        /// </summary>
        /// <param name="time"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int SetTime(string sn, DateTime time, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 获取设备时间
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        DateTime GetTime(string sn);
        /// <summary>
        /// 获取设备时间
        /// </summary>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        DateTime GetTime(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 设置设备网络信息
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="ip"></param>
        /// <param name="netmask"></param>
        /// <param name="gateway"></param>
        /// <returns></returns>
        int SetNetwork(string sn, string ip, string netmask, string gateway);
        /// <summary>
        /// 设置设备网络信息
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="ip"></param>
        /// <param name="netmask"></param>
        /// <param name="gateway"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int SetNetwork(string sn, string ip, string netmask, string gateway, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 获取设备网络
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        ZSNetworkPackageBody GetNetwork(string sn);

        /// <summary>
        /// 获取设备网络
        /// </summary>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        ZSNetworkPackageBody GetNetwork(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 设置人脸比对分数
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="score"></param>
        /// <returns></returns>
        int SetFaceComparePercent(string sn, int score);

        /// <summary>
        /// 设置人脸比对分数
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="score"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int SetFaceComparePercent(string sn, int score, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 获取人脸比对分数
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int GetFaceComparePercent(string sn);

        /// <summary>
        /// 获取人脸比对分数
        /// </summary>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int GetFaceComparePercent(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 设置韦根协议
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="wgType"></param>
        /// <returns></returns>
        int SetWGProtocol(string sn, int wgType);
        /// <summary>
        /// 设置韦根协议
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="wgType"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int SetWGProtocol(string sn, int wgType, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 获取韦根协议
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int GetWGProtocol(string sn);

        /// <summary>
        /// 获取韦根协议
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int GetWGProtocol(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 获取声音配置
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        ZSSoundConfigPackageBody GetSoundConfig(string sn);
        /// <summary>
        /// 获取声音配置
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        ZSSoundConfigPackageBody GetSoundConfig(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 设置声音配置
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="voiceType"></param>
        /// <param name="volume"></param>
        /// <returns></returns>
        int SetSoundConfig(string sn, int voiceType, int volume);
        /// <summary>
        /// 设置声音配置
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="voiceType"></param>
        /// <param name="volume"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int SetSoundConfig(string sn, int voiceType, int volume, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 通过指定ID获取指定人脸识别结果
        /// </summary>
        /// <param name="sequence"></param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        ZSFaceResultPackageBody GetSnapRecordByID(string sn, long sequence);
        /// <summary>
        /// 通过指定ID获取指定人脸识别结果
        /// </summary>
        /// <param name="sequence"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        ZSFaceResultPackageBody GetSnapRecordByID(string sn, long sequence, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 通过时间段内查询人脸识别结果
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        List<ZSFaceResultPackageBody> GetSnapRecordByTime(string sn, DateTime startTime, DateTime endTime);
        /// <summary>
        /// 通过时间段内查询人脸识别结果
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        List<ZSFaceResultPackageBody> GetSnapRecordByTime(string sn, DateTime startTime, DateTime endTime, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 分页获取人脸识别结果
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        List<ZSFaceResultPackageBody> GetSnapRecords(string sn, int pageIndex, int pageSize, ref int total);
        /// <summary>
        /// 分页获取人脸识别结果
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="total"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        List<ZSFaceResultPackageBody> GetSnapRecords(string sn, int pageIndex, int pageSize, ref int total, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 获取验证类型
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int GetAuthMode(string sn);

        /// <summary>
        /// 获取验证类型
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int GetAuthMode(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 设置注册验证类型
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mode"></param>
        /// <returns></returns>
        int SetAuthMode(string sn, int mode);
        /// <summary>
        /// 设置注册验证类型
        /// </summary>
        /// <param name="sn">设备序列号</param> 
        /// <param name="mode"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int SetAuthMode(string sn, int mode, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 设置身份证比对分数
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="score"></param>
        /// <returns></returns>
        int SetIDComparePercent(string sn, int score);
        /// <summary>
        /// 设置身份证比对分数
        /// </summary>
        /// <param name="score"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int SetIDComparePercent(string sn, int score, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 获取身份证比对分数
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int GetIDComparePercent(string sn);
        /// <summary>
        /// 获取身份证比对分数
        /// </summary>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int GetIDComparePercent(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 设置设备密码
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="enableEncrypt"></param>
        /// <param name="oldPass"></param>
        /// <param name="newPass"></param>
        /// <returns></returns>
        int SetDevPass(string sn, bool enableEncrypt, string oldPass, string newPass);
        /// <summary>
        /// 设置设备密码
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="enableEncrypt"></param>
        /// <param name="oldPass"></param>
        /// <param name="newPass"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int SetDevPass(string sn, bool enableEncrypt, string oldPass, string newPass, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 设置HTTP配置
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="hostname"></param>
        /// <param name="port"></param>
        /// <param name="enableGioin"></param>
        /// <param name="gioinUri"></param>
        /// <param name="enablePlate"></param>
        /// <param name="plateUri"></param>
        /// <returns></returns>
        int SetHttpCfg(string sn, string hostname, int port, int enableGioin, string gioinUri, int enablePlate, string plateUri);
        /// <summary>
        /// 设置HTTP配置
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="hostname"></param>
        /// <param name="port"></param>
        /// <param name="enableGioin"></param>
        /// <param name="gioinUri"></param>
        /// <param name="enablePlate"></param>
        /// <param name="plateUri"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int SetHttpCfg(string sn, string hostname, int port, int enableGioin, string gioinUri, int enablePlate, string plateUri, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 获取HTTP配置
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        ZSHttpCfgPackageBody GetHttpCfg(string sn);

        /// <summary>
        /// 获取HTTP配置
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        ZSHttpCfgPackageBody GetHttpCfg(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 获取设备快照
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns>BASE64编码的图片</returns>
        string GetDevSnapShot(string sn);
        /// <summary>
        /// 获取设备快照
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns>BASE64编码的图片</returns>
        string GetDevSnapShot(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 清空本地人脸识别记录
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        int DeleteRecord(string sn);
        /// <summary>
        /// 清空本地人脸识别记录
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int DeleteRecord(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 设置自定义显示框功能
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="px"></param>
        /// <param name="py"></param>
        /// <param name="picHeight"></param>
        /// <param name="picWith"></param>
        /// <param name="imgData"></param>
        /// <param name="showTime"></param>
        /// <returns></returns>
        int ShowUsrImg(string sn, int px, int py, int picHeight, int picWith, string imgData, int showTime);
        /// <summary>
        /// 设置自定义显示框功能
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="px"></param>
        /// <param name="py"></param>
        /// <param name="picHeight"></param>
        /// <param name="picWith"></param>
        /// <param name="imgData"></param>
        /// <param name="showTime"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int ShowUsrImg(string sn, int px, int py, int picHeight, int picWith, string imgData, int showTime, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 设置MQTT配置
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="enable"></param>
        /// <param name="hostname"></param>
        /// <param name="port"></param>
        /// <param name="user"></param>
        /// <param name="pass"></param>
        /// <returns></returns>
        int SetMqttByMqtt(string sn, bool enable, string hostname, int port, string user, string pass);
        /// <summary>
        /// 设置MQTT配置
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="enable"></param>
        /// <param name="hostname"></param>
        /// <param name="port"></param>
        /// <param name="user"></param>
        /// <param name="pass"></param>
        /// <param name="mqttHostName">MQTT服务器域名或IP</param>
        /// <param name="mqttPort">端口</param>
        /// <param name="mqttUserName">用户名</param>
        /// <param name="mqttPassword">密码</param>
        /// <param name="mqttClientId">MQTT自定义编号</param>
        /// <returns></returns>
        int SetMqttByMqtt(string sn, bool enable, string hostname, int port, string user, string pass, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 对比文件路径中的人脸
        /// </summary>
        /// <param name="imagePath"></param>
        /// <returns></returns>
        int CheckPicByFileName(string imagePath);

        /// <summary>
        /// 对比base64编码的图片
        /// </summary>
        /// <param name="imageData"></param>
        /// <returns></returns>
        int CheckPicByBase64(string imageData);

        /// <summary>
        /// 进行人脸识别结果
        /// </summary>
        /// <param name="imgData"></param>
        /// <returns></returns>
        int CheckPic(byte[] imgData);
    }
}
