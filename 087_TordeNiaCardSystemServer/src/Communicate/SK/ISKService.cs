using TordeNia.CardSystem.Server.Packages.SK;
using System;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Server.Communicate.SK
{
    /// <summary>
    /// 数科
    /// </summary>
    public interface ISKService
    {
        #region 查找设备


        /// <summary>
        /// 大范围寻找设备
        /// </summary>
        /// <param name="localPort">本机端口</param>
        /// <returns></returns>
        List<SKDeviceInfo> SearchDevices(int localPort);

        /// <summary>
        /// 大范围寻找设备
        /// </summary>
        /// <param name="localIp">本机IP </param>
        /// <param name="localPort">本机端口</param>
        /// <returns></returns>
        List<SKDeviceInfo> SearchDevices(string localIp, int localPort);

        /// <summary>
        /// 发送搜索指令，接收指定SN的回应包
        /// </summary>
        /// <param name="localPort">本机端口</param>
        /// <param name="sn">sn</param>
        /// <returns></returns>
        SKDeviceInfo SearchDevice(int localPort, string sn);

        /// <summary>
        /// 发送搜索指令，接收指定SN的回应包
        /// </summary>
        /// <param name="localIp">本机IP </param>
        /// <param name="localPort">本机端口</param>
        /// <param name="sn">sn</param>
        /// <returns></returns>
        SKDeviceInfo SearchDevice(string localIp, int localPort, string sn);
        #endregion

        #region udp

        #region 重启、升级设备命令

        /// <summary>
        /// 发送搜索指令，接收指定SN的回应包
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int Reboot(int localPort, string sn, string serverIp);

        /// <summary>
        /// 发送搜索指令，接收指定SN的回应包
        /// </summary>
        /// <param name="localIp">本机Ip地址</param>
        /// <param name="localPort">端口</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">服务器Ip地址</param>
        /// <returns></returns>
        int Reboot(string localIp, int localPort, string sn, string serverIp);

        /// <summary>
        /// 发送搜索指令，接收指定SN的回应包
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int Upgrade(int localPort, string sn, string serverIp);

        /// <summary>
        /// 发送搜索指令，接收指定SN的回应包
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="upUrl">升级福建的http升级地址，例如：http://www.google.com/pic/pic.bin</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int Upgrade(int localPort, string sn, string serverIp, string upUrl);


        /// <summary>
        /// 发送搜索指令，接收指定SN的回应包
        /// </summary>
        /// <param name="localIp">本机Ip地址</param>
        /// <param name="localPort">端口</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">服务器Ip地址</param>
        /// <param name="upUrl">升级福建的http升级地址，例如：http://www.google.com/pic/pic.bin</param>
        int Upgrade(string localIp, int localPort, string sn, string serverIp, string upUrl);

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        /// <param name="localPort">本机端口，通常为1234</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int ResetFactory(int localPort, string sn, string serverIp);

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        /// <param name="localIp">本机Ip地址</param>
        /// <param name="localPort">本机端口，通常为1234</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int ResetFactory(string localIp, int localPort, string sn, string serverIp);
        #endregion

        #region 向数科服务器注册 + mqtt上报间隔设置（0.5秒间隔模式，避免485的黑白名单同步超时）

        /// <summary>
        /// 数科服务器地址配置
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">本机服务器地址</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int ConfigMqtt(int localPort, string sn, string serverIp, int property);

        /// <summary>
        /// 数科服务器地址配置
        /// </summary>
        /// <param name="localIp">本机Ip地址</param>
        /// <param name="localPort">本机端口，通常为1234</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">本机服务器地址</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int ConfigMqtt(string localIp, int localPort, string sn, string serverIp, int property);

        /// <summary>
        /// 数科服务器地址配置
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">本机服务器地址</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int ConfigMqtt(int localPort, string sn, string serverIp, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, int property);

        /// <summary>
        /// 数科服务器地址配置
        /// </summary>
        /// <param name="localIp">本机Ip地址</param>
        /// <param name="localPort">本机端口，通常为1234</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">本机服务器地址</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int ConfigMqtt(string localIp, int localPort, string sn, string serverIp, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, int property);

        #endregion

        #region 配置物理地址、远端IP+端口

        /// <summary>
        /// 配置物理地址
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="newIp">新的IP地址</param>
        /// <param name="mask">子网掩码</param>
        /// <param name="gate">网关</param>
        /// <param name="dnsMain">DNS主服务器</param>
        /// <param name="dnsBakup">DNS备服务器</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int ModifyIP(int localPort, string sn, string serverIp, string newIp, string mask, string gate, string dnsMain, string dnsBakup);

        /// <summary>
        /// 配置物理地址
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="newIp">新的IP地址</param>
        /// <param name="mask">子网掩码</param>
        /// <param name="gate">网关</param>
        /// <param name="dnsMain">DNS主服务器</param>
        /// <param name="dnsBakup">DNS备服务器</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int ModifyIP(int localPort, string sn, string serverIp, string newIp, string mask, string gate, string dnsMain, string dnsBakup, bool needReboot);

        /// <summary>
        /// 配置物理地址
        /// </summary>
        /// <param name="localIp">设备IP地址</param>
        /// <param name="localPort">端口</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="newIp">新的IP地址</param>
        /// <param name="mask">子网掩码</param>
        /// <param name="gate">网关</param>
        /// <param name="dnsMain">DNS主服务器</param>
        /// <param name="dnsBakup">DNS备服务器</param>
        /// <returns></returns>
        int ModifyIP(string localIp, int localPort, string sn, string serverIp, string newIp, string mask, string gate, string dnsMain, string dnsBakup);

        /// <summary>
        /// 配置物理地址
        /// </summary>
        /// <param name="localIp">设备IP地址</param>
        /// <param name="localPort">端口</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="newIp">新的IP地址</param>
        /// <param name="mask">子网掩码</param>
        /// <param name="gate">网关</param>
        /// <param name="dnsMain">DNS主服务器</param>
        /// <param name="dnsBakup">DNS备服务器</param>
        /// <returns></returns>
        int ModifyIP(string localIp, int localPort, string sn, string serverIp, string newIp, string mask, string gate, string dnsMain, string dnsBakup, bool needReboot);

        #endregion

        #region 开启定时重启

        /// <summary>
        /// 开启定时重启
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="enableNetTime">true：开启；false：关闭</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int EnableNetTime(int localPort, string sn, string serverIp, bool enableNetTime);

        /// <summary>
        /// 开启定时重启
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="enableNetTime">true：开启；false：关闭</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int EnableNetTime(int localPort, string sn, string serverIp, bool enableNetTime, bool needReboot);

        /// <summary>
        /// 开启定时重启
        /// </summary>
        /// <param name="localIp">设备IP地址</param>
        /// <param name="localPort">端口</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="enableNetTime">true：开启；false：关闭</param>
        int EnableNetTime(string localIp, int localPort, string sn, string serverIp, bool enableNetTime);

        /// <summary>
        /// 开启定时重启
        /// </summary>
        /// <param name="localIp">设备IP地址</param>
        /// <param name="localPort">端口</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="enableNetTime">true：开启；false：关闭</param>
        int EnableNetTime(string localIp, int localPort, string sn, string serverIp, bool enableNetTime, bool needReboot);

        #endregion

        #region 开启心跳

        /// <summary>
        /// 开启心跳，为避免黑白名单超时，必须设置为0.5秒间隔
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="enableHeart">true：开启；false：关闭</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int EnableHeart(int localPort, string sn, string serverIp, bool enableHeart);

        /// <summary>
        /// 开启心跳，为避免黑白名单超时，必须设置为0.5秒间隔
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="enableHeart">true：开启；false：关闭</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int EnableHeart(int localPort, string sn, string serverIp, bool enableHeart, bool needReboot);

        /// <summary>
        /// 开启心跳，为避免黑白名单超时，必须设置为0.5秒间隔
        /// </summary>
        /// <param name="localIp">设备IP地址</param>
        /// <param name="localPort">端口</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="enableHeart">true：开启；false：关闭</param>
        int EnableHeart(string localIp, int localPort, string sn, string serverIp, bool enableHeart);

        /// <summary>
        /// 开启心跳，为避免黑白名单超时，必须设置为0.5秒间隔
        /// </summary>
        /// <param name="localIp">设备IP地址</param>
        /// <param name="localPort">端口</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="enableHeart">true：开启；false：关闭</param>
        int EnableHeart(string localIp, int localPort, string sn, string serverIp, bool enableHeart, bool needReboot);
        #endregion

        #region 远程开锁

        /// <summary>
        /// 远程开锁
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="openDoorTime">开门时长（单位：100ms，例如：15*100ms = 1.5秒）</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int RemoteOpenByUdp(int localPort, string sn, string serverIp, int openDoorTime);

        /// <summary>
        /// 远程开锁
        /// </summary>
        /// <param name="localIp">本机Ip地址</param>
        /// <param name="localPort">本机端口，通常为1234</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="openDoorTime">开门时长（单位：100ms，例如：15*100ms = 1.5秒）</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int RemoteOpenByUdp(string localIp, int localPort, string sn, string serverIp, int openDoorTime);
        #endregion

        #region 设置日期时间

        /// <summary>
        /// 设置日期物理
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="datetime">设置的日期</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int SetDateTimeByUdp(int localPort, string sn, string serverIp, DateTime datetime);

        /// <summary>
        /// 设置日期物理
        /// </summary>
        /// <param name="localIp">设备IP地址</param>
        /// <param name="localPort">端口</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="datetime">设置的日期</param>
        /// <returns>0：成功；-1：超时没有收到回应包；1：收到回应，但不是发送SN的回应包</returns>
        int SetDateTimeByUdp(string localIp, int localPort, string sn, string serverIp, DateTime datetime);
        #endregion

        #region 配置蓝牙secret，用于软件开门
        /// <summary>
        /// 配置蓝牙secret，用于软件开门
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="key">Key</param>
        int ConfigBlueSecretByUdp(int localPort, string sn, string serverIp, string key);

        /// <summary>
        /// 配置蓝牙secret，用于软件开门
        /// </summary>
        /// <param name="localIp">本机Ip地址</param>
        /// <param name="localPort">本机端口，通常为1234</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="key">Key</param>
        int ConfigBlueSecretByUdp(string localIp, int localPort, string sn, string serverIp, string key);
        #endregion

        #region 配置指纹二维码UUID规则

        /// <summary>
        /// 指纹二维码UUID规则
        /// </summary>
        /// <param name="localPort">本机端口，通常为12367</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="cutStart">从第几位起，取几位</param>
        /// <param name="cutLength">截取的长度</param>
        /// <returns></returns>
        int ConfigQrcodeCutRuleByUdp(int localPort, string sn, string serverIp, int cutStart, int cutLength);

        /// <summary>
        /// 指纹二维码UUID规则
        /// </summary>
        /// <param name="localIp">本机Ip地址</param>
        /// <param name="localPort">本机端口，通常为1234</param>
        /// <param name="sn">sn</param>
        /// <param name="serverIp">数科服务器地址</param>
        /// <param name="cutStart">从第几位起，取几位</param>
        /// <param name="cutLength">截取的长度</param>
        /// <returns></returns>
        int ConfigQrcodeCutRuleByUdp(string localIp, int localPort, string sn, string serverIp, int cutStart, int cutLength);
        #endregion

        #region 设置门磁状态

        /// <summary>
        /// 远程设置门磁状态
        /// </summary>
        /// <param name="localPort">接收数据包的端口</param>
        /// <param name="sn">设备SN</param>
        /// <param name="serverIp">服务器地址</param>
        /// <param name="state">门磁状态： 0：继电器常闭模式（无门磁） 1：继电器常闭模式（有门磁） 2：继电器常开模式（无门磁） 3：继电器常开模式（有门磁）</param>
        /// <returns></returns>
        int SetDoorStateByUdp(int localPort, string sn, string serverIp, int state);

        /// <summary>
        /// 远程设置门磁状态
        /// </summary>
        /// <param name="localPort">接收数据包的端口</param>
        /// <param name="sn">设备SN</param>
        /// <param name="serverIp">服务器地址</param>
        /// <param name="state">门磁状态： 0：继电器常闭模式（无门磁） 1：继电器常闭模式（有门磁） 2：继电器常开模式（无门磁） 3：继电器常开模式（有门磁）</param>
        /// <returns></returns>
        int SetDoorStateByUdp(string localIp, int localPort, string sn, string serverIp, int state);
        #endregion

        #region 刷卡顺序
        /// <summary>
        /// 刷卡顺序
        /// </summary>
        /// <param name="localPort">接收数据包的端口</param>
        /// <param name="sn">设备SN</param>
        /// <param name="serverIp">服务器地址</param>
        /// <param name="order">刷卡顺序: 0：先刷二代证再刷卡 1：先刷卡再刷二代证</param>
        /// <returns></returns>
        int SetCardOrderByUdp(int localPort, string sn, string serverIp, int order);

        /// <summary>
        /// 刷卡顺序
        /// </summary>
        /// <param name="localIp">本机Ip地址</param>
        /// <param name="localPort">本机端口，通常为1234</param>
        /// <param name="sn">设备SN</param>
        /// <param name="serverIp">服务器地址</param>
        /// <param name="order">刷卡顺序: 0：先刷二代证再刷卡 1：先刷卡再刷二代证</param>
        /// <returns></returns>
        int SetCardOrderByUdp(string localIp, int localPort, string sn, string serverIp, int order);

        #endregion

        #endregion

        #region 基于MQTT
        #region 远程开锁

        /// <summary>
        /// 远程开锁
        /// </summary>
        /// <param name="sn"></param>
        int RemoteOpen(string sn);

        /// <summary>
        /// 远程开锁
        /// </summary>
        /// <param name="sn"></param>
        int RemoteOpen(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        /// <summary>
        /// 带回复消息ID的应答包
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="replyId">命令中图片类对应序列id回复服务器使用</param>
        /// <param name="status">见协议</param>
        /// <returns></returns>
        int RemoteOpen(string sn, long replyId, byte status);

        /// <summary>
        /// 带回复消息ID的应答包
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="replyId">命令中图片类对应序列id回复服务器使用</param>
        /// <param name="status">见协议</param>
        /// <returns></returns>
        int RemoteOpen(string sn, long replyId, byte status, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);
        #endregion

        #region 设置日期时间

        /// <summary>
        /// 设置日期物理
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="datetime">设置的日期</param>
        /// <returns></returns>
        int SetDateTime(string sn, DateTime datetime);

        /// <summary>
        /// 设置日期物理
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="datetime">设置的日期</param>
        /// <returns></returns>
        int SetDateTime(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId, DateTime datetime);

        #endregion


        #region 清除卡

        /// <summary>
        /// 清除卡
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        int ClearCard(string sn);

        /// <summary>
        /// 清除卡
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        int ClearCard(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);

        #endregion



        #region 下载卡号信息

        /// <summary>
        /// 下载卡号信息
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="cardInfo"></param>
        /// <returns></returns>
        int DownloadCardInfo(string sn, SKCardInfo cardInfo);

        /// <summary>
        /// 下载卡号信息
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="cardInfo"></param>
        /// <returns></returns>
        int DownloadCardInfo(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId, SKCardInfo cardInfo);

        /// <summary>
        /// 存入批量卡号
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="cardInfos"></param>
        /// <returns></returns>
        int DownloadCardInfos(string sn, List<SKCardInfo> cardInfos);

        /// <summary>
        /// 存入批量卡号
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="cardInfos"></param>
        /// <returns></returns>
        int DownloadCardInfos(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId, List<SKCardInfo> cardInfos);

        #endregion

        #region 门磁控制

        /// <summary>
        /// 远程设置门磁状态
        /// </summary>
        /// <param name="sn">设备SN</param>
        /// <param name="state">门磁状态： 0：继电器常闭模式（无门磁） 1：继电器常闭模式（有门磁） 2：继电器常开模式（无门磁） 3：继电器常开模式（有门磁）</param>
        /// <returns></returns>
        int SetDoorState(string sn, int state);

        /// <summary>
        /// 远程设置门磁状态
        /// </summary>
        /// <param name="sn">设备SN</param>
        /// <param name="state">门磁状态： 0：继电器常闭模式（无门磁） 1：继电器常闭模式（有门磁） 2：继电器常开模式（无门磁） 3：继电器常开模式（有门磁）</param>
        /// <returns></returns>
        int SetDoorState(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId, int state);

        #endregion

        #region 门磁状态查询

        /// <summary>
        /// 查询门磁状态
        /// </summary>
        /// <param name="sn">设备SN</param>
        /// <returns></returns>
        SKDoorStatusQueryResPackage SearchDoorStatus(string sn);

        /// <summary>
        /// 查询门磁状态
        /// </summary>
        /// <param name="sn">设备SN</param>
        /// <returns></returns>
        SKDoorStatusQueryResPackage SearchDoorStatus(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId);
        #endregion
        #endregion
    }
}
