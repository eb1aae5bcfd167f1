/*
 * Heartbeat request type that adds no members of its own to RequestBase.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    [Serializable]
    [DataContract]
    public class RequestHeartbeat : RequestBase
    {
          
    }
}
