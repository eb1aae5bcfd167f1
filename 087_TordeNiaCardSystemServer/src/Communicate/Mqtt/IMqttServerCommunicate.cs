using System;

namespace TordeNia.CardSystem.Server.Communicate.Mqtt
{
    /// <summary>
    /// 说明：MQTT服务器
    /// 日期：2019-07-11
    /// </summary>
    public interface IMqttServerCommunicate:IDisposable
    {
        #region 属性

        /// <summary>
        /// 开始事件
        /// </summary>
        event EventHandler<MqttServerStartedEventArgs> StartedHandler;
        /// <summary>
        /// 停止事件
        /// </summary>
        event EventHandler<MqttServerStoppedEventArgs> StoppedHandler;
        /// <summary>
        /// 客户端连接事件
        /// </summary>
        event EventHandler<MqttServerClientConnectedEventArgs> ClientConnectedHandler;
        /// <summary>
        /// 客户端断开连接事件
        /// </summary>
        event EventHandler<MqttServerClientDisconnectedEventArgs> ClientDisconnectedHandler;
        /// <summary>
        /// 客户端订阅主题后的事件
        /// </summary>
        event EventHandler<MqttServerClientSubscribedTopicEventArgs> ClientSubscribedTopicHandler;
        /// <summary>
        /// 客户端取消订阅主题后的事件
        /// </summary>
        event EventHandler<MqttServerClientUnsubscribedTopicEventArgs> ClientUnsubscribedTopicHandler;
        /// <summary>
        /// 当收到应用程序消息时触发的事件
        /// </summary>
        event EventHandler<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceivedHandler;
        /// <summary>
        /// 在将应用程序消息发布给客户端之后触发的事件
        /// </summary>
        event EventHandler<MqttApplicationMessagePublishedEventArgs> ApplicationMessagePublishedHandler;

        /// <summary>
        /// 状态
        /// </summary>
        CommunicatorStatus Status { get; }

        /// <summary>
        /// 端口
        /// </summary>
        int Port { get; }

        #endregion

        #region 方法

        /// <summary>
        /// 开启服务
        /// </summary>
        /// <returns></returns>
        bool Open();


        /// <summary>
        /// 发布主题和消息
        /// </summary>
        /// <param name="topic">主题</param>
        /// <param name="message">消息</param>
        void Publish(string topic, string message);

        /// <summary>
        /// 发布主题和消息
        /// </summary>
        /// <param name="topic">主题</param>
        /// <param name="message">消息</param>
        void Publish(string topic, byte[] message);

        /// <summary>
        /// 关闭服务
        /// </summary>
        void Close();
        #endregion
    }

    /// <summary>
    /// Mqtt客户端断开连接的类型
    /// </summary>
    public enum MqttClientDisconnectType
    {
        /// <summary>
        /// 客户端已使用DisconnectPacket干净地关闭其连接
        /// </summary>
        Clean,
        /// <summary>
        /// 连接已关闭，但未使用DisconnectPacket
        /// </summary>
        NotClean,
        /// <summary>
        /// 使用现有的相同ClientIdentifier连接的客户端
        ///  关闭意外的现有连接
        /// </summary>
        Takeover
    }

    /// <summary>
    /// The reason why the application message is received.
    /// Since MQTT v5.0
    /// </summary>
    public enum MqttApplicationMessageReceivedReasonCode : int
    {
        /// <summary>
        /// 该消息已被接受。对于QoS为1或2的消息，这意味着客户端已通过发送PUBACK或PUBREC确认了它。
        /// </summary>
        Success = 0x00,
        /// <summary>
        /// 发布被接受，但未找到与该主题过滤器匹配的订阅服务器。
        /// </summary>
        NoMatchingSubscribers = 0x10,
        /// <summary>
        /// 发生任何错误。
        /// </summary>
        UnspecifiedError = 0x80,
        /// <summary>
        /// 无法处理封包。
        /// </summary>
        ImplementationSpecificError = 0x83,
        /// <summary>
        /// 服务端不允许该客户端发布消息。
        /// </summary>
        NotAuthorized = 0x87,
        /// <summary>
        /// 主题名称无效。
        /// </summary>
        TopicNameInvalid = 0x90,
        /// <summary>
        /// 没有未决的发送操作与指定的PacketId匹配。
        /// 如果此PacketId是在客户端上发起的所有以前的PacketId的最大数量，则客户端可能会遇到此问题：请求新的PacketId，然后发送。
        /// </summary>
        PacketIdentifierInUse = 0x91,
        /// <summary>
        /// 没有未完成的发送操作与指定的PacketId匹配。
        /// </summary>
        PacketIdentifierNotFound = 0x92,
        /// <summary>
        /// 超出了一个或多个限制。
        /// </summary>
        QuotaExceeded = 0x97,
        /// <summary>
        /// 有效载荷不符合主题指示器的要求。 例如。 WillPayloadFormatIndicator设置为UTF-8。
        /// </summary>
        PayloadFormatInvalid = 0x99
    }
}
