/*
 * Loads every LED board flagged as a group board from the database and turns each row into a typed
 * display object for the server. One SQL statement joins the LED table to either the node table or
 * the detection-device table. It also fills in a fixed size and zero defaults, and counts free
 * lots per board. Each row is then read as a dynamic object, and a switch on the Type column picks
 * which LedBase subclass to build and which columns to copy into it. Rows whose type has no
 * building case are skipped, and the list is returned in the order the rows were enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.Common.Data;
using System;
using TordeNia.Common;

namespace TordeNia.ParkLotSystem.Server.Services
{
    public partial class DataCreateService : IDataCreateService
    {

        /// <summary>
        /// 创建服务器上所有组屏
        /// </summary>
        public IEnumerable<LedBase> CreateGroupLeds()
        {
            // Only built boards are added, so rows skipped by the switch leave no entry, and a
            // query with no rows yields an empty list rather than null.
            List<LedBase> leds = new List<LedBase>();

            // The two halves differ only in the join: the first resolves ControllerNo from
            // PLS_NodeInfo.NodeNo, the second from PLS_ParkLotDetectionDev, taking the device IP
            // as ControllerNo. Type 3 boards pass the first filter even with no match and are
            // left out of the second, so each type 3 board comes back once.
            string sql = @"
                Select A.AutoID,A.PID,A.LedNo No,A.LedName Name,A.NodePlace SubAddress,
                     A.LedX X,A.LedY Y,10 Height,20 Width,A.Angle,A.LedType Type,
                     A.LedCom Com,A.LedComAddr ComAddr,A.ShowInfo Format,A.NodeNo ControllerNo,b.MapNo,a.LedIP,a.PW,a.Port,isnull(a.ConnectDevType,0) ConnectDevType,
                     A.ArrowColor,A.ArrowAspect ArrowDirection,A.ArrowAction,isnull(A.LedReserve,0) Reserve,isnull(A.LedAlarm,0) Alarm,(select count(1) from PLS_ParkLotLed left join PLS_ParkLotStatus on PLS_ParkLotLed.ParkLotNo=PLS_ParkLotStatus.ParkLotNo  where PLS_ParkLotLed.LedNo=A.LedNo and [Status]=0) as Remain
                    , LedComAddr2 ,ShowType, StopSenonds,MoveSpeed,FirstRowFixShow,SecondRowFixShow,FirstShow1,FirstSpaceTag1,FirstSpaceSelect1 ,FirstShow2, FirstSpaceTag2,FirstSpaceSelect2,FirstShow3, SecondShow1,SecondSpaceTag1,SecondSpaceSelect1 ,SecondShow2,SecondSpaceTag2,SecondSpaceSelect2,SecondShow3
                       From PLS_LedInfo A
                Left Join PLS_NodeInfo B on A.NodeNo=B.NodeNo
                Where A.IsGroupLed='True' and (A.LedType in(3) or (A.LedType <> 3 and B.NodeNo is not null))
            union all
               Select A.AutoID,A.PID,A.LedNo No,A.LedName Name,A.NodePlace SubAddress,
                     A.LedX X,A.LedY Y,10 Height,20 Width,A.Angle,A.LedType Type,
                     A.LedCom Com,A.LedComAddr ComAddr,A.ShowInfo Format,b.IP ControllerNo,b.MapNo,a.LedIP,a.PW,a.Port,isnull(a.ConnectDevType,0) ConnectDevType,
                     A.ArrowColor,A.ArrowAspect ArrowDirection,A.ArrowAction,isnull(A.LedReserve,0) Reserve,isnull(A.LedAlarm,0) Alarm,(select count(1) from PLS_ParkLotLed left join PLS_ParkLotStatus on PLS_ParkLotLed.ParkLotNo=PLS_ParkLotStatus.ParkLotNo  where PLS_ParkLotLed.LedNo=A.LedNo and [Status]=0) as Remain   
                    , LedComAddr2 ,ShowType, StopSenonds,MoveSpeed,FirstRowFixShow,SecondRowFixShow,FirstShow1,FirstSpaceTag1,FirstSpaceSelect1 ,FirstShow2, FirstSpaceTag2,FirstSpaceSelect2,FirstShow3, SecondShow1,SecondSpaceTag1,SecondSpaceSelect1 ,SecondShow2,SecondSpaceTag2,SecondSpaceSelect2,SecondShow3
                   From PLS_LedInfo A
                Left Join PLS_ParkLotDetectionDev B on A.NodeNo=B.DevNo
                Where A.IsGroupLed='True' and A.LedType <> 3 and B.DevNo is not null";

            IEnumerable<object> results = null;
            // The context on _conn is scoped to this single query; the object building below reads
            // only the returned rows and does not touch the database.
            using (DbContext db = new DbContext(_conn))
            {
                // Each row is read through dynamic member access by the SQL column aliases (No,
                // Name, ControllerNo, Remain and so on), so renaming an alias fails at run time on
                // the matching read below, not at compile time.
                results = db.Query(sql);
            }

            // Declared once and reused on each pass; every case assigns a new object before
            // setting fields, so no board carries values over from the previous row.
            int ledType;
            ArrowLed arrowLed;
            NoArrowLed noArrowLed;
            Com232Led com232Led;
            Com485Led com485 ;
            Com485DubbleLed com485Dubble;

            foreach (dynamic result in results)
            {
                // The Type column is converted to int through the dynamic binder; a null or
                // non-numeric Type throws here and ends the whole load, because this read has no
                // try block.
                ledType =result.Type;
                switch (ledType)
                {
                    // Types 0, 4, 5 and 6 all become ArrowLed. Only this branch copies AutoID, PID
                    // and LedType, and LedType keeps the numeric type so the four kinds can still
                    // be told apart later.
                    case 0:
                    case 4:
                    case 5:
                    case 6:
                        arrowLed = new ArrowLed();
                        // Any failure reading or converting PID is swallowed, and PID keeps its
                        // default value.
                        try
                        {
                            arrowLed.PID = result.PID;

                        }catch
                        {
                            
                        }

                        arrowLed.AutoID = result.AutoID;
                        arrowLed.LedType = ledType;

                        arrowLed.No = result.No;
                        arrowLed.Name = result.Name;

                        
                        arrowLed.ControllerNo = result.ControllerNo;
                        arrowLed.SubAddress = result.SubAddress;
                        // Width and Height come from the SQL constants 20 and 10, not from stored
                        // columns, so every group board gets that same size.
                        arrowLed.Width = result.Width;

                        arrowLed.X = result.X;
                        arrowLed.Y = result.Y;
                        arrowLed.Height = result.Height;
                        arrowLed.Angle = result.Angle;
                        arrowLed.ArrowAction = result.ArrowAction;
                        arrowLed.ArrowColor = result.ArrowColor;
                        arrowLed.ArrowDirection = result.ArrowDirection;
                        arrowLed.IsHidden = (ledType == 2);
                        arrowLed.Reserve =  result.Reserve;
                        arrowLed.ConnectDevType = result.ConnectDevType;
                        try
                        {
                            // Remain is the subquery count. A board linked to 5 lots, 2 of which
                            // have Status 0, gets 2. The status join is a left join, but the
                            // Status = 0 filter drops lots that have no status row.
                            arrowLed.Remain = result.Remain;
                        }
                        catch
                        {

                        }

                        try
                        {
                            // MapNo comes from the joined node or device row and can be NULL for a
                            // type 3 board with no node match; if the read or conversion throws,
                            // the property keeps its default.
                            arrowLed.MapNo = result.MapNo;
                        }
                        catch
                        {

                        }

                        leds.Add(arrowLed);
                        break;
                    // Type 2 is the no-arrow board; unlike the arrow branch it copies Alarm, but
                    // it sets no AutoID, PID or LedType.
                    case 2://NoArrowLed
                        noArrowLed = new NoArrowLed();
                        noArrowLed.No = result.No;
                        noArrowLed.Name = result.Name;

                        noArrowLed.ControllerNo =result.ControllerNo;
                        noArrowLed.SubAddress = result.SubAddress;
                        noArrowLed.Width = result.Width;
                        noArrowLed.X = result.X;
                        noArrowLed.Y = result.Y;
                        noArrowLed.Height = result.Height;
                        noArrowLed.Angle = result.Angle;
                        noArrowLed.ArrowAction = result.ArrowAction;
                        noArrowLed.ArrowColor = result.ArrowColor;
                        noArrowLed.ArrowDirection = result.ArrowDirection;
                        // Always true in this branch, since it is reached only when ledType is 2.
                        noArrowLed.IsHidden = (ledType == 2);
                        noArrowLed.Reserve = result.Reserve;
                        noArrowLed.Alarm = result.Alarm;
                        noArrowLed.ConnectDevType = result.ConnectDevType;
                        try
                        {
                            noArrowLed.Remain = result.Remain;
                        }
                        catch
                        {

                        }

                        try
                        {
                            noArrowLed.MapNo = result.MapNo;
                        }
                        catch
                        {

                        }
                        leds.Add(noArrowLed);
                        break;
                    // Type 3 rows arrive only through the first half of the union. SubAddress
                    // takes the ComAddr column rather than NodePlace, and no ControllerNo,
                    // position or arrow values are set.
                    case 3://Com232Led
                        com232Led = new Com232Led();
                        com232Led.No = result.No;
                        com232Led.Name = result.Name;

                        com232Led.SubAddress = result.ComAddr;                    
                        com232Led.Com = result.Com;
                        com232Led.Format = result.Format;

                        com232Led.Reserve = result.Reserve;
                        com232Led.ConnectDevType = result.ConnectDevType;
                        com232Led.Alarm = result.Alarm;
                        try
                        {
                            com232Led.Remain = result.Remain;
                        }
                        catch
                        {

                        }

                        try
                        {
                            com232Led.MapNo = result.MapNo;
                        }
                        catch
                        {

                        }


                        leds.Add(com232Led);
                        break;
                    // Type 1 also maps ComAddr to SubAddress, but unlike type 3 it keeps
                    // ControllerNo. That value is the node number or the device IP, depending on
                    // which half of the union produced the row.
                    case 1://Com485Led
                        com485 = new Com485Led();

                        com485.No = result.No;
                        com485.Name = result.Name;

                        com485.ControllerNo = result.ControllerNo;
                        com485.SubAddress = result.ComAddr;
                        com485.Format = result.Format;

                        com485.Reserve = result.Reserve;
                        com485.ConnectDevType = result.ConnectDevType;
                        com485.Alarm = result.Alarm;

                        try
                        {
                            com485.Remain = result.Remain;
                        }
                        catch
                        {

                        }

                        try
                        {
                            com485.MapNo = result.MapNo;
                        }
                        catch
                        {

                        }

                        leds.Add(com485);
                        break;
                    // Type 7 builds nothing, so such rows are dropped. Any other type without a
                    // case, for example 9, is dropped the same way, because the switch has no
                    // default.
                    case 7:
                        break;
                    case 8:
                        // Type 8 reads the extra two-row display columns selected in both halves
                        // of the union. It sets no Remain, Reserve, Alarm or Format, and it keeps
                        // SubAddress from NodePlace rather than ComAddr.
                        com485Dubble = new Com485DubbleLed();

                        com485Dubble.No = result.No;
                        com485Dubble.Name = result.Name;

                        com485Dubble.ControllerNo = result.ControllerNo;
                        com485Dubble.SubAddress = result.SubAddress;

                        com485Dubble.ConnectDevType = result.ConnectDevType;
                        try
                        {
                            com485Dubble.MapNo = result.MapNo;
                        }
                        catch
                        {

                        }

                        com485Dubble.LedComAddr2 = result.LedComAddr2;
                        com485Dubble.ShowType = result.ShowType;
                        com485Dubble.StopSenonds = result.StopSenonds;
                        com485Dubble.MoveSpeed = result.MoveSpeed;
                        com485Dubble.FirstRowFixShow = result.FirstRowFixShow;
                        com485Dubble.SecondRowFixShow = result.SecondRowFixShow;

                        // Each display row gets its own LedRowShowInfo. The second row is filled
                        // through the same First* property names, fed from the Second* columns, so
                        // both objects share one shape.
                        com485Dubble.LedFirstRowInfo = new LedRowShowInfo();
                        com485Dubble.LedFirstRowInfo.FirstShow1 = result.FirstShow1;
                        com485Dubble.LedFirstRowInfo.FirstSpaceTag1 = result.FirstSpaceTag1;
                        com485Dubble.LedFirstRowInfo.FirstSpaceSelect1 = result.FirstSpaceSelect1;
                        com485Dubble.LedFirstRowInfo.FirstShow2 = result.FirstShow2;
                        com485Dubble.LedFirstRowInfo.FirstSpaceTag2 = result.FirstSpaceTag2;
                        com485Dubble.LedFirstRowInfo.FirstSpaceSelect2 = result.FirstSpaceSelect2;
                        com485Dubble.LedFirstRowInfo.FirstShow3 = result.FirstShow3;
                        com485Dubble.LedSecondRowInfo = new LedRowShowInfo();
                        com485Dubble.LedSecondRowInfo.FirstShow1 = result.SecondShow1;
                        com485Dubble.LedSecondRowInfo.FirstSpaceTag1 = result.SecondSpaceTag1;
                        com485Dubble.LedSecondRowInfo.FirstSpaceSelect1 = result.SecondSpaceSelect1;
                        com485Dubble.LedSecondRowInfo.FirstShow2 = result.SecondShow2;
                        com485Dubble.LedSecondRowInfo.FirstSpaceTag2 = result.SecondSpaceTag2;
                        com485Dubble.LedSecondRowInfo.FirstSpaceSelect2 = result.SecondSpaceSelect2;
                        com485Dubble.LedSecondRowInfo.FirstShow3 = result.SecondShow3;

                        // Called only after both row objects and the two fixed-show flags have
                        // been assigned.
                        com485Dubble.SetFixDisplay();
                        leds.Add(com485Dubble);
                        break;
                }
               
            }

            // Holds one entry per row whose type matched a building case.
            return leds;
        }
    }
}
