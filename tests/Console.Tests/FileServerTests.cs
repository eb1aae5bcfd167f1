using System;
using System.IO;
using System.Net;
using FileServer;
using tordenia.os.Park.Car;
using Xunit;

namespace Console.Tests
{
    /// <summary>
    /// The car-picture file server (stubs/FileServer here) as the console reaches it through 005's CarUtil and the client
    /// endpoint of the console's config: a picture sent to it is kept, and its URL, which the records carry, serves it.
    /// </summary>
    [Collection("Console")]
    public class FileServerTests
    {
        [Fact]
        public void APictureUploadedHasAUrlThatServesIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pictures-" + Guid.NewGuid().ToString("N"));
            int filesPort = global::Tests.Shared.SqlServerStandIn.FreePort();
            using (var store = new PictureStore(folder, "http://127.0.0.1:" + filesPort + "/img/"))
            {
                store.Serve();
                var host = FileServices.Host(store, "http://127.0.0.1:8086/FileServices");
                try
                {
                    byte[] picture = { 0xFF, 0xD8, 1, 2, 3, 0xFF, 0xD9 };
                    var saved = CarUtil.GetFileWebService(false).UploadImg(picture, "snap");
                    Assert.Equal(1, saved.ResStatus);

                    string url = CarUtil.GetCarImgUrl(saved.ImgPath);
                    Assert.StartsWith("http://127.0.0.1:" + filesPort + "/img/snap/", url);
                    using (var web = new WebClient()) Assert.Equal(picture, web.DownloadData(url));
                    // a path the server doesn't hold has no URL
                    Assert.Null(CarUtil.GetCarImgUrl("snap/none.jpg"));
                }
                finally { host.Close(); }
            }
        }
    }
}
