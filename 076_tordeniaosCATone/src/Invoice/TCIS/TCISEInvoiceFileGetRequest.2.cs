using System.Runtime.Serialization;
using System.Security.Cryptography;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.TCIS
{
}
