/*
 * Adds elevator floor grants for two controllers under one grant and one for another grant, then
 * pages through the first grant and changes one controller's floors. Each Add returns the new key,
 * which is kept on the entity so that the later Update and GetModel reach the same row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>Elevator floor grants kept through Elev_GrantD and listed per grant as the grant page asks, on the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class ElevatorGrantTests
    {
        public ElevatorGrantTests(SqlServerFixture fixture) { }

        [Fact]
        public void FloorGrant_PerController_IsListedUnderItsGrant_AndTheFloorsCanBeChanged()
        {
            var bll = MELTERIA.BLL.Elev_GrantD.Instance();
            var now = new DateTime(2024, 7, 1, 8, 0, 0);
            var lift1 = new MELTERIA.Entity.Elev_GrantD { GrantID = 9, ControllerNo = "E0001", TimeGroupID = 1, GrantFloors = "1,2,5", GrantFloors2 = "", COperID = 1, CDateTime = now, LMOperID = 1, LMDateTime = now };
            var lift2 = new MELTERIA.Entity.Elev_GrantD { GrantID = 9, ControllerNo = "E0002", TimeGroupID = 1, GrantFloors = "1", GrantFloors2 = "", COperID = 1, CDateTime = now, LMOperID = 1, LMDateTime = now };
            lift1.AutoID = bll.Add(lift1);
            lift2.AutoID = bll.Add(lift2);
            // A row under grant 10 on the same controller shows that the where clause decides what
            // the page holds, not the controller.
            bll.Add(new MELTERIA.Entity.Elev_GrantD { GrantID = 10, ControllerNo = "E0001", TimeGroupID = 1, GrantFloors = "8", GrantFloors2 = "", COperID = 1, CDateTime = now, LMOperID = 1, LMDateTime = now });

            Hashtable page = bll.GetList(20, 1, " where GrantID=9 ", "ControllerNo", "desc");
            Assert.Equal(2, page["total"]);
            var rows = (IList<MELTERIA.Entity.Elev_GrantD>)page["data"];
            // Sorted by ControllerNo descending, E0002 comes before E0001, so the second row is
            // lift1 with floors 1,2,5.
            Assert.Equal("E0002", rows[0].ControllerNo);
            Assert.Equal("1,2,5", rows[1].GrantFloors);

            lift1.GrantFloors = "1,2,5,6";
            Assert.True(bll.Update(lift1));
            Assert.Equal("1,2,5,6", bll.GetModel(lift1.AutoID).GrantFloors);
        }
    }
}
