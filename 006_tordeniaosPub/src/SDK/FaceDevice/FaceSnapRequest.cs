/*
 * Face-snapshot request that adds an Overall quality score (per its comment, the value saved to
 * the database) to the device fields inherited from RequestBase.
 */
namespace tordenia.os.Pub.SDK.FaceDevice
{
    public class FaceSnapRequest : RequestBase
    {
        public FaceSnapRequest()
        { }
        public FaceSnapRequest(string deviceId, string ip, int port, string password,int overall)
            : base( deviceId, ip, port, password)
        {
            Overall = overall;
        }
        /// <summary>
        /// 整体质量（存到数据库的)
        /// </summary>
        public int Overall { get; set; }
    }
}
