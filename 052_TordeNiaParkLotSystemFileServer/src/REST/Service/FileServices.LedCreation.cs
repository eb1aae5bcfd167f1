/*
 * Builds the list of LED sign objects for the parking lot by running one SQL query over the sign
 * table and turning each row into a typed sign object. CreateLeds reads the connection string from
 * DbHelperSQL and runs the query through a DbContext. It then switches on each row's Type column
 * to pick the concrete class and copy the columns that class needs. Arrow and 485 signs also get a
 * Controller whose address, and optional Switch address, come from DataCreateService.ToIPAddress,
 * while plain and booking signs are filled by ConvertToNoArrowLed or ConvertToBookingLed. The
 * method is static and keeps no state between calls.
 */
using TordeNia.ParkLotSystem.DAL;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Server.Enum;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using TordeNia.Common.Data;
using TordeNia.ParkLotSystem.FileServer.REST.Interface;

namespace TordeNia.ParkLotSystem.FileServer.REST.Service
{
    public partial class FileServices :IFileServices
    {

        /// <summary>
        /// Returns a new list on every call, and an empty query result gives an empty list. Rows
        /// whose Type matches none of the cases below are dropped without error, so a new sign type
        /// needs its own case here or its rows are skipped.
        /// </summary>
        public static IEnumerable<LedBase> CreateLeds()
        {
            string connStr = DbHelperSQL.connectionString;
            List<LedBase> leds = new List<LedBase>();
            // The first branch joins signs to controller nodes and their switch. The second joins
            // signs to detection devices: it puts the device IP in ControllerNo, leaves SwitchIP
            // and NodeIP null and forces ConnectDevType to 1. A type-3 sign is kept by the first
            // branch even with no matching node, and the second branch leaves it out.
            var sql = @"
                Select A.AutoID,A.PID,A.LedNo No,A.LedName Name,A.NodePlace SubAddress,
                     A.LedX X,A.LedY Y,10 Height,20 Width,A.Angle,A.LedType Type,
                     A.LedCom Com,A.LedComAddr ComAddr,A.ShowInfo Format,A.NodeNo ControllerNo,A.TotalSpace,A.IsShowSpace,
                     A.ArrowColor,A.ArrowAspect ArrowDirection,A.ArrowAction,isnull(A.LedReserve,0) Reserve,isnull(A.LedAlarm,0) Alarm,isnull(c.SwitchIP,'') as  SwitchIP,b.NodeIP,
                     isnull(A.ConnectDevType,0) ConnectDevType,A.FirstRowFixShow,A.SecondRowFixShow
                From PLS_LedInfo A
                Left Join PLS_NodeInfo B on A.NodeNo=B.NodeNo
				left join (select * from PLS_SwitchInfo WHERE SwitchName <>'0') c on b.SwitchNo=c.SwitchNo
                Where isnull(A.IsGroupLed,'') <> 'true' and (A.LedType=3 or (A.LedType <> 3 and B.NodeNo is not null))
            union all
               Select A.AutoID,A.PID,A.LedNo No,A.LedName Name,A.NodePlace SubAddress,
                     A.LedX X,A.LedY Y,10 Height,20 Width,A.Angle,A.LedType Type,
                     A.LedCom Com,A.LedComAddr ComAddr,A.ShowInfo Format,b.IP ControllerNo,A.TotalSpace,A.IsShowSpace,
                     A.ArrowColor,A.ArrowAspect ArrowDirection,A.ArrowAction,isnull(A.LedReserve,0) Reserve,isnull(A.LedAlarm,0) Alarm,null,null,
                     1 ConnectDevType,A.FirstRowFixShow,A.SecondRowFixShow
                   From PLS_LedInfo A
                Left Join PLS_ParkLotDetectionDev B on A.NodeNo=B.DevNo
                Where isnull(A.IsGroupLed,'') <> 'true' and (A.LedType <> 3 and B.DevNo is not null)
            ";
            // The rows are kept in resultLeds and walked after the DbContext block has closed.
            var resultLeds = default(IEnumerable<dynamic>);
            using (var ctx = new DbContext(connStr))
            {
                resultLeds = ctx.Query(sql);
            }
            foreach (var led in resultLeds)
            {
                // The dynamic Type value is converted to int at runtime. A row whose Type is null
                // or not numeric throws, and nothing here catches it, so that one row stops the
                // whole load.
                int ledType = led.Type;
                switch (ledType)
                {
                    // The four arrow-style types share one branch and all build the same ArrowLed.
                    case (int)LedType.Arrow:
                    case (int)LedType.ArrowWithBack:
                    case (int)LedType.FreeLeft:
                    case (int)LedType.FreeRight:
                        {
                            var item = new ArrowLed();
                            // Any failure reading PID is swallowed, so item.PID keeps its default
                            // and the sign is still added.
                            try
                            {
                                item.PID = led.PID;
                            }
                            catch { }
                            item.AutoID = led.AutoID;
                            item.LedType = ledType;
                            item.No = led.No;
                            item.Name = led.Name;
                            item.ControllerNo = led.ControllerNo;
                            item.SubAddress = led.SubAddress;
                            // Width and Height come from the query's fixed columns, so every arrow
                            // sign gets Width 20 and Height 10 whatever the table stores.
                            item.Width = led.Width;
                            item.X = led.X;
                            item.Y = led.Y;
                            item.Height = led.Height;
                            item.Angle = led.Angle;
                            item.ArrowAction = led.ArrowAction;
                            item.ArrowColor = led.ArrowColor;
                            item.ArrowDirection = led.ArrowDirection;
                            item.ConnectDevType = led.ConnectDevType;
                            item.IsHidden = ledType == (int)LedType.NoArrow;
                            // Reserve is forced to 0 here, even though the query returns
                            // LedReserve with nulls mapped to 0.
                            item.Reserve = 0;
                            item.Controller = new Controller();
                            #region 补丁
						    // With no matching switch, the first query branch returns '' and the
						    // second returns null. IsNullOrWhiteSpace covers both, so a sign from
						    // the detection-device branch, for example, gets a Controller with no
						    // Switch.
						    if(!string.IsNullOrWhiteSpace(led.SwitchIP))
                            {
                                item.Controller.Switch=new Switch();
                                item.Controller.Switch.Addr=(byte)DataCreateService.ToIPAddress(led.SwitchIP);
                            }
							// Controller.Addr is set from NodeIP even when the Switch is skipped.
							// NodeIP is null for rows from the detection-device branch and for
							// type-3 rows with no node, and the result of ToIPAddress is cast to
							// byte.
							item.Controller.Addr=(byte)DataCreateService.ToIPAddress(led.NodeIP);
                            #endregion
                            leds.Add(item);
                        }
                        break;
                    case (int)LedType.NoArrow:
                        {
                            // ConvertToNoArrowLed fills the remaining fields. LedType is assigned
                            // before that call.
                            var item = new NoArrowLed();
                            item.LedType = ledType;
                            ConvertToNoArrowLed(led, item);
                            leds.Add(item);
                        }
                        break;
                    case (int)LedType.NoArrow20:
                        {
                            // Takes the same path as NoArrow, but with the NoArrowLed20 class.
                            var item = new NoArrowLed20();
                            item.LedType = ledType;
                            ConvertToNoArrowLed(led, item);
                            leds.Add(item);
                        }
                        break;
                    case (int)LedType.Com232:
                        {
                            var item = new Com232Led();
                            item.LedType = ledType;
                            item.No = led.No;
                            item.Name = led.Name;
                            // Serial signs take their address from ComAddr rather than from the
                            // node-place SubAddress column. The 232 type gets no Controller object
                            // at all.
                            item.SubAddress = led.ComAddr;
                            item.Com = led.Com;
                            item.Format = led.Format;
                            item.Reserve = 0;
                            item.Alarm = 0;
                            item.ConnectDevType = led.ConnectDevType;
                            leds.Add(item);
                        }
                        break;
                    case (int)LedType.Com485:
                        {
                            var item = new Com485Led();
                            item.LedType = ledType;
                            item.No = led.No;
                            item.Name = led.Name;
                            // Unlike the 232 type, the 485 sign keeps ControllerNo and gets a
                            // Controller built the same way as in the arrow branch.
                            item.ControllerNo = led.ControllerNo;
                            item.SubAddress = led.ComAddr;
                            item.Format = led.Format;
                            item.Reserve = 0;
                            item.Alarm = 0;
                            item.ConnectDevType = led.ConnectDevType;
                            item.Controller = new Controller();
                            #region 补丁
						    // Uses the same empty-or-null switch check as the arrow branch: ''
						    // from the node branch or null from the device branch both leave
						    // Switch unset.
						    if(!string.IsNullOrWhiteSpace(led.SwitchIP))
                            {
                                item.Controller.Switch=new Switch();
                                item.Controller.Switch.Addr=(byte)DataCreateService.ToIPAddress(led.SwitchIP);
                            }
							item.Controller.Addr=(byte)DataCreateService.ToIPAddress(led.NodeIP);
                            #endregion
                            leds.Add(item);
                        }
                        break;
                    case (int)LedType.BookingLed:
                        {
                            var item = new BookingLed();
                            item.LedType = ledType;
                            // Field copying for booking signs, apart from LedType, is left to
                            // ConvertToBookingLed.
                            ConvertToBookingLed(led, item);
                            leds.Add(item);
                        }
                        break;
                }
            }
            // The list follows the order in which the query returns rows. No sorting or
            // de-duplication is done here.
            return leds;
        }
    }
}
