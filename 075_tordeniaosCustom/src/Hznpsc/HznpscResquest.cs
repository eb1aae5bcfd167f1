/*
 * An empty serializable data-contract base class for Hznpsc request bodies.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Hznpsc
{
    [Serializable]
    [DataContract]
    public class HznpscResquest
    {
    }
}
