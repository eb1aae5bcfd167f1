/*
 * Data contracts for the prompt sent with a remote door opening: text to show and a sound holding
 * audio data and custom tips that carry a person_type. RemoteOpenDoor serialises a KSDeviceIOTip
 * under "tips", with the DataMember names as the JSON keys.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Communicate.KS
{
    #region 提示
    [Serializable, DataContract]
    public class KSDeviceIOTip
    {
        /// <summary>
        /// 要显示的文本内容
        /// </summary>
        [DataMember(Name="text")]
        public string Text { get; set; }

        /// <summary>
        /// 设备端播放的声音
        /// </summary>
        [DataMember(Name="tts")]
        public KSDeviceIOTipSound Sound { get; set; }
    }

    [Serializable, DataContract]
    public class KSDeviceIOTipSound
    {
        [DataMember(Name="audio_data")]
        public string AudioData { get; set; }

        [DataMember(Name="customtips")]
        public KSDeviceIOTipSoundCustom CustomTips { get; set; }
    }

    [Serializable, DataContract]
    public class KSDeviceIOTipSoundCustom
    {
        [DataMember(Name="person_type")]
        public KSPersonType PersonType { get; set; }
    }
    #endregion
}
