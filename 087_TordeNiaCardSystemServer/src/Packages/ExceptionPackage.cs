/*
 * Response package that carries a PackageStatus and the tail of msgBuffer from startIndex, for
 * example 6 bytes of a 10-byte buffer read from index 4.
 */
using System;


namespace TordeNia.CardSystem.Server.Packages
{
    [Serializable]
    public class ExceptionPackage : ClientResPackage
    {
        public ExceptionPackage(PackageStatus status, byte[] msgBuffer, int startIndex)
        {
            Data = new byte[msgBuffer.Length - startIndex];
            Array.Copy(msgBuffer, startIndex, Data, 0, Data.Length);
            Status = (byte)status;
        }
    }
}
