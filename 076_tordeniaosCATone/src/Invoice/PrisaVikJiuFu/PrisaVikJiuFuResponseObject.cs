/*
 * Declares two serializable data-contract classes that have no members, so their instances carry
 * no data.
 */
using System;


using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    [Serializable]
    [DataContract]
    public class PrisaVikJiuFuResponseObject
    {

    }

    [Serializable]
    [DataContract]
    public class PrisaVikJiuFuResponseMap
    {

    }
}
