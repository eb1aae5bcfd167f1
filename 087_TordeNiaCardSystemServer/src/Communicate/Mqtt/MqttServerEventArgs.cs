/*
 * Event data for a broker stopping, which carries nothing, and for a broker starting, which
 * carries a CommunicatorStatus that only the constructor can set.
 */
using System;

namespace TordeNia.CardSystem.Server.Communicate.Mqtt
{
    public class MqttServerStoppedEventArgs : EventArgs
    {
        public MqttServerStoppedEventArgs():base()
        {           
        }
    }

    public class MqttServerStartedEventArgs : EventArgs
    {
        public CommunicatorStatus Status { get;private set; }
        public MqttServerStartedEventArgs(CommunicatorStatus status)
        {
            this.Status = status;
        }
    }
}
