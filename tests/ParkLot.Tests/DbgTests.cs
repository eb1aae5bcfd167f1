using System.Configuration;
using Xunit;
namespace ParkLotTests
{
    public class DbgTests
    {
        [Fact]
        public void Dbg()
        {
            string a = ConfigurationManager.AppSettings["UploadPath"];
            TordeNia.ParkLotSystem.Common.Log.Info("x");
            string b = ConfigurationManager.AppSettings["UploadPath"];
            var x = System.Web.HttpRuntime.Cache;
            string c = ConfigurationManager.AppSettings["UploadPath"];
            Assert.True(false, "DBG " + a + "|" + b + "|" + c);
        }
    }
}
