/*
 * Serializable pair of a device string and an integer channel, exposed as public fields under
 * lowercase wire names.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Car
{
    [Serializable]
    [DataContract]
    public class CarUserSetData
    {
        [DataMember(Name = "device")]
        public string Device;

        [DataMember(Name = "channel")]
        public int Channel;
    }
}
