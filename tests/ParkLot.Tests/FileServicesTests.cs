/*
 * Hosts the FileServices WCF service on a free loopback port and calls it through the
 * IFileServices contract. It checks that an uploaded JPEG is saved and that a path-like name is
 * refused. It also checks that a reported lot status ends up in PLS_ParkLotStatus, once
 * FileServices.DoWorkForUpdateParkLotStatus runs.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TordeNia.ParkLotSystem.FileServer.REST.Interface;
using TordeNia.ParkLotSystem.FileServer.REST.Service;
using Xunit;

namespace ParkLotTests
{
    /// <summary>The file server's WCF service, hosted as its window hosts it (ServiceHost) on this machine and called through the contract.</summary>
    [Collection("ParkLot")]
    public class FileServicesTests
    {
        /// <summary>
        /// Encodes an 8 × 8 blank bitmap as JPEG, so the upload gets real image bytes.
        /// </summary>
        static byte[] Jpeg()
        {
            using (var bmp = new Bitmap(8, 8))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        [DbFact]
        public void FileServices_SavesAnUploadedImage_AndAReportedStatusReachesTheSpace()
        {
            Scenario.Ensure();
            // Lot F1 gets an info row and a status row (Status 0), so the update below has a row
            // to change.
            Db.Exec("insert into PLS_ParkLotInfo(ParkLotNo,ParkLotName,MapNo) values ('F1','F-001','FM')");
            Db.Exec("insert into PLS_ParkLotStatus(ParkLotNo,Status,InDate) values ('F1',0,getdate())");
            // Binding to port 0 lets the system choose a free port. The listener is stopped at
            // once, so ServiceHost can bind that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var uri = new Uri("http://127.0.0.1:" + port + "/FileServices");
            var host = new ServiceHost(typeof(FileServices), uri);
            // Server and client both allow messages up to 1 << 20 = 1,048,576 bytes, enough for
            // the image.
            host.AddServiceEndpoint(typeof(IFileServices), new BasicHttpBinding { MaxReceivedMessageSize = 1 << 20 }, "");
            host.Open();
            try
            {
                var factory = new ChannelFactory<IFileServices>(new BasicHttpBinding { MaxReceivedMessageSize = 1 << 20 }, new EndpointAddress(uri));
                IFileServices client = factory.CreateChannel();

                var saved = client.UploadImg(Jpeg(), "snap");
                Assert.Equal(1, saved.ResStatus);
                Assert.True(File.Exists(saved.ImgPath), saved.ImgPath);
                // The name /etc gives ResStatus 0 where snap gave 1.
                Assert.Equal(0, client.UploadImg(Jpeg(), "/etc").ResStatus);

                Assert.True(client.ParkLotStatusUpdate(new TordeNia.ParkLotSystem.Entity.PLS_ParkLotStatus
                {
                    ParkLotNo = "F1", Status = 1, LicensePlateNo = "粤D12345", InDate = DateTime.Now, ImgDataPath = saved.ImgPath
                }));
                // The test calls this directly, so the reported status is written before the query
                // below reads it.
                FileServices.DoWorkForUpdateParkLotStatus();
                Assert.Equal("粤D12345", Db.Scalar("select LicensePlateNo from PLS_ParkLotStatus where ParkLotNo='F1'"));
                ((IClientChannel)client).Close();
            }
            finally
            {
                // Closing the host in finally releases the port even when an assertion fails.
                host.Close();
            }
        }
    }
}
