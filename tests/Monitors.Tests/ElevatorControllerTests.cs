using ALROREN.AC.BLL;
using TordeNia.CardSystem.Function;
using Tests.Shared;
using Xunit;

namespace Monitors.Tests
{
    /// <summary>
    /// The elevator controllers as the elevator monitor (109) finds them for a partner's request: by the partner's IP
    /// (Elev_ControllerRelateIP), then with the address of the network node each hangs on (VW_Elev_ControllerAndNode).
    /// </summary>
    [Collection("DbHelperMSSQL")]   // the data layer's connection string is one static
    public class ElevatorControllerTests
    {
        [Fact]
        public void AControllerOnANodeIsAddressedThroughTheNode_OneOnNoNodeDirectly()
        {
            using (var sql = new SqlServerStandIn("AlrorenMonitor", "060_TordeNiaCardSystemFunction/db/Pageation.sql", "043_ALRORENACDAL/db",
                "107_ALRORENAMMonitor/db"))
            {
                DbHelperMSSQL.connectionString = sql.ConnectionString;
                sql.Scalar("INSERT INTO Pub_Node (NodeNo,ModuleID,Address) VALUES (@p0,@p1,@p2)", "N1", 2, 4);
                sql.Scalar("INSERT INTO Elev_Controller (ControllerNo,MainCtrlNo,Address) VALUES (@p0,@p1,@p2)", "E11", "N1", 9);
                sql.Scalar("INSERT INTO Elev_Controller (ControllerNo,Address) VALUES (@p0,@p1)", "E12", 3);
                sql.Scalar("INSERT INTO Elev_ControllerRelateIP (ControllerNo,RelateIPAddress) VALUES (@p0,@p1)", "E11", "127.0.0.2");

                int count = 0;
                var partner = Assert.Single(Elev_ControllerRelateIP.Instance().GetList(int.MaxValue, 1, " where RelateIPAddress='127.0.0.2'", "", ref count));
                var onNode = Elev_Controller.Instance().GetControllerAndNode(partner.ControllerNo);
                Assert.Equal(4, onNode.NodeAddress);
                Assert.Equal(9, onNode.Address);
                Assert.Equal(0, Elev_Controller.Instance().GetControllerAndNode("E12").NodeAddress);
            }
        }
    }
}
