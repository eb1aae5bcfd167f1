using System;
using Xunit;
namespace Console.Tests
{
    [Collection("Console")]
    public class TmpDebug
    {
        readonly ConsoleFixture console;
        public TmpDebug(ConsoleFixture console) { this.console = console; }
        [Fact]
        public void Dbg()
        {
            console.Db.Scalar("INSERT INTO Cat_AreaParams (AreaId, AreaName, AppKey, AppSecret, IsBack) VALUES (@p0, @p1, @p2, @p3, 0)", 7072, "TcpPark", "tcpkey", "tcpsecret");
            var n = console.Db.Scalar("SELECT COUNT(*) FROM Cat_AreaParams WHERE isnull(IsBack,0)=0");
            var dao = tordenia.os.Util.ObjectFactory.GetDao<tordenia.os.CATone.Area.AreaDao>();
            var list = dao.GetAllArea(null);
            throw new Exception("count=" + n + " list=" + (list == null ? "null" : list.Count.ToString()) + " dao=" + dao.GetType().FullName);
        }
    }
}
