/*
 * Builds the list of LED guidance boards from the PLS_LedInfo table for the parking-lot server.
 * One SQL query returns the board rows, and CreateLeds turns each row into a board object whose
 * class is picked by its LedType code, copying only the columns that kind of board uses. Types 2,
 * 9 and 10 are filled by ConvertToNoArrowLed and ConvertToBookingLed. Type 7 rows and codes not
 * listed in the switch produce no object. The query runs on a DbContext opened from _conn, which
 * is disposed before any row is mapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Common.Data;
using TordeNia.ParkLotSystem.Server.Models;
using System.Net.Http;
using Newtonsoft.Json;
using TordeNia.CardSystem.Server.Models;
using Newtonsoft.Json.Converters;

namespace TordeNia.ParkLotSystem.Server.Services
{
    public partial class DataCreateService : IDataCreateService
    {
        /// <summary>
        /// Returns a new list on every call. The list is empty when the query returns no rows. A
        /// board whose NodeNo matches both a node and a detection device shows up twice, once with
        /// each ConnectDevType.
        /// </summary>
        public IEnumerable<LedBase> CreateLeds()
        {
            // Filled in row order and returned as is, so callers get the boards in the order the
            // query yields them.
            List<LedBase> leds = new List<LedBase>();
            // Each record is read twice: once joined to PLS_NodeInfo (ConnectDevType 0,
            // ControllerNo taken from NodeNo) and once joined to PLS_ParkLotDetectionDev
            // (ConnectDevType 1, ControllerNo taken from the device IP). Height 10 and Width 20
            // are fixed in the query, not read from the table. Remain counts the parking spaces
            // linked to the board whose Status is 0. Type 3 (serial) boards come from the first
            // half only, and group boards from neither.
            string sql = @"
                Select A.AutoID,A.PID,A.LedNo No,A.LedName Name,A.NodePlace SubAddress,A.IsShowSpace,A.TotalSpace,
                     A.LedX X,A.LedY Y,10 Height,20 Width,A.Angle,A.LedType Type,
                     A.LedCom Com,A.LedComAddr ComAddr,A.ShowInfo Format,A.NodeNo ControllerNo,b.MapNo,a.LedIP,a.PW,a.Port,0 ConnectDevType,
                     A.ArrowColor,A.ArrowAspect ArrowDirection,A.ArrowAction,isnull(A.LedReserve,0) Reserve,isnull(A.LedAlarm,0) Alarm,(select count(1) from PLS_ParkLotLed left join PLS_ParkLotStatus on PLS_ParkLotLed.ParkLotNo=PLS_ParkLotStatus.ParkLotNo  where PLS_ParkLotLed.LedNo=A.LedNo and [Status]=0) as Remain
                    ,  LedComAddr2 ,ShowType, StopSenonds,MoveSpeed,FirstRowFixShow,SecondRowFixShow,FirstShow1,FirstSpaceTag1,FirstSpaceSelect1 ,FirstShow2, FirstSpaceTag2,FirstSpaceSelect2,FirstShow3, SecondShow1,SecondSpaceTag1,SecondSpaceSelect1 ,SecondShow2,SecondSpaceTag2,SecondSpaceSelect2,SecondShow3  
                       From PLS_LedInfo A
                Left Join PLS_NodeInfo B on A.NodeNo=B.NodeNo
                Where isnull(A.IsGroupLed,'') <> 'true' and (A.LedType in(3) or (A.LedType <> 3 and B.NodeNo is not null))
            union all
               Select A.AutoID,A.PID,A.LedNo No,A.LedName Name,A.NodePlace SubAddress,A.IsShowSpace,A.TotalSpace,
                     A.LedX X,A.LedY Y,10 Height,20 Width,A.Angle,A.LedType Type,
                     A.LedCom Com,A.LedComAddr ComAddr,A.ShowInfo Format,b.IP ControllerNo,b.MapNo,a.LedIP,a.PW,a.Port,1 ConnectDevType,
                     A.ArrowColor,A.ArrowAspect ArrowDirection,A.ArrowAction,isnull(A.LedReserve,0) Reserve,isnull(A.LedAlarm,0) Alarm,(select count(1) from PLS_ParkLotLed left join PLS_ParkLotStatus on PLS_ParkLotLed.ParkLotNo=PLS_ParkLotStatus.ParkLotNo  where PLS_ParkLotLed.LedNo=A.LedNo and [Status]=0) as Remain   
                    ,  LedComAddr2 ,ShowType, StopSenonds,MoveSpeed,FirstRowFixShow,SecondRowFixShow,FirstShow1,FirstSpaceTag1,FirstSpaceSelect1 ,FirstShow2, FirstSpaceTag2,FirstSpaceSelect2,FirstShow3, SecondShow1,SecondSpaceTag1,SecondSpaceSelect1 ,SecondShow2,SecondSpaceTag2,SecondSpaceSelect2,SecondShow3 
                   From PLS_LedInfo A
                Left Join PLS_ParkLotDetectionDev B on A.NodeNo=B.DevNo
                Where isnull(A.IsGroupLed,'') <> 'true' and A.LedType <> 3 and B.DevNo is not null";
            // Declared outside the using block so that the loop below can still read it after the
            // context has been disposed.
            IEnumerable<object> rows = null;
            using (var context = new DbContext(_conn))
            {
                rows = context.Query(sql);
            }
            // Each row is dynamic, so every member read below is bound at run time by the column
            // alias in the SQL. Renaming an alias in the query changes which assignment fails at
            // run time, not at compile time.
            foreach (dynamic row in rows)
            {
                // The run-time conversion to int decides the branch. For example, a row with
                // LedType 8 becomes a Com485DubbleLed, and a row with LedType 3 becomes a
                // Com232Led.
                int type = row.Type;
                switch (type)
                {
                    // Arrow boards of types 0, 4, 5 and 6 share one mapping. Width and Height
                    // receive the constants 20 and 10 that the query selects, not stored sizes.
                    case 0:
                    case 4:
                    case 5:
                    case 6:
                        var arrowLed = new ArrowLed();
                        // PID is read inside try/catch. If the read or the conversion fails, PID
                        // keeps its default and the board is still added.
                        try
                        {
                            arrowLed.PID = row.PID;
                        }
                        catch
                        {

                        }

                        arrowLed.AutoID = row.AutoID;
                        arrowLed.LedType = type;
                        arrowLed.No = row.No;
                        arrowLed.Name = row.Name;
                        // For ConnectDevType 0 this value is the node's NodeNo. For ConnectDevType
                        // 1 it is the detection device's IP, as the query aliases them.
                        arrowLed.ControllerNo = row.ControllerNo;
                        arrowLed.SubAddress = row.SubAddress;
                        arrowLed.Width = row.Width;
                        arrowLed.X = row.X;
                        arrowLed.Y = row.Y;
                        arrowLed.Height = row.Height;
                        arrowLed.Angle = row.Angle;
                        arrowLed.ArrowAction = row.ArrowAction;
                        arrowLed.ArrowColor = row.ArrowColor;
                        arrowLed.ArrowDirection = row.ArrowDirection;
                        // Only 0, 4, 5 or 6 can reach this branch, so this comparison sets
                        // IsHidden to false.
                        arrowLed.IsHidden = (type == 2);
                        arrowLed.Reserve = row.Reserve;
                        arrowLed.ConnectDevType = row.ConnectDevType;
                        try
                        {
                            // Remain is the count from the query's subselect of linked spaces with
                            // Status 0. If the read fails, the default value is kept.
                            arrowLed.Remain = row.Remain;
                        }
                        catch
                        {
                        }

                        try
                        {
                            // MapNo comes from the joined table B, so its value depends on which
                            // half of the query produced the row.
                            arrowLed.MapNo = row.MapNo;
                        }
                        catch
                        {
                        }


                        leds.Add(arrowLed);
                        break;
                    // Types 2 and 9 differ only in the class created. LedType is set here and the
                    // remaining fields are copied by ConvertToNoArrowLed.
                    case 2:
                        var noArrowLed = new NoArrowLed();
                        noArrowLed.LedType = type;
                        ConvertToNoArrowLed(row, noArrowLed);
                        leds.Add(noArrowLed);
                        break;
                    case 9:
                        var noArrowLed20 = new NoArrowLed20();
                        noArrowLed20.LedType = type;
                        ConvertToNoArrowLed(row, noArrowLed20);
                        leds.Add(noArrowLed20);
                        break;
                    // Serial boards appear only in the NodeInfo half of the query, so
                    // ConnectDevType is always 0 here. No ControllerNo is copied, and the port is
                    // taken from Com.
                    case 3:
                        var led232 = new Com232Led();
                        led232.LedType = type;
                        led232.No = row.No;
                        led232.Name = row.Name;
                        // SubAddress takes ComAddr (LedComAddr), not the NodePlace column that
                        // arrow boards use.
                        led232.SubAddress = row.ComAddr;
                        led232.Com = row.Com;
                        led232.Format = row.Format;
                        led232.Reserve = row.Reserve;
                        led232.ConnectDevType = row.ConnectDevType;
                        led232.Alarm = row.Alarm;

                        try
                        {
                            led232.Remain = row.Remain;
                        }
                        catch
                        {
                        }

                        try
                        {
                            // Rows of type 3 may have no matching node, so MapNo can come back
                            // NULL from the left join. The try/catch leaves the default value if
                            // the assignment fails.
                            led232.MapNo = row.MapNo;
                        }
                        catch
                        {
                        }

                        leds.Add(led232);
                        break;
                    // RS-485 boards copy both ControllerNo and ComAddr as their SubAddress. Unlike
                    // serial boards, they can come from either half of the query.
                    case 1:
                        var led485 = new Com485Led();
                        led485.LedType = type;
                        led485.No = row.No;
                        led485.Name = row.Name;
                        led485.ControllerNo = row.ControllerNo;
                        led485.SubAddress = row.ComAddr;
                        led485.Format = row.Format;
                        led485.Reserve = row.Reserve;
                        led485.ConnectDevType = row.ConnectDevType;
                        led485.Alarm = row.Alarm;

                        try
                        {
                            led485.Remain = row.Remain;
                        }
                        catch
                        {
                        }

                        try
                        {
                            led485.MapNo = row.MapNo;
                        }
                        catch
                        {
                        }

                        leds.Add(led485);
                        break;
                    // Rows of type 7 are read but never added to the result.
                    case 7:
                        break;
                    // Two-row boards take SubAddress from NodePlace and do not copy Reserve, Alarm
                    // or Remain. They are the only branch that uses the scrolling and row-content
                    // columns that follow.
                    case 8:
                        var led485Dubble = new Com485DubbleLed();
                        led485Dubble.LedType = type;
                        led485Dubble.No = row.No;
                        led485Dubble.Name = row.Name;
                        led485Dubble.ControllerNo = row.ControllerNo;
                        // Unlike types 1 and 3, this uses SubAddress (NodePlace), not ComAddr.
                        led485Dubble.SubAddress = row.SubAddress;
                        led485Dubble.ConnectDevType = row.ConnectDevType;
                        try
                        {
                            led485Dubble.MapNo = row.MapNo;
                        }
                        catch
                        {
                        }

                        led485Dubble.LedComAddr2 = row.LedComAddr2;
                        led485Dubble.ShowType = row.ShowType;
                        led485Dubble.StopSenonds = row.StopSenonds;
                        led485Dubble.MoveSpeed = row.MoveSpeed;
                        led485Dubble.FirstRowFixShow = row.FirstRowFixShow;
                        led485Dubble.SecondRowFixShow = row.SecondRowFixShow;
                        // Each row gets a fresh LedRowShowInfo, so the two rows never share one
                        // object.
                        led485Dubble.LedFirstRowInfo = new LedRowShowInfo();
                        led485Dubble.LedFirstRowInfo.FirstShow1 = row.FirstShow1;
                        led485Dubble.LedFirstRowInfo.FirstSpaceTag1 = row.FirstSpaceTag1;
                        led485Dubble.LedFirstRowInfo.FirstSpaceSelect1 = row.FirstSpaceSelect1;
                        led485Dubble.LedFirstRowInfo.FirstShow2 = row.FirstShow2;
                        led485Dubble.LedFirstRowInfo.FirstSpaceTag2 = row.FirstSpaceTag2;
                        led485Dubble.LedFirstRowInfo.FirstSpaceSelect2 = row.FirstSpaceSelect2;
                        led485Dubble.LedFirstRowInfo.FirstShow3 = row.FirstShow3;

                        led485Dubble.LedSecondRowInfo = new LedRowShowInfo();
                        led485Dubble.LedSecondRowInfo.FirstShow1 = row.SecondShow1;
                        led485Dubble.LedSecondRowInfo.FirstSpaceTag1 = row.SecondSpaceTag1;
                        led485Dubble.LedSecondRowInfo.FirstSpaceSelect1 = row.SecondSpaceSelect1;
                        led485Dubble.LedSecondRowInfo.FirstShow2 = row.SecondShow2;
                        led485Dubble.LedSecondRowInfo.FirstSpaceTag2 = row.SecondSpaceTag2;
                        led485Dubble.LedSecondRowInfo.FirstSpaceSelect2 = row.SecondSpaceSelect2;
                        led485Dubble.LedSecondRowInfo.FirstShow3 = row.SecondShow3;
                        // Called only after LedComAddr2, ShowType, StopSenonds, MoveSpeed, the
                        // fixed-show flags and both row infos have been assigned.
                        led485Dubble.SetFixDisplay();
                        leds.Add(led485Dubble);
                        break;
                    // Booking boards are filled by ConvertToBookingLed after LedType is set.
                    case 10:
                        var bookLed = new BookingLed();
                        bookLed.LedType = type;
                        ConvertToBookingLed(row, bookLed);
                        leds.Add(bookLed);
                        break;
                }
            }
            // Codes not listed in the switch, such as 11, simply fall out of it, so no board is
            // added for that row.
            return leds;
        }


    }
}
