/*
 * Carries a raw message buffer, its topic and a PackageStatus code, stored as the Status byte,
 * inside a response package.
 */
using System;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    [Serializable]
    public class SKExceptionPackage : SKResPackage
    {
        public SKExceptionPackage(PackageStatus status, byte[] msgBuffer, string topic)
        {
            this.Status = (byte)status;
            this.Data = msgBuffer;
            this.Topic = topic;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("topic:{0}", this.Topic);
            // Adds no separator after the topic, so topic "/a" with data "x" prints
            // "topic:/adata:x"; a null msgBuffer makes GetString throw.
            stringBuilder.AppendFormat("data:{0}", System.Text.Encoding.UTF8.GetString(this.Data));
            return stringBuilder.ToString();
        }
    }
}
