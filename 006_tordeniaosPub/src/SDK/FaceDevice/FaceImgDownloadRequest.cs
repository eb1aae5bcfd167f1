/*
 * Builds a request for a face device that adds one file path to the device id, address, port and
 * password that RequestBase takes.
 */
namespace tordenia.os.Pub.SDK.FaceDevice
{
    public class FaceImgDownloadRequest : RequestBase
    {
        private string filePath;
        public FaceImgDownloadRequest()
        {
        }

        public FaceImgDownloadRequest(string deviceId, string ip, int port, string password, string path)
            : base(deviceId, ip, port, password)
        {
            Path = path;
        }

        public string Path
        {
            get { return filePath; }
            set { filePath = value; }

        }
    }
}
