/*
 * Serializable service kinds, valued 0 to 2 in declaration order.
 */
using System;

namespace tordenia.WXServices
{
    [Serializable]
    public enum WXServiceType
    {
        Suscribe,
        OldSuscribe,
        Service
    }
}
