/*
 * Empty data-contract class; no members or behavior are defined here.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Jy
{
    [DataContract]
    public class JyUtil
    {
    }

}
