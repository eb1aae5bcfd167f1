namespace ParkLotTests
{
    /// <summary>
    /// The engine's tables for the engine tests, seeded once before the engine first reads them (it keeps what it read):
    /// map M1 with space L1 on probe 2 of controller N1 (192.168.1.5, no switch), and group G2 of 5 spaces shown on the
    /// group display LG1 (serial board, "余{0}").
    /// </summary>
    static class Scenario
    {
        static bool seeded;

        public static void Ensure()
        {
            Db.Use();
            if (seeded) return;
            seeded = true;
            Db.Exec("insert into PLS_NodeInfo(NodeNo,NodeIP,NodeName,MapNo) values ('N1','192.168.1.5','node1','M1')");
            Db.Exec("insert into PLS_ProbeInfo(ProbeNo,NodeNo,NodePlace) values ('P1','N1',2)");
            Db.Exec("insert into PLS_AreaInfo(AreaNo,AreaName,MapNo) values ('A1','area1','M1')");
            Db.Exec("insert into PLS_ParkLotInfo(ParkLotNo,ParkLotName,MapNo,AreaNo,ProbeNo,GroupNo) values ('L1','B-001','M1','A1','P1','G1')");
            Db.Exec("insert into PLS_ParkLotStatus(ParkLotNo,Status,InDate) values ('L1',0,getdate())");
            Db.Exec("insert into PLS_ParkLotGroupInfo(GroupNo,GroupName,AreaNo,MapNo,TotalCarNum) values ('G2','group2','A1','M1',5)");
            Db.Exec("insert into PLS_LedInfo(LedNo,LedName,NodePlace,LedType,LedCom,LedComAddr,ShowInfo,IsGroupLed,[Group],LedX,LedY,Angle) values ('LG1','group led',1,3,1,1,'余{0}','True','G2',0,0,0)");
        }
    }
}
