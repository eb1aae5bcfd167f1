/*
 * Reads and writes parking exit records in SQL Server by building SQL text from string templates
 * and mapping each returned DataRow into CarOutModel, CarOutDetailModel and related models. Header
 * records live in Park_InOutData and their detail rows in Park_InOutDataDetail, while the tables
 * suffixed 2 are read together with them through UNION ALL templates that take an extra filter
 * placeholder. The class acts as its own row processor for header queries, and its
 * ProcessResultSet runs a second query per row to load the details. It picks current or union
 * detail SQL from the shared recordType field, which history methods set to 2 and then back to 1.
 * Upload helpers select rows by HasSend, SendFlag, Uploaded or MaxPicUploadStatus and set those
 * flags afterwards, and task-based reads first copy the matching ids into Pub_MQTaskTempData when
 * the task Status is 0, then page through only those ids.
 */
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// Implements DBResultSetProcessor itself, so header queries pass this to DBAccessor.Query and
    /// every row comes back through ProcessResultSet below. That method reads the instance field
    /// recordType, so one instance carries state between a history method and the rows it maps.
    /// Detail rows, raw table rows and wait-pay rows use the nested processor classes at the end of
    /// the class instead.
    /// </summary>
    public class CarOutDaoSqlServer : DaoBase, CarOutDao, DBResultSetProcessor
    {
        /// <summary>
        /// Header SELECT over Park_InOutData alias a, with no WHERE: callers append their own WHERE
        /// and ORDER BY. Placeholder {0} is the language id for the Sys_TypeList text lookups and
        /// {1} is an optional TOP clause, so the text must contain no other braces or string.Format
        /// throws. CardInID falls back to CardInOutID when Park_InDataID is 0 or null:
        /// Park_InDataID 0 with CardInOutID 57 gives 57, Park_InDataID 12 gives 12. Confirmed is
        /// the constant 1. Each correlated TOP 1 subquery has no ORDER BY, so when several detail
        /// rows match, any one of them may be returned.
        /// </summary>
        protected const string SQL_GET_CAR_OUT = @"
            SELECT {1} LeaveDateTime,CardInOutId,Park_InDataID,(case when Park_InDataID = 0 then CardInOutID else isnull(Park_InDataID, CardInOutID) end ) AS CardInID,CardNo,
                    (select top 1 c.CardTypeItemId from Park_CardInfo b 
                    left join Sys_TypeList c on LangID=1 and c.SysType='FuncCardType' and c.ItemID=b.parkcardtypeid
                    where b.CardNo=a.CardNo) CardTypeItemId
					,(select top 1 d.ItemId from Park_CardInfo d where d.CardNo=a.CardNo) CardItemId
                  ,CardMaterial AS CardMaterialID
                  ,LicensePlate,InDateTime,AreaID,ParkTime,PresentTime
                  ,TariffID,Charge,CounterAct,Amount,Remark
                  ,1 AS Confirmed,Checked,HasEdit,HwPlate,CarPlace
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'FuncCardType' AND ItemID = a.CarType) AS CarType
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                    ,PlateColor,
                    (select top 1 pc.DeviceID from Park_InOutDataDetail pidd,Park_Controller pc 
		                    where pidd.OutControllerNo=pc.ControllerNo and CardInOutID=a.CardInOutID) DeviceID,
                    (select top 1 pc.DeviceID from Park_InOutDataDetail pidd,Park_Controller pc 
		                    where pidd.InControllerNo=pc.ControllerNo and CardInOutID=a.CardInOutID) InDeviceID
                    ,(select top 1 po.OperName from Park_InOutDataDetail pidd,Pub_Operator po 
		                where pidd.Watch_In=po.OperID and pidd.CardInOutID=a.CardInoutID) InOperName
						,(select top 1 po.OperName from Park_InOutDataDetail pidd,Pub_Operator po 
		                where pidd.Watch_Out=po.OperID and pidd.CardInOutID=a.CardInoutID) OutOperName
                    ,(select top 1 po.OperID from Park_InOutDataDetail pidd,Pub_Operator po 
		                where pidd.Watch_In=po.OperID and pidd.CardInOutID=a.CardInoutID) InOperID
						,(select top 1 po.OperID from Park_InOutDataDetail pidd,Pub_Operator po 
		                where pidd.Watch_Out=po.OperID and pidd.CardInOutID=a.CardInoutID) OutOperID
                    ,(select top 1 por.remark from Park_InOutDataDetail pidd,Park_OutRemark por 
						where pidd.OutRemarkID=por.OutRemID and pidd.CardInOutID=a.CardInOutID) OutRemark
                    ,InTypeID,(select top 1 b.typename from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeName
                    ,(select top 1 b.Remark from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeEvent
                    ,OutTypeID,(select top 1 c.typename from Park_ExceptType c where a.OutTypeID=c.TypeID) OutTypeName
                    ,(select top 1 c.Remark from Park_ExceptType c where a.OutTypeID=c.TypeID) OutTypeEvent
              FROM Park_InOutData a
        ";

        /// <summary>
        /// Detail SELECT over Park_InOutDataDetail alias a, with {0} as the language id and {1} as
        /// an optional TOP clause; callers append WHERE text that refers to alias a. CardInID falls
        /// back to CardInOutId when Park_InDataDetailID is null, and IsFree is forced to 0 when
        /// null, which the history variant does not do. The column aliases must match what
        /// DetailDBResultSetProcessor and CarUtil.GetCarOutDetail read, because a missing name
        /// makes the DataRow indexer throw ArgumentException.
        /// </summary>
        private const string SQL_GET_CAR_OUT_DETAIL = @"
            SELECT {1} a.AutoID,a.CardInOutId,isnull(a.Park_InDataDetailID,a.CardInOutId) AS CardInID,a.ChargeSeqNo,a.InDateTime,a.InControlAddr
                  ,a.Photo_In,a.InCanvas_In,a.InLicensePlate,a.Watch_In,a.InRemark
                  ,a.OutDateTime,a.OutControlAddr,a.Photo_Out,a.InCanvas_Out,a.OutLicensePlate
                  ,a.Watch_Out,a.OutRemark,a.OutRemarkID,a.Photo_Certificate,a.AreaID
                  ,a.ParkTime,a.ChargeTime,a.PresentTime,a.RecordType,a.Charge
                  ,a.Amount,a.PayType,a.CurrencyID,a.PsamCardNo,a.PayCardNo
                  ,isnull(a.IsFree,0) IsFree,a.IsCenterCharge,a.StDateTime,a.EndDateTime,a.Charger
                  ,a.ChargeDateTime,a.IsOwner,a.InOutFlag,a.PAutoID,a.InPLCType AS InPLCTypeID
                  ,a.InOutPLCType AS OutPLCTypeID,a.TollID,a.InControllerNo,a.OutControllerNo,a.ChargeWorkStationNo
                  ,a.IsHandIn,a.IsHandOut,a.IsOffLineIn,a.IsOffLineOut,a.IsRecgPlateIn
                  ,a.IsRecgPlateOut,a.PhotoIsDel,a.PhotoIsSaveLocal,a.Remark,a.ExchangeId
                  ,a.PayStatus,a.OutRemarkID AS FreeRemarkID
                  ,a.PlatePhoto_In,a.PlatePhoto_Out,a.BillSN
                  ,(SELECT Remark FROM Park_OutRemark WHERE OutRemark = a.OutRemarkID) AS FreeRemark
                  ,(SELECT CardID FROM Pub_Operator WHERE OperID = a.Watch_In) AS InWatcherCardNo
                  ,(SELECT CardID FROM Pub_Operator WHERE OperID = a.Watch_Out) AS OutWatcherCardNo
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'SZPlateType' AND ItemID = a.InPLCType) AS InPLCType
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'SZPlateType' AND ItemID = a.InOutPLCType) AS OutPLCType
                  ,(select top 1 CarTypeName from Park_CarType where CarTypeID = CarType) CarTypeName 
                  ,Park_InDataDetailId,Aeceivable,a.Discount
              FROM Park_InOutDataDetail a
        ";

        /// <summary>
        /// Same header columns as SQL_GET_CAR_OUT, combined with UNION ALL over Park_InOutData2
        /// (its lookups use Park_InOutDataDetail2) and Park_InOutData. {0} is the language id, {1}
        /// the TOP clause and {2} an extra filter starting with " and " that is placed after where
        /// 1=1 in both branches. TOP is applied per branch, so TOP 5 can return up to 10 rows, and
        /// a record present in both tables appears twice. The outer select named a lets callers
        /// append ORDER BY a.LeaveDateTime to the whole union.
        /// </summary>
        private const string SQL_GET_CAR_OUT_HISTORY = @"
        select * from (
            SELECT {1} LeaveDateTime,CardInOutId,Park_InDataID,(case when Park_InDataID = 0 then CardInOutID else isnull(Park_InDataID, CardInOutID) end ) AS CardInID,CardNo
                    ,(select top 1 c.CardTypeItemId from Park_CardInfo b 
                    left join Sys_TypeList c on LangID=1 and c.SysType='FuncCardType' and c.ItemID=b.parkcardtypeid
                    where b.CardNo=a.CardNo) CardTypeItemId
					,(select top 1 d.ItemId from Park_CardInfo d where d.CardNo=a.CardNo) CardItemId
                    ,CardMaterial AS CardMaterialID
                  ,LicensePlate,InDateTime,AreaID,ParkTime,PresentTime
                  ,TariffID,Charge,CounterAct,Amount,Remark
                  ,1 AS Confirmed,Checked,HasEdit,HwPlate,CarPlace
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'FuncCardType' AND ItemID = a.CarType) AS CarType
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                    ,PlateColor ,
                    (select top 1 pc.DeviceID from Park_InOutDataDetail2 pidd,Park_Controller pc 
		                    where pidd.OutControllerNo=pc.ControllerNo and CardInOutID=a.CardInOutID) DeviceID,
                    (select top 1 pc.DeviceID from Park_InOutDataDetail2 pidd,Park_Controller pc 
		                    where pidd.InControllerNo=pc.ControllerNo and CardInOutID=a.CardInOutID) InDeviceID
                    ,(select top 1 po.OperName from Park_InOutDataDetail2 pidd,Pub_Operator po 
		                where pidd.Watch_In=po.OperID and pidd.CardInOutID=a.CardInoutID) InOperName
						,(select top 1 po.OperName from Park_InOutDataDetail2 pidd,Pub_Operator po 
		                where pidd.Watch_Out=po.OperID and pidd.CardInOutID=a.CardInoutID) OutOperName
                    ,(select top 1 po.OperID from Park_InOutDataDetail2 pidd,Pub_Operator po 
		                where pidd.Watch_In=po.OperID and pidd.CardInOutID=a.CardInoutID) InOperID
						,(select top 1 po.OperID from Park_InOutDataDetail2 pidd,Pub_Operator po 
		                where pidd.Watch_Out=po.OperID and pidd.CardInOutID=a.CardInoutID) OutOperID
                    ,(select top 1 por.remark from Park_InOutDataDetail2 pidd,Park_OutRemark por 
						where pidd.OutRemarkID=por.OutRemID and pidd.CardInOutID=a.CardInOutID) OutRemark
                    ,InTypeID,(select top 1 b.typename from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeName
                    ,(select top 1 b.Remark from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeEvent
                    ,OutTypeID,(select top 1 c.typename from Park_ExceptType c where a.OutTypeID=c.TypeID) OutTypeName
                    ,(select top 1 c.Remark from Park_ExceptType c where a.OutTypeID=c.TypeID) OutTypeEvent
              FROM Park_InOutData2 a where 1=1 {2}
                UNION ALL
            SELECT {1} LeaveDateTime,CardInOutId,Park_InDataID,(case when Park_InDataID = 0 then CardInOutID else isnull(Park_InDataID, CardInOutID) end ) AS CardInID,CardNo
                    ,(select top 1 c.CardTypeItemId from Park_CardInfo b 
                     left join Sys_TypeList c on LangID=1 and c.SysType='FuncCardType' and c.ItemID=b.parkcardtypeid
                     where b.CardNo=a.CardNo) CardTypeItemId
					,(select top 1 d.ItemId from Park_CardInfo d where d.CardNo=a.CardNo) CardItemId
                    ,CardMaterial AS CardMaterialID
                  ,LicensePlate,InDateTime,AreaID,ParkTime,PresentTime
                  ,TariffID,Charge,CounterAct,Amount,Remark
                  ,1 AS Confirmed,Checked,HasEdit,HwPlate,CarPlace
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'FuncCardType' AND ItemID = a.CarType) AS CarType
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                    ,PlateColor ,
                    (select top 1 pc.DeviceID from Park_InOutDataDetail pidd,Park_Controller pc 
		                    where pidd.OutControllerNo=pc.ControllerNo and CardInOutID=a.CardInOutID) DeviceID,
                    (select top 1 pc.DeviceID from Park_InOutDataDetail pidd,Park_Controller pc 
		                    where pidd.InControllerNo=pc.ControllerNo and CardInOutID=a.CardInOutID) InDeviceID
                    ,(select top 1 po.OperName from Park_InOutDataDetail pidd,Pub_Operator po 
		                where pidd.Watch_In=po.OperID and pidd.CardInOutID=a.CardInoutID) InOperName
						,(select top 1 po.OperName from Park_InOutDataDetail pidd,Pub_Operator po 
		                where pidd.Watch_Out=po.OperID and pidd.CardInOutID=a.CardInoutID) OutOperName
                    ,(select top 1 po.OperID from Park_InOutDataDetail pidd,Pub_Operator po 
		                where pidd.Watch_In=po.OperID and pidd.CardInOutID=a.CardInoutID) InOperID
						,(select top 1 po.OperID from Park_InOutDataDetail pidd,Pub_Operator po 
		                where pidd.Watch_Out=po.OperID and pidd.CardInOutID=a.CardInoutID) OutOperID
                    ,(select top 1 por.remark from Park_InOutDataDetail pidd,Park_OutRemark por 
						where pidd.OutRemarkID=por.OutRemID and pidd.CardInOutID=a.CardInOutID) OutRemark
                    ,InTypeID,(select top 1 b.typename from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeName
                    ,(select top 1 b.Remark from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeEvent
                    ,OutTypeID,(select top 1 c.typename from Park_ExceptType c where a.OutTypeID=c.TypeID) OutTypeName
                    ,(select top 1 c.Remark from Park_ExceptType c where a.OutTypeID=c.TypeID) OutTypeEvent
              FROM Park_InOutData a  where 1=1 {2}
        ) as a
        ";

        /// <summary>
        /// Union of Park_InOutDataDetail2 and Park_InOutDataDetail with the same column list as
        /// SQL_GET_CAR_OUT_DETAIL plus hasSend, which the detail processors can then read.
        /// Placeholders work as in the header history template: {0} language id, {1} TOP per
        /// branch, {2} a filter beginning with " and " on alias a, applied to both branches. IsFree
        /// is not passed through isnull here, so it can arrive as DBNull.
        /// </summary>
        private const string SQL_GET_CAR_OUT_DETAIL_HISTORY = @"
        select * from (
            SELECT {1} a.AutoID,a.CardInOutId,isnull(a.Park_InDataDetailID,a.CardInOutId) AS CardInID,a.ChargeSeqNo,a.InDateTime,a.InControlAddr
                  ,a.Photo_In,a.InCanvas_In,a.InLicensePlate,a.Watch_In,a.InRemark
                  ,a.OutDateTime,a.OutControlAddr,a.Photo_Out,a.InCanvas_Out,a.OutLicensePlate
                  ,a.Watch_Out,a.OutRemark,a.OutRemarkID,a.Photo_Certificate,a.AreaID
                  ,a.ParkTime,a.ChargeTime,a.PresentTime,a.RecordType,a.Charge
                  ,a.Amount,a.PayType,a.CurrencyID,a.PsamCardNo,a.PayCardNo
                  ,a.IsFree,a.IsCenterCharge,a.StDateTime,a.EndDateTime,a.Charger
                  ,a.ChargeDateTime,a.IsOwner,a.InOutFlag,a.PAutoID,a.InPLCType AS InPLCTypeID
                  ,a.InOutPLCType AS OutPLCTypeID,a.TollID,a.InControllerNo,a.OutControllerNo,a.ChargeWorkStationNo
                  ,a.IsHandIn,a.IsHandOut,a.IsOffLineIn,a.IsOffLineOut,a.IsRecgPlateIn
                  ,a.IsRecgPlateOut,a.PhotoIsDel,a.PhotoIsSaveLocal,a.Remark,a.ExchangeId
                  ,a.PayStatus,a.OutRemarkID AS FreeRemarkID
                  ,a.PlatePhoto_In,a.PlatePhoto_Out,a.BillSN
                  ,(SELECT Remark FROM Park_OutRemark WHERE OutRemark = a.OutRemarkID) AS FreeRemark
                  ,(SELECT CardID FROM Pub_Operator WHERE OperID = a.Watch_In) AS InWatcherCardNo
                  ,(SELECT CardID FROM Pub_Operator WHERE OperID = a.Watch_Out) AS OutWatcherCardNo
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'SZPlateType' AND ItemID = a.InPLCType) AS InPLCType
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'SZPlateType' AND ItemID = a.InOutPLCType) AS OutPLCType
                  ,(select top 1 CarTypeName from Park_CarType where CarTypeID = CarType) CarTypeName 
                  ,Park_InDataDetailId,Aeceivable,a.Discount
                  ,hasSend
              FROM Park_InOutDataDetail2 a WHERE 1=1 {2} 
            UNION ALL
            SELECT {1} a.AutoID,a.CardInOutId,isnull(a.Park_InDataDetailID,a.CardInOutId) AS CardInID,a.ChargeSeqNo,a.InDateTime,a.InControlAddr
                  ,a.Photo_In,a.InCanvas_In,a.InLicensePlate,a.Watch_In,a.InRemark
                  ,a.OutDateTime,a.OutControlAddr,a.Photo_Out,a.InCanvas_Out,a.OutLicensePlate
                  ,a.Watch_Out,a.OutRemark,a.OutRemarkID,a.Photo_Certificate,a.AreaID
                  ,a.ParkTime,a.ChargeTime,a.PresentTime,a.RecordType,a.Charge
                  ,a.Amount,a.PayType,a.CurrencyID,a.PsamCardNo,a.PayCardNo
                  ,a.IsFree,a.IsCenterCharge,a.StDateTime,a.EndDateTime,a.Charger
                  ,a.ChargeDateTime,a.IsOwner,a.InOutFlag,a.PAutoID,a.InPLCType AS InPLCTypeID
                  ,a.InOutPLCType AS OutPLCTypeID,a.TollID,a.InControllerNo,a.OutControllerNo,a.ChargeWorkStationNo
                  ,a.IsHandIn,a.IsHandOut,a.IsOffLineIn,a.IsOffLineOut,a.IsRecgPlateIn
                  ,a.IsRecgPlateOut,a.PhotoIsDel,a.PhotoIsSaveLocal,a.Remark,a.ExchangeId
                  ,a.PayStatus,a.OutRemarkID AS FreeRemarkID
                  ,a.PlatePhoto_In,a.PlatePhoto_Out,a.BillSN
                  ,(SELECT Remark FROM Park_OutRemark WHERE OutRemark = a.OutRemarkID) AS FreeRemark
                  ,(SELECT CardID FROM Pub_Operator WHERE OperID = a.Watch_In) AS InWatcherCardNo
                  ,(SELECT CardID FROM Pub_Operator WHERE OperID = a.Watch_Out) AS OutWatcherCardNo
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'SZPlateType' AND ItemID = a.InPLCType) AS InPLCType
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'SZPlateType' AND ItemID = a.InOutPLCType) AS OutPLCType
                  ,(select top 1 CarTypeName from Park_CarType where CarTypeID = CarType) CarTypeName 
                  ,Park_InDataDetailId,Aeceivable,a.Discount
                  ,hasSend
              FROM Park_InOutDataDetail a WHERE 1=1 {2}
            ) as a
        ";

        /// <summary>
        /// Header insert whose target table comes from {0}; the values are named parameters, so
        /// SyncParkInOut must add all 38 names listed here, spelled exactly the same, before it
        /// runs the statement.
        /// </summary>
        private const string INSERT_INOUT = @"INSERT INTO {0}
                                               (CardNo
                                               ,CardMaterial
                                               ,LicensePlate
                                               ,InDateTime
                                               ,AreaID
                                               ,ParkTime
                                               ,PresentTime
                                               ,TariffID
                                               ,Charge
                                               ,CounterAct
                                               ,Amount
                                               ,Remark
                                               ,CarType
                                               ,Checked
                                               ,HasEdit
                                               ,HwPlate
                                               ,CarPlace
                                               ,HasSend
                                               ,CustomerCode
                                               ,Park_InDataID
                                               ,LeaveDateTime
                                               ,CardInOutID
                                               ,OperMemo
                                               ,PlateEditOperID
                                               ,PlateEditDateTIme
                                               ,OutInsert
                                               ,PlateOperLog
                                               ,PlateNil
                                               ,PlateColor
                                               ,VehicleColor
                                               ,VehicleSize
                                               ,GroupCardCharge
                                               ,SecondaryDev
                                               ,SecondaryRecordCardInId
                                               ,SecondaryRecordOut
                                               ,SecondaryPlate
                                               ,SendFlag
                                               ,CalcChargeType)
                                         VALUES
                                               (@CardNo, 
                                               @CardMaterial,
                                               @LicensePlate, 
                                               @InDateTime, 
                                               @AreaID, 
                                               @ParkTime, 
                                               @PresentTime, 
                                               @TariffID, 
                                               @Charge, 
                                               @CounterAct, 
                                               @Amount, 
                                               @Remark, 
                                               @CarType,
                                               @Checked, 
                                               @HasEdit, 
                                               @HwPlate, 
                                               @CarPlace, 
                                               @HasSend, 
                                               @CustomerCode, 
                                               @Park_InDataID,
                                               @LeaveDateTime, 
                                               @CardInOutID,
                                               @OperMemo, 
                                               @PlateEditOperID, 
                                               @PlateEditDateTIme, 
                                               @OutInsert, 
                                               @PlateOperLog, 
                                               @PlateNil, 
                                               @PlateColor, 
                                               @VehicleColor, 
                                               @VehicleSize, 
                                               @GroupCardCharge, 
                                               @SecondaryDev, 
                                               @SecondaryRecordCardInId, 
                                               @SecondaryRecordOut, 
                                               @SecondaryPlate, 
                                               @SendFlag, 
                                               @CalcChargeType)";
        private const string INSERT_INOUT_Detail = @"INSERT INTO {0}
                                                       (
                                                       AutoID
                                                       ,CardInOutID
                                                       ,ChargeSeqNo
                                                       ,InDateTime
                                                       ,InControlAddr
                                                       ,Photo_In
                                                       ,InCanvas_In
                                                       ,InLicensePlate
                                                       ,Watch_In
                                                       ,InRemark
                                                       ,OutDateTime
                                                       ,OutControlAddr
                                                       ,Photo_Out
                                                       ,InCanvas_Out
                                                       ,OutLicensePlate
                                                       ,Watch_Out
                                                       ,OutRemark
                                                       ,OutRemarkID
                                                       ,Photo_Certificate
                                                       ,AreaID
                                                       ,ParkTime
                                                       ,PresentTime
                                                       ,RecordType
                                                       ,Charge
                                                       ,Amount
                                                       ,PayType
                                                       ,CurrencyID
                                                       ,IsFree
                                                       ,IsCenterCharge
                                                       ,StDateTime
                                                       ,EndDateTime
                                                       ,Charger
                                                       ,ChargeDateTime
                                                       ,IsOwner
                                                       ,InOutFlag
                                                       ,Remark
                                                       ,ChargeTime
                                                       ,PAutoID
                                                       ,InPLCType
                                                       ,InOutPLCType
                                                       ,TollID
                                                       ,IsHandOut
                                                       ,IsOffLineIn
                                                       ,IsOffLineOut
                                                       ,IsRecgPlateIn
                                                       ,IsRecgPlateOut
                                                       ,IsHandIn
                                                       ,PhotoIsDel
                                                       ,PhotoIsSaveLocal
                                                       ,ChargeWorkStationNo
                                                       ,Park_MonthlyCardCharge
                                                       ,InControllerNo
                                                       ,OutControllerNo
                                                       ,DiscountParktime
                                                       ,DiscountMoney
                                                       ,Discount
                                                       ,Aeceivable
                                                       ,IsHandsetIn
                                                       ,HandsetInOperId
                                                       ,IsHandsetOut
                                                       ,HandsetOutOperId
                                                       ,RechargeID
                                                       ,HasSend
                                                       ,InBusinessNumber
                                                       ,InPOSNumber
                                                       ,OutBusinessNumber
                                                       ,OutPOSNumber
                                                       ,ExchangeID
                                                       ,Park_InDataDetailID
                                                       ,InDBTime
                                                       ,OutDBTime
                                                       ,ChargeExchange
                                                       ,ChargeExchangeTime
                                                       ,TaxPrint
                                                       ,fpdm
                                                       ,fphm
                                                       ,fpzf
                                                       ,zfhsfbk
                                                       ,hcfpdm
                                                       ,hcfphm
                                                       ,AdjustRcv
                                                       ,AdjustFact
                                                       ,CarType
                                                       ,ScoreDiscountMoney
                                                       ,ScoreDiscount
                                                       ,ShoppingBillDiscountMoney
                                                       ,ShoppingBillDiscount
                                                       ,HandsetDeviceIdIn
                                                       ,HandsetDeviceIdOut
                                                       ,InPlateDeviceName
                                                       ,OutPlateDeviceName
                                                       ,Park_InDataDetailAutoId
                                                       ,ScanQrCodeIn
                                                       ,ScanQrCodeOut
                                                       ,PlatePhoto_In
                                                       ,PlatePhoto_Out
                                                       ,Upload_Photo_In
                                                       ,Upload_InCanvas_In
                                                       ,Upload_Photo_Out
                                                       ,Upload_InCanvas_Out
                                                       ,ImageHasSend)
                                                 VALUES
                                                       (
                                                       @AutoID,
                                                       @CardInOutID, 
                                                       @ChargeSeqNo, 
                                                       @InDateTime, 
                                                       @InControlAddr, 
                                                       @Photo_In, 
                                                       @InCanvas_In, 
                                                       @InLicensePlate, 
                                                       @Watch_In, 
                                                       @InRemark, 
                                                       @OutDateTime, 
                                                       @OutControlAddr, 
                                                       @Photo_Out, 
                                                       @InCanvas_Out, 
                                                       @OutLicensePlate, 
                                                       @Watch_Out, 
                                                       @OutRemark, 
                                                       @OutRemarkID, 
                                                       @Photo_Certificate,
                                                       @AreaID, 
                                                       @ParkTime, 
                                                       @PresentTime, 
                                                       @RecordType, 
                                                       @Charge, 
                                                       @Amount, 
                                                       @PayType, 
                                                       @CurrencyID,
                                                       @IsFree, 
                                                       @IsCenterCharge, 
                                                       @StDateTime, 
                                                       @EndDateTime, 
                                                       @Charger, 
                                                       @ChargeDateTime, 
                                                       @IsOwner, 
                                                       @InOutFlag, 
                                                       @Remark, 
                                                       @ChargeTime, 
                                                       @PAutoID,
                                                       @InPLCType, 
                                                       @InOutPLCType, 
                                                       @TollID, 
                                                       @IsHandOut, 
                                                       @IsOffLineIn, 
                                                       @IsOffLineOut, 
                                                       @IsRecgPlateIn, 
                                                       @IsRecgPlateOut, 
                                                       @IsHandIn, 
                                                       @PhotoIsDel, 
                                                       @PhotoIsSaveLocal, 
                                                       @ChargeWorkStationNo, 
                                                       @Park_MonthlyCardCharge, 
                                                       @InControllerNo, 
                                                       @OutControllerNo,
                                                       @DiscountParktime, 
                                                       @DiscountMoney, 
                                                       @Discount, 
                                                       @Aeceivable,
                                                       @IsHandsetIn, 
                                                       @HandsetInOperId, 
                                                       @IsHandsetOut, 
                                                       @HandsetOutOperId, 
                                                       @RechargeID, 
                                                       @HasSend, 
                                                       @InBusinessNumber, 
                                                       @InPOSNumber, 
                                                       @OutBusinessNumber, 
                                                       @OutPOSNumber, 
                                                       @ExchangeID, 
                                                       @Park_InDataDetailID, 
                                                       @InDBTime, 
                                                       @OutDBTime,
                                                       @ChargeExchange, 
                                                       @ChargeExchangeTime, 
                                                       @TaxPrint,
                                                       @fpdm, 
                                                       @fphm, 
                                                       @fpzf, 
                                                       @zfhsfbk, 
                                                       @hcfpdm, 
                                                       @hcfphm,
                                                       @AdjustRcv,
                                                       @AdjustFact, 
                                                       @CarType, 
                                                       @ScoreDiscountMoney, 
                                                       @ScoreDiscount, 
                                                       @ShoppingBillDiscountMoney, 
                                                       @ShoppingBillDiscount, 
                                                       @HandsetDeviceIdIn, 
                                                       @HandsetDeviceIdOut, 
                                                       @InPlateDeviceName, 
                                                       @OutPlateDeviceName, 
                                                       @Park_InDataDetailAutoId, 
                                                       @ScanQrCodeIn, 
                                                       @ScanQrCodeOut, 
                                                       @PlatePhoto_In, 
                                                       @PlatePhoto_Out, 
                                                       @Upload_Photo_In, 
                                                       @Upload_InCanvas_In, 
                                                       @Upload_Photo_Out, 
                                                       @Upload_InCanvas_Out, 
                                                       @ImageHasSend)";

        /// <summary>
        /// Set to 1 for current-table detail loading and to 2 by GetLastCarOutHistoryByCardNo and
        /// GetCarInOutHistory, which switch it back to 1 after their query. ProcessResultSet reads
        /// it for every row, so its value during a query decides whether details come from
        /// SQL_GET_CAR_OUT_DETAIL or from the union template.
        /// </summary>
        private int recordType = 1;

        public CarOutDaoSqlServer()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectString"></param>
        public CarOutDaoSqlServer(string connectString)
        {
		    // Stores the connection string in the field inherited from DaoBase.
		    _connectString = connectString;
        }

        /// <summary>
        /// Formats the header template with the configured language and an empty {1}, so the SELECT
        /// has no row limit.
        /// </summary>
        private string SqlGetCarOut
        {
            get { return string.Format(SQL_GET_CAR_OUT, Config.LangID, string.Empty); }
        }

        /// <summary>
        /// Adds TOP 1; callers pair it with ORDER BY a.LeaveDateTime DESC so the single row kept is
        /// the latest exit.
        /// </summary>
        private string SqlGetLastCarOut
        {
            get { return string.Format(SQL_GET_CAR_OUT, Config.LangID, "TOP 1"); }
        }

        /// <summary>
        /// Returns the template unformatted because callers must supply the third argument for {2};
        /// formatting here with only two arguments would throw FormatException.
        /// </summary>
        private string SqlGetLastCarOutHistory
        {
            get { return SQL_GET_CAR_OUT_HISTORY; }
        }

        /// <summary>
        /// Detail template with the configured language and no TOP, so every detail row matching
        /// the appended WHERE is returned.
        /// </summary>
        private string SqlGetCarOutDetail
        {
            get { return string.Format(SQL_GET_CAR_OUT_DETAIL, Config.LangID, string.Empty); }
        }

        /// <summary>
        /// Left unformatted for the same reason as SqlGetLastCarOutHistory: the caller provides the
        /// {2} filter.
        /// </summary>
        private string SqlGetCarOutHistoryDetail
        {
            get { return SQL_GET_CAR_OUT_DETAIL_HISTORY; }
        }

        /// <summary>
        /// Detail template limited to TOP 1; callers append ORDER BY OutDateTime DESC to keep the
        /// newest detail.
        /// </summary>
        private string SqlGetLastCarOutDetail
        {
            get { return string.Format(SQL_GET_CAR_OUT_DETAIL, Config.LangID, "TOP 1"); }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal: O'Neil
        /// becomes O''Neil. Null comes back as null, which string.Format writes as empty text,
        /// giving ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Lets through only letters, digits, underscore, dot and square brackets, so a column name
        /// such as a.SendFlag or [SendFlag] passes while text with spaces, quotes or = makes it
        /// throw ArgumentException. Null or empty input throws too. char.IsLetterOrDigit also
        /// accepts non-Latin letters.
        /// </summary>
        private static string CheckColumnName(string field)
        {
            if (string.IsNullOrEmpty(field) || !field.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '[' || c == ']'))
                throw new ArgumentException("field");
            return field;
        }

        /// <summary>
        /// 重写处理数据行
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // Maps one row shaped like SQL_GET_CAR_OUT or SQL_GET_CAR_OUT_HISTORY into a
            // CarOutModel. Nullable columns are copied only when not DBNull, so the model keeps
            // its defaults for them. The last step runs another query per row, so a list of N
            // exits costs N+1 round trips.
            CarOutModel carOut = new CarOutModel();

            // CardInOutId is read without a DBNull check, so it must be present; OutSeqNo and
            // CardInOutID end up holding the same value.
            carOut.OutSeqNo = Convert.ToInt64(row["CardInOutId"]);
            carOut.CardInOutID = carOut.OutSeqNo;
            // A null Park_InDataID stays null rather than becoming 0, which lets callers tell a
            // missing entry link from entry id 0.
            if (DBNull.Value != row["Park_InDataID"])
                carOut.Park_InDataID = Convert.ToInt64(row["Park_InDataID"]);

            else
                carOut.Park_InDataID = null;
            // Copies the long? entry id into the decimal? ParkInDataID, keeping null as null.
            carOut.ParkInDataID = carOut.Park_InDataID == null ? default(decimal?) : carOut.Park_InDataID;
            // InSeqNo comes from the computed CardInID column, which the CASE in the query never
            // leaves null because it falls back to CardInOutID.
            carOut.InSeqNo = Convert.ToInt64(row["CardInID"]);
            carOut.CardNo = Convert.ToString(row["CardNo"]);
            // Card type and card item come from TOP 1 lookups in Park_CardInfo by CardNo, and are
            // null when the card is not found there.
            if (DBNull.Value != row["CardTypeItemId"])
                carOut.CardTypeItemId = Convert.ToString(row["CardTypeItemId"]);
            if (DBNull.Value != row["CardItemId"])
                carOut.CardItemId = Convert.ToString(row["CardItemId"]);
            // The numeric material id is kept separately from the CardMaterial text read next.
            if (DBNull.Value != row["CardMaterialID"])
                carOut.CardMaterialID = Convert.ToInt32(row["CardMaterialID"]);
            // Convert.ToString turns DBNull into an empty string, so CardMaterial, LicensePlate
            // and PlateColor are never null here even when the columns are null.
            carOut.CardMaterial = Convert.ToString(row["CardMaterial"]);
            carOut.LicensePlate = Convert.ToString(row["LicensePlate"]);
            carOut.PlateColor = Convert.ToString(row["PlateColor"]);
            // When the stored plate color is empty, it is derived from the plate text through
            // CarUtil.GetPlateColor.
            if (string.IsNullOrEmpty(carOut.PlateColor))
            {
                string plateColor = CarUtil.GetPlateColor(carOut.LicensePlate);
                carOut.PlateColor = plateColor;
            }
            // InDate and InDateTime carry the same value; both keep their defaults when InDateTime
            // is null.
            if (DBNull.Value != row["InDateTime"])
            {
                carOut.InDate = Convert.ToDateTime(row["InDateTime"]);
                carOut.InDateTime = carOut.InDate;
            }

            // The exit time fills both OutDate and LeaveDateTime in the same way.
            if (DBNull.Value != row["LeaveDateTime"])
            {
                carOut.OutDate = Convert.ToDateTime(row["LeaveDateTime"]);
                carOut.LeaveDateTime = carOut.OutDate;
            }
            // DeviceID is the exit controller's device and InDeviceID the entry controller's, each
            // found through Park_Controller by controller number.
            if (DBNull.Value != row["DeviceID"])
                carOut.DeviceID = Convert.ToString(row["DeviceID"]);
            if (DBNull.Value != row["InDeviceID"])
                carOut.InDeviceID = Convert.ToString(row["InDeviceID"]);
            if (DBNull.Value != row["AreaID"])
                carOut.AreaID = Convert.ToInt32(row["AreaID"]);
            carOut.Area = Convert.ToString(row["Area"]);
            // Confirmed is selected as the constant 1, so this always sets true for rows from
            // these templates.
            if (DBNull.Value != row["Confirmed"])
                carOut.Confirmed = Convert.ToBoolean(row["Confirmed"]);
            if (DBNull.Value != row["Checked"])
                carOut.Checked = Convert.ToBoolean(row["Checked"]);
            if (DBNull.Value != row["HasEdit"])
                carOut.HasEdit = Convert.ToBoolean(row["HasEdit"]);
            // Operator names and ids come from Pub_Operator through the detail table's Watch_In
            // and Watch_Out columns; they stay null when no detail row or operator matches.
            if (DBNull.Value != row["InOperName"])
                carOut.InOperName = Convert.ToString(row["InOperName"]);
            if (DBNull.Value != row["OutOperName"])
                carOut.OutOperName = Convert.ToString(row["OutOperName"]);
            if (DBNull.Value != row["InOperID"])
                carOut.InOperID = Convert.ToString(row["InOperID"]);
            if (DBNull.Value != row["OutOperID"])
                carOut.OutOperID = Convert.ToString(row["OutOperID"]);
            // Entry and exit exception types carry an id plus the typename and Remark looked up in
            // Park_ExceptType, each set only when present.
            if (DBNull.Value != row["InTypeID"])
                carOut.InTypeID = Convert.ToInt32(row["InTypeID"]);
            if (DBNull.Value != row["InTypeName"])
                carOut.InTypeName = Convert.ToString(row["InTypeName"]);
            if (DBNull.Value != row["InTypeEvent"])
                carOut.InTypeEvent = Convert.ToString(row["InTypeEvent"]);
            if (DBNull.Value != row["OutTypeID"])
                carOut.OutTypeID = Convert.ToInt32(row["OutTypeID"]);
            if (DBNull.Value != row["OutTypeName"])
                carOut.OutTypeName = Convert.ToString(row["OutTypeName"]);
            if (DBNull.Value != row["OutTypeEvent"])
                carOut.OutTypeEvent = Convert.ToString(row["OutTypeEvent"]);
            if (DBNull.Value != row["OutRemark"])
                carOut.OutRemark = Convert.ToString(row["OutRemark"]);
            // The query's column is named HwPlate; DataRow name lookup falls back to a
            // case-insensitive match, so HWPlate still finds it.
            carOut.HWPlate = Convert.ToString(row["HWPlate"]);
            carOut.CarPlace = Convert.ToString(row["CarPlace"]);
            // CarDot is computed from the card number and plate by CarUtil.GetCarDot, not read
            // from the row.
            carOut.CarDot = CarUtil.GetCarDot(carOut.CardNo, carOut.LicensePlate);
            carOut.Remark = Convert.ToString(row["Remark"]);
            // With recordType 1 the details come only from Park_InOutDataDetail; any other value
            // uses the union of both detail tables, so history rows get their details wherever
            // they are stored.
            carOut.Details = (recordType == 1) ? GetCarOutDetailList(carOut.OutSeqNo) : GetCarOutHistoryDetailList(carOut.OutSeqNo);

            return carOut;
        }

        /// <summary>
        /// 获取需要上传图片的记录（抓拍）
        /// </summary>
        /// <returns></returns>
        public IList<CarOutDetailModel> GetUploadInOutPackPicDataList()
        {
            // Takes at most 19 detail rows whose entry is recent and whose UpLoaded is null.
            // DateDiff(hh) counts hour boundaries crossed: entry 09:10 yesterday with now 09:50
            // gives 24 and is kept, while 08:59 yesterday gives 25 and is skipped.
            string sql = string.Format("{0} WHERE DateDiff(hh,a.InDateTime,getdate())<=24 and a.UpLoaded is null", string.Format(SQL_GET_CAR_OUT_DETAIL, Config.LangID, "TOP 19"));
            return DBAccessor.Query<CarOutDetailModel>(sql, new DetailDBResultSetProcessor());
        }

        /// <summary>
        /// 获取未上传的出场记录明细
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetParkInOutDetailList(int count)
        {
            // Selects charged detail rows not yet sent (HasSend null, ChargeDateTime set, Charge
            // above 0), oldest charge first, so repeated calls walk forward through the backlog.
            // count goes straight into TOP; a count of 0 returns no rows.
            string sql = string.Format("{0} WHERE a.HasSend is null \r\n" +
                                                  "                    and a.ChargeDateTime is not null and isnull(a.Charge,0)>0 order by a.ChargeDateTime asc", string.Format(SQL_GET_CAR_OUT_DETAIL, Config.LangID, "TOP " + count));
            return DBAccessor.Query<CarOutDetailModel>(sql, new DetailDBResultSetProcessor());
        }

        /// <summary>
        /// 获取出场数据
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetParkOutDetailList(int count)
        {
            // Joins each header to its detail rows and card status, so a header with three detail
            // rows yields three rows, and a header with none yields one row whose detail columns
            // are null. There is no ORDER BY, so which rows TOP keeps is left to the server.
            // OutDetailDBResultSetProcessor reads CardStatus and PlateColor from these joins.
            string sql = @"select top {0} t1.Park_InDataID as CardInID, t1.PlateColor, t2.*,t3.CardStatus from Park_InOutData t1
                left join Park_InOutDataDetail t2 on t1.CardInOutID=t2.CardInOutID
                left join Pub_CardInfo t3 on t1.CardNo=t3.CardNo
                where t1.HasSend is null and LeaveDateTime is not null";
            return DBAccessor.Query<CarOutDetailModel>(string.Format(sql, count), new OutDetailDBResultSetProcessor());
        }
        /// <summary>
        /// 更新已上传
        /// </summary>
        /// <param name="autoIds"></param>
        public int GetParkInOutDetailStatus(List<long> autoIds)
        {
            // Returns 0 before touching the database, because an empty list would produce the
            // invalid text in().
            if (autoIds == null || autoIds.Count == 0)
                return 0;
            // Ids are joined with commas: AutoIds 3 and 8 give in(3,8). The result is the affected
            // row count.
            return DBAccessor.ExecuteNonQuery(string.Format(@"update Park_InOutDataDetail set HasSend=1 where AutoId in({0})", string.Join(",", autoIds)));
        }
        /// <summary>
        /// 更新已上传
        /// </summary>
        /// <param name="cardInOutId"></param>
        /// <returns></returns>
        public int UpdateParkOutDetailStatus(List<long> cardInOutId)
        {
            // Same guard as above; an empty list never reaches the database.
            if (cardInOutId == null || cardInOutId.Count == 0)
                return 0;
            // Marks the header rows, not the details, as sent by CardInOutID.
            return DBAccessor.ExecuteNonQuery(string.Format(@"update Park_InOutData set HasSend=1 where CardInOutID in({0})", string.Join(",", cardInOutId)));
        }
        /// <summary>
        /// 获取未上传的出场记录明细
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetParkInOutDetailList(int count, DateTime startTime, DateTime endTime)
        {
            // Same unsent-charge filter as the single-argument overload, with ordering moved after
            // the date range.
            string sql = string.Format("{0} WHERE a.HasSend is null \r\n" +
                                                  "                    and a.ChargeDateTime is not null and isnull(a.Charge,0)>0 ", string.Format(SQL_GET_CAR_OUT_DETAIL, Config.LangID, "TOP " + count));
            // Both ends of the range are inclusive and written to the second: 08:00:00 to 09:00:00
            // keeps a charge at exactly 09:00:00.
            sql += string.Format(" and a.ChargeDateTime>='{0}' and a.ChargeDateTime<='{1}' order by a.ChargeDateTime asc", startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            return DBAccessor.Query<CarOutDetailModel>(sql, new DetailDBResultSetProcessor());
        }

        /// <summary>
        /// 获取历史未上传的出场记录
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetParkInOutDetailHistoryList(int dataCount, DateTime beginDate, DateTime endDate)
        {
            // Runs the filter against both detail tables, with beginDate excluded and endDate
            // included. TOP is applied per branch, so up to twice dataCount rows can come back,
            // and the outer query has no ORDER BY.
            string sql = string.Format(SQL_GET_CAR_OUT_DETAIL_HISTORY, Config.LangID, "TOP " + dataCount, string.Format(" and ChargeDateTime>'{0}' and ChargeDateTime<='{1}' and a.HasSend is null and a.ChargeDateTime is not null and isnull(a.Charge,0)>0", beginDate.ToString("yyyy-MM-dd HH:mm:ss"), endDate.ToString("yyyy-MM-dd HH:mm:ss")));
            return DBAccessor.Query<CarOutDetailModel>(sql, new DetailDBResultSetProcessor());
        }

        /// <summary>
        /// 获取AH记录出场数据
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetParkInOutDetailListByView(int count)
        {
            // Reads the view's rows whose uploaded is null; ModelExtension.SetFieldsValue copies
            // each row into a fresh model.
            string sql = string.Format(" select top {0} * from VW_Park_InOutDataDetail_AH where uploaded is null ", count);

            DataSet dataSet = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            List<CarOutDetailModel> lstCardInOutModel = new List<CarOutDetailModel>();
            // A null DataSet or one with no tables yields an empty list rather than null.
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    lstCardInOutModel.Add(ModelExtension.SetFieldsValue(new CarOutDetailModel(), row));
                }
            }
            return lstCardInOutModel;
        }
        /// <summary>
        /// 获取AH出场数据
        /// </summary>
        /// <param name="cardInOutId"></param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetParkInOutChargeRecordByView(long cardInOutId)
        {
            // Returns only the view rows for this record that carry a positive charge.
            string sql = string.Format(" select * from VW_Park_InOutDataDetail_AH where CardInOutID={0} and charge>0 ", cardInOutId);

            DataSet dataSet = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            List<CarOutDetailModel> lstCardInOutModel = new List<CarOutDetailModel>();
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    lstCardInOutModel.Add(ModelExtension.SetFieldsValue(new CarOutDetailModel(), row));
                }
            }
            return lstCardInOutModel;
        }

        /// <summary>
        /// Same unsent, positive-charge filter as GetParkInOutDetailList but without ORDER BY, so
        /// the server picks which count rows are returned.
        /// </summary>
        public List<CarOutDetailModel> GetParkInOutDetailListByType(bool isTemporary, int count)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.AppendFormat(SQL_GET_CAR_OUT_DETAIL, Config.LangID, "TOP " + count);
            strSql.Append(" WHERE a.HasSend is null and a.ChargeDateTime is not null and isnull(a.Charge,0)>0 ");

            return DBAccessor.Query<CarOutDetailModel>(strSql.ToString(), new DetailDBResultSetProcessor());
        }

        /// <summary>
        /// Two-step read for a sync task. When Status is 0, every matching detail id is first
        /// copied into Pub_MQTaskTempData through AddBatchMQTaskTempData; the query then returns up
        /// to count rows that are both in the date range and listed in that snapshot. Any other
        /// Status skips the copy and pages over the snapshot stored earlier.
        /// </summary>
        public List<CarOutDetailModel> GetParkInOutDetailListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate)
        {
            if (task.Status == 0)
            {
                StringBuilder strSql = new StringBuilder();
                // Start is inclusive and end exclusive, written with milliseconds, so consecutive
                // windows such as 08:00 to 09:00 and 09:00 to 10:00 never share a row.
                strSql.Append(" and a.ChargeDateTime is not null and isnull(a.Charge,0)>0 ");
                if (startDate != null)
                {
                    strSql.AppendFormat(" and a.ChargeDateTime >= '{0}' ", ((DateTime)startDate).ToString(("yyyy-MM-dd HH:mm:ss.fff")));
                }
                if (endDate != null)
                {
                    strSql.AppendFormat(" and a.ChargeDateTime < '{0}' ", ((DateTime)endDate).ToString(("yyyy-MM-dd HH:mm:ss.fff")));
                }
                strSql.Append(" and a.AutoID is not null ");
                // The empty TOP argument lets the snapshot cover every matching row, not just one
                // page.
                string initSql = string.Format(SQL_GET_CAR_OUT_DETAIL_HISTORY, Config.LangID, "", strSql);
                SyncTaskBusiness taskBusiness = new SyncTaskBusiness();
                int insertTaskResult = taskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InOutDataDetail2", "AutoID", initSql);
                // A nonzero result from the snapshot step stops the call with an exception, so no
                // page is read for a task that failed to start.
                if (insertTaskResult != 0)
                {
                    throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, insertTaskResult));
                }
            }

            StringBuilder filterSql = new StringBuilder();
            // The EXISTS on Pub_MQCommandGetTask returns nothing once the task row is gone, so
            // deleting the task ends the paging.
            filterSql.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQCommandGetTask WHERE AutoId = {0}) ", task.AutoID);
            filterSql.Append(" and a.ChargeDateTime is not null and isnull(a.Charge,0)>0 ");
            if (startDate != null)
            {
                filterSql.AppendFormat(" and a.ChargeDateTime >= '{0}' ", ((DateTime)startDate).ToString(("yyyy-MM-dd HH:mm:ss.fff")));
            }
            if (endDate != null)
            {
                filterSql.AppendFormat(" and a.ChargeDateTime < '{0}' ", ((DateTime)endDate).ToString(("yyyy-MM-dd HH:mm:ss.fff")));
            }
            // recordId is stored as text, so AutoId is cast to varchar before comparing. The table
            // name is Park_InOutDataDetail2 for both union branches, matching the name used when
            // the snapshot was written.
            filterSql.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InOutDataDetail2' and recordId = cast(a.AutoId as varchar(50)) ) ", task.AutoID);
            filterSql.Append(" and a.AutoID is not null ");
            StringBuilder strSqlAhAndStand = new StringBuilder();
            // Page size comes from TOP count, applied separately to each union branch.
            strSqlAhAndStand.AppendFormat(SQL_GET_CAR_OUT_DETAIL_HISTORY, Config.LangID, "TOP " + count, filterSql);
            return DBAccessor.Query<CarOutDetailModel>(strSqlAhAndStand.ToString(), new DetailDBResultSetProcessor());
        }

        /// <summary>
        /// Reads specific detail rows by id for a task, under the same snapshot rule as
        /// GetParkInOutDetailListByTask.
        /// </summary>
        public List<CarOutDetailModel> GetParkInOutDetailListByIds(MQCommandGetTaskModel task, bool isTemporary,
            List<string> recordIds)
        {
            if (recordIds == null || recordIds.Count == 0)
                return new List<CarOutDetailModel>();
            string[] items = new string[0];
            List<string> ids = new List<string>();
            foreach (var id in recordIds)
            {
                // Only the text after the last underscore is used as the id: record42_17 gives 17
                // and 17 gives 17, while an entry whose last part is not a number is skipped.
                // RemoveEmptyEntries makes 17_ give 17.
                items = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                long idValue;
                if (items.Length > 0 && long.TryParse(items[items.Length - 1], out idValue))
                {
                    ids.Add(idValue.ToString());
                }
            }
            // Returns before any task initialisation when no id parsed, so a task is never
            // snapshotted with an empty in() list.
            if (ids.Count == 0)
                return new List<CarOutDetailModel>();

            if (task.Status == 0)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat(" and a.AutoID in ({0}) ", string.Join(",", ids));
                strSql.Append(" and a.AutoID is not null ");
                // The empty TOP argument snapshots every listed id.
                string initSql = string.Format(SQL_GET_CAR_OUT_DETAIL_HISTORY, Config.LangID, "", strSql);
                SyncTaskBusiness taskBusiness = new SyncTaskBusiness();
                int insertTaskResult = taskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InOutDataDetail2", "AutoID", initSql);
                if (insertTaskResult != 0)
                {
                    throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, insertTaskResult));
                }
            }

            StringBuilder filterSql = new StringBuilder();
            filterSql.AppendFormat(" and a.AutoID in ({0}) ", string.Join(",", ids));
            // Rows not recorded for this task are left out, even when their AutoID is in the list.
            filterSql.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InOutDataDetail2' and recordId = cast(a.AutoId as varchar(50)) ) ", task.AutoID);
            filterSql.Append(" and a.AutoID is not null ");
            StringBuilder strSqlAhAndStand = new StringBuilder();
            // A blank TOP argument means no limit, so every listed id that passes the filter is
            // returned.
            strSqlAhAndStand.AppendFormat(SQL_GET_CAR_OUT_DETAIL_HISTORY, Config.LangID, " ", filterSql);
            return DBAccessor.Query<CarOutDetailModel>(strSqlAhAndStand.ToString(), new DetailDBResultSetProcessor());
        }

        /// <summary>
        /// 添加数据同步异常数据记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddDataSyncAbnormalRecord(DataSyncAbnormalModel model)
        {
            // Upserts in a single batch: if a row with the same syncType, tableName and
            // tableDataId exists, only statusMessage is replaced; otherwise a new row is inserted.
            // The placeholders are filled with SQL literals or the word null, not with parameters.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" if exists(select top 1 1 from Park_DataSyncAbnormal where syncType={0} and tableName ={1} and tableDataId = {2}) ");
            strSql.Append(" update Park_DataSyncAbnormal set statusMessage = {4} where syncType={0} and tableName ={1} and tableDataId = {2} ");
            strSql.Append(" else insert into Park_DataSyncAbnormal(syncType,tableName,tableDataId,Cdatetime,statusMessage,tableDataTime) values({0},{1},{2},{3},{4},{5}) ");
            // A CDatetime before 1980 (for example an unset DateTime) becomes null, and a null
            // tableDataTime also becomes null. Text values go through EscapeSql, and times are
            // written to the millisecond.
            string sql = string.Format(strSql.ToString(), model.syncType,
                string.IsNullOrEmpty(model.tableName) ? "null" : string.Format("'{0}'", EscapeSql(model.tableName)),
                model.tableDataId,
                model.CDatetime < new DateTime(1980, 1, 1) ? "null" : string.Format("'{0}'", model.CDatetime.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                string.IsNullOrEmpty(model.statusMessage) ? "null" : string.Format("'{0}'", EscapeSql(model.statusMessage)),
                model.tableDataTime == null ? "null" : string.Format("'{0}'", ((DateTime)model.tableDataTime).ToString("yyyy-MM-dd HH:mm:ss.fff")));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        public List<DataSyncAbnormalModel> GetDataSyncAbnormal(int syncType, string tableName, DateTime lastDate)
        {
            // Returns abnormal records of one sync type and table that were created at or after
            // lastDate, with lastDate written to the second.
            string sql = string.Format(" select * from Park_DataSyncAbnormal where syncType = {0} and tableName ='{1}' and cdatetime>='{2}'", syncType, tableName.Replace("'", "''"), lastDate.ToString("yyyy-MM-dd HH:mm:ss"));

            DataSet dataSet = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            List<DataSyncAbnormalModel> lstCardInOutModel = new List<DataSyncAbnormalModel>();
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    lstCardInOutModel.Add(ModelExtension.SetFieldsValue(new DataSyncAbnormalModel(), row));
                }
            }
            return lstCardInOutModel;
        }

        /// <summary>
        /// 删除数据同步异常数据记录
        /// </summary>
        /// <param name="syncType"></param>
        /// <param name="dataId"></param>
        /// <returns></returns>
        public int DeleteDataSyncAbnormalRecord(DataSyncType syncType, long dataId)
        {
            // Removes every abnormal row with this sync type and data id, whatever its table name.
            string sql = string.Format(" delete from Park_DataSyncAbnormal where syncType={0} and tableDataId = {1} ", (int)syncType, dataId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取出场数据
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<CarOutModel> GetParkOutDataByView(int count)
        {
            // Header rows from the view whose uploaded is null, limited by count, in the order the
            // server returns them.
            string sql = string.Format(" select top {0} * from VW_Park_OutData_AH where uploaded is null ", count);

            DataSet dataSet = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            List<CarOutModel> lstCarOutModel = new List<CarOutModel>();
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    lstCarOutModel.Add(ModelExtension.SetFieldsValue(new CarOutModel(), row));
                }
            }
            return lstCarOutModel;
        }

        /// <summary>
        /// 获取入场数据
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<CarInModel> GetParkInDataByView(int count)
        {
            // Entry rows from the entry view whose uploaded is null, limited by count.
            string sql = string.Format(" select top {0} * from VW_Park_InData_AH where uploaded is null ", count);

            DataSet dataSet = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            List<CarInModel> lstCarOutModel = new List<CarInModel>();
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    lstCarOutModel.Add(ModelExtension.SetFieldsValue(new CarInModel(), row));
                }
            }
            return lstCarOutModel;
        }

        /// <summary>
        /// 获取关注数据
        /// </summary>
        /// <param name="lastDate"></param>
        /// <returns></returns>
        public List<CarOutModel> GetParkOutImageDataByView(DateTime lastDate)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            // Returns exit view rows that have an OutImage abnormal entry for table
            // VW_Park_OutData_AH on the same cardInOutId, created at or after lastDate.
            sqlBuilder.AppendFormat(" select * from VW_Park_OutData_AH outdata where " +
                                    "exists(select top 1 1 from park_dataSyncAbnormal where syncType = {0} and tableName ='{1}' "
                                    + "and tableDataId = outdata.cardInOutId and cdatetime>='{2}') ", (int)DataSyncType.OutImage, "VW_Park_OutData_AH", lastDate.ToString("yyyy-MM-dd HH:mm:ss"));
            DataSet dataSet = DBAccessor.ExecuteDataSet(CommandType.Text, sqlBuilder.ToString());
            List<CarOutModel> lstCarOutModel = new List<CarOutModel>();
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    lstCarOutModel.Add(ModelExtension.SetFieldsValue(new CarOutModel(), row));
                }
            }
            return lstCarOutModel;
        }

        /// <summary>
        /// 获取关注数据
        /// </summary>
        /// <param name="lastDate"></param>
        /// <returns></returns>
        public List<CarInModel> GetParkInImageDataByView(DateTime lastDate)
        {
            // Looks in the entry view first: if any entry row has an InImage abnormal entry since
            // lastDate, those rows are returned. Otherwise exit view rows matching the same
            // abnormal entries are returned instead, and both cases are mapped into CarInModel.
            string sqlTemple = @" if exists( select top 1 1 from VW_Park_InData_AH indata where " +
                                    "exists(select top 1 1 from park_dataSyncAbnormal where syncType = {0} and tableName ='{1}' "
                                    + "and tableDataId = indata.cardInOutId and cdatetime>='{2}')) \r\n" +
                               "select * from VW_Park_InData_AH indata where " +
                                    "exists(select top 1 1 from park_dataSyncAbnormal where syncType = {0} and tableName ='{1}' "
                                    + "and tableDataId = indata.cardInOutId and cdatetime>='{2}')\r\n" +
                               "else select * from VW_Park_OutData_AH outdata where " +
                                    "exists(select top 1 1 from park_dataSyncAbnormal where syncType = {0} and tableName ='{1}' "
                                    + "and tableDataId = outdata.cardInOutId and cdatetime>='{2}')\r\n";
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat(sqlTemple, (int)DataSyncType.InImage, "VW_Park_InData_AH", lastDate.ToString("yyyy-MM-dd HH:mm:ss"));
            DataSet dataSet = DBAccessor.ExecuteDataSet(CommandType.Text, sqlBuilder.ToString());
            List<CarInModel> lstCarOutModel = new List<CarInModel>();
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    lstCarOutModel.Add(ModelExtension.SetFieldsValue(new CarInModel(), row));
                }
            }
            return lstCarOutModel;
        }

        /// <summary>
        /// 获取关注数据
        /// </summary>
        /// <param name="inOutId"></param>
        /// <returns></returns>
        public CarInModel GetParkInDataModelByView(long inOutId)
        {
            // Tries the entry view for this id first and falls back to the exit view, so a record
            // is found whichever view holds it.
            string sqlTemple = " if exists( select top 1 1 from VW_Park_InData_AH indata WHERE CardInOutID = {0}) \r\n" +
                               "select * from VW_Park_InData_AH indata WHERE CardInOutID = {0} \r\n" +
                               "else select * from VW_Park_OutData_AH outdata WHERE CardInOutID = {0} \r\n";
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat(sqlTemple, inOutId);
            DataSet dataSet = DBAccessor.ExecuteDataSet(CommandType.Text, sqlBuilder.ToString());
            if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
            {
                // Only the first row is mapped; null is returned when no view has the id.
                return ModelExtension.SetFieldsValue(new CarInModel(), dataSet.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// 获取关注数据
        /// </summary>
        /// <param name="inOutId"></param>
        /// <returns></returns>
        public CarOutModel GetParkOutDataModelByView(long inOutId)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            // Reads one exit view row by CardInOutID; null when none matches.
            sqlBuilder.AppendFormat(" select * from VW_Park_OutData_AH outdata  WHERE CardInOutID = {0} ", inOutId);
            DataSet dataSet = DBAccessor.ExecuteDataSet(CommandType.Text, sqlBuilder.ToString());
            if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
            {
                return ModelExtension.SetFieldsValue(new CarOutModel(), dataSet.Tables[0].Rows[0]);
            }
            return null;

        }

        /// <summary>
        /// 修改出场记录上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public bool UpdateInOutDataDetailHasSend(long autoId)
        {
            // Despite the parameter name, the value is matched against cardInOutId, so every
            // detail row of that exit record is marked sent. Returns true when any row changed.
            string sql = string.Format("Update Park_InOutDataDetail SET HasSend=1 WHERE cardInOutId={0}", autoId);

            return DBAccessor.ExecuteNonQuery(sql) == 0 ? false : true;
        }

        /// <summary>
        /// 修改历史出场记录上传状态
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="cardInOutId"></param>
        /// <returns></returns>
        public bool UpdateInOutDataDetailHistory(long recordId, long cardInOutId)
        {
            // Both detail tables are updated in one batch, since the row may live in either; a row
            // must match both autoId and cardInOutId.
            string sql = string.Format("Update Park_InOutDataDetail2 SET HasSend=1 WHERE autoId={0} and cardInOutId = {1} \r\n" +
                                     "Update Park_InOutDataDetail SET HasSend=1 WHERE autoId={0} and cardInOutId = {1}", recordId, cardInOutId);

            return DBAccessor.ExecuteNonQuery(sql) == 0 ? false : true;
        }

        /// <summary>
        /// 更新是否上传
        /// </summary>
        /// <param name="cardInOutId"></param>
        /// <returns></returns>
        public bool UpdateInOutDataDetailStatus(long cardInOutId)
        {
            // Sets Sendflag, a separate flag from HasSend, on every detail row of the record.
            string sql = string.Format("Update Park_InOutDataDetail SET Sendflag=1 WHERE cardInOutId={0}", cardInOutId);

            return DBAccessor.ExecuteNonQuery(sql) == 0 ? false : true;
        }

        /// <summary>
        /// 修改出场记录上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public int UpdateCarOutDetailUploadStatus(long autoId, CarInOutUploadStatus uploadStatus)
        {
            // Writes the enum's integer value into UpLoaded for the one detail row with this
            // AutoID and returns the affected count.
            string sql = string.Format("Update Park_InOutDataDetail SET UpLoaded={1} WHERE AutoID={0} ", autoId, (int)uploadStatus);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 修改出场记录上传状态
        /// </summary>
        /// <returns></returns>
        public bool UpdateCarInOutDetailUploadStatus(long cardInId, DateTime inDatetime, CarInOutUploadStatus uploadStatus)
        {
            // Updates the entry detail and the exit detail in one batch, matching the id and the
            // exact entry time to the millisecond; an entry time off by 1 ms changes nothing and
            // returns false.
            string sql = string.Format("Update Park_InDataDetail SET UpLoaded={2} WHERE cardInId={0} and inDatetime ='{1}';" +
                                       "Update Park_InOutDataDetail SET UpLoaded={2} WHERE cardInOutId={0} and inDatetime ='{1}' ", cardInId, inDatetime.ToString("yyyy-MM-dd HH:mm:ss.fff"), (int)uploadStatus);

            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 修改出场记录上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public int UpdateCarOutDataUploadStatus(long autoId, CarInOutUploadStatus uploadStatus)
        {
            // Marks the header row identified by cardInOutId and returns the affected count.
            string sql = string.Format("Update Park_InOutData SET UpLoaded={1} WHERE cardInOutId={0} ", autoId, (int)uploadStatus);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 修改出场记录上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public int UpdateCarOutPhotoStatus(long autoId, CarInOutUploadStatus uploadStatus)
        {
            // Only Sended is stored as 1; every other status is stored as 0.
            string sql = string.Format("Update Park_InOutData SET MaxPicUploadStatus={1} WHERE cardInOutId={0} ", autoId, uploadStatus == CarInOutUploadStatus.Sended ? 1 : 0);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 修改入场记录上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public int UpdateUploadInDataRecord(long autoId, CarInOutUploadStatus uploadStatus)
        {
            // Updates the entry table, matching the given value against cardInId.
            string sql = string.Format("Update Park_InData SET UpLoaded={1} WHERE cardInId={0} ", autoId, (int)uploadStatus);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取出场记录
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public CarOutDetailModel GetCarOutDetail(long autoId)
        {
            // Returns the first matching detail row, or null when none matches.
            List<CarOutDetailModel> list = DBAccessor.Query<CarOutDetailModel>(string.Format("{0} WHERE a.AutoID={1}", SqlGetCarOutDetail, autoId), new DetailDBResultSetProcessor());

            return list == null || list.Count == 0 ? (CarOutDetailModel)null : list[0];
        }

        /// <summary>
        /// 根据入场流水号获取最近一次出场记录
        /// </summary>
        /// <param name="inSeqNo">入场流水号</param>
        public CarOutModel GetCarOutByInSeqNo(long inSeqNo)
        {
            // Returns the first header row linked to this entry id, or null; no ORDER BY is
            // applied.
            List<CarOutModel> list = DBAccessor.Query<CarOutModel>(SqlGetCarOut + string.Format(" WHERE a.Park_InDataID = {0}", inSeqNo), this);

            return list == null || list.Count == 0 ? (CarOutModel)null : list[0];
        }

        /// <summary>
        /// 根据出场流水号获取出场信息
        /// </summary>
        /// <param name="outSeqNo">出场流水号</param>
        public CarOutModel GetCarOutByOutSeqNo(long outSeqNo)
        {
            // CardInOutId is unique per header row here, so at most one row is expected; null when
            // absent.
            List<CarOutModel> list = DBAccessor.Query<CarOutModel>(SqlGetCarOut + string.Format(" WHERE a.CardInOutId = {0}", outSeqNo), this);

            return list == null || list.Count == 0 ? (CarOutModel)null : list[0];
        }

        /// <summary>
        /// 根据出场流水号集合获出场记录
        /// </summary>
        /// <param name="outSeqNos">出场流水号</param>
        public List<CarOutModel> GetCarOutByOutSeqNo(List<int> outSeqNos)
        {
            // Null or empty input returns null rather than an empty list, so callers must check
            // for null.
            if (outSeqNos == null || outSeqNos.Count == 0) return null;

            // Ids are joined with commas into one IN list: 5 and 9 give in (5,9).
            return DBAccessor.Query<CarOutModel>(SqlGetCarOut + string.Format(" WHERE a.CardInOutId in ({0})", string.Join(",", outSeqNos)), this);

        }

        /// <summary>
        /// 根据卡号获取最近一次出场记录
        /// </summary>
        /// <param name="cardNo"></param>
        public CarOutModel GetLastCarOutByCardNo(string cardNo)
        {
            // TOP 1 with ORDER BY LeaveDateTime DESC keeps the newest exit for the card; the card
            // number first goes through SqlUtil.GetValue4SqlServer.
            List<CarOutModel> list = DBAccessor.Query<CarOutModel>(SqlGetLastCarOut + string.Format(" WHERE a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(cardNo)) + " ORDER BY a.LeaveDateTime DESC", this);

            return list == null || list.Count == 0 ? (CarOutModel)null : list[0];
        }

        /// <summary>
        /// 根据卡号获取最近一次出场记录
        /// </summary>
        /// <param name="cardNo"></param>
        public CarOutModel GetLastCarOutHistoryByCardNo(string cardNo)
        {
            // Switching recordType to 2 makes ProcessResultSet load each row's details from the
            // union of both detail tables; it is set back to 1 right after the query.
            recordType = 2;
            // The empty TOP argument leaves both union branches unlimited, and the outer ORDER BY
            // then sorts across both tables so list[0] is the newest exit in either table.
            string sql = string.Format(SqlGetLastCarOutHistory, Config.LangID, string.Empty, string.Format(" and a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(cardNo)));
            List<CarOutModel> list = DBAccessor.Query<CarOutModel>(sql + " ORDER BY a.LeaveDateTime DESC", this);
            recordType = 1;

            return list == null || list.Count == 0 ? (CarOutModel)null : list[0];
        }


        /// <summary>
        /// 根据用户编号获取最近一次出场记录
        /// </summary>
        /// <param name="userNo"></param>
        public CarOutModel GetLastCarOutByUserNo(string userNo)
        {
            // Finds every card owned by the user through Pub_CardInfo and keeps the single newest
            // exit among them.
            List<CarOutModel> list = DBAccessor.Query<CarOutModel>(SqlGetLastCarOut + string.Format(" WHERE a.CardNo IN (SELECT CardNo FROM Pub_CardInfo WHERE UserNo = '{0}')", SqlUtil.GetValue4SqlServer(userNo)) + " ORDER BY a.LeaveDateTime DESC", this);

            return list == null || list.Count == 0 ? (CarOutModel)null : list[0];
        }

        /// <summary>
        /// 根据车牌号获取最近一次出场记录
        /// </summary>
        /// <param name="licensePlate"></param>
        public CarOutModel GetLastCarOutByLicensePlate(string licensePlate)
        {
            // Same newest-first TOP 1 lookup, keyed by exact plate text.
            List<CarOutModel> list = DBAccessor.Query<CarOutModel>(SqlGetLastCarOut + string.Format(" WHERE a.LicensePlate = '{0}'", SqlUtil.GetValue4SqlServer(licensePlate)) + " ORDER BY a.LeaveDateTime DESC", this);

            return list == null || list.Count == 0 ? (CarOutModel)null : list[0];
        }
        /// <summary>
        /// 根据条件获取出场记录列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<CarOutModel> GetCarOutList(CarOutConditionModel condition)
        {
            // A null TopCount means no limit; otherwise a value of 50 gives top 50.
            string sql = string.Format(SQL_GET_CAR_OUT, Config.LangID, condition.TopCount == null ? string.Empty : "top " + condition.TopCount);
            // GetWhere returns an empty string for a null condition, so the query then runs with
            // no filter at all.
            sql = sql + GetWhere(condition) + " ORDER BY a.LeaveDateTime DESC";
            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 明细
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetCarOutDetailList(long seqNo)
        {
            // Loads every current-table detail row for one exit record; the list may be empty.
            List<CarOutDetailModel> list = DBAccessor.Query<CarOutDetailModel>(string.Format("{0} WHERE a.CardInOutId={1}", SqlGetCarOutDetail, seqNo), new DetailDBResultSetProcessor());
            return list;
        }

        /// <summary>
        /// 详细信息
        /// </summary>
        /// <param name="billSN"></param>
        /// <returns></returns>
        public CarOutDetailModel GetCarOutDetail(string billSN)
        {
            // Finds a detail row by bill serial number; the value is escaped before it is placed
            // in the quotes.
            List<CarOutDetailModel> list = DBAccessor.Query<CarOutDetailModel>(string.Format("{0} WHERE a.BillSN='{1}'", SqlGetCarOutDetail, EscapeSql(billSN)), new DetailDBResultSetProcessor());

            return list == null || list.Count == 0 ? (CarOutDetailModel)null : list[0];
        }

        /// <summary>
        /// 历史明细
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetCarOutHistoryDetailList(long seqNo)
        {
            // Uses the union template so details are found in either detail table.
            string sql = string.Format(SqlGetCarOutHistoryDetail, Config.LangID, string.Empty, string.Format(" and a.CardInOutId={0} ", seqNo));
            List<CarOutDetailModel> list = DBAccessor.Query<CarOutDetailModel>(sql, new DetailDBResultSetProcessor());
            return list;
        }

        /// <summary>
        /// 获取指定日期之前的出场数据
        /// </summary>
        /// <returns></returns>
        public List<CarOutModel> GetPrevCarOut()
        {
            // Covers the 24 hours ending now, to the second: start inclusive, end exclusive. Only
            // rows with uploaded null are kept, oldest exit first.
            string sql = "{0} where LeaveDateTime>='{1}' and LeaveDateTime<'{2}' and uploaded is null order by LeaveDateTime asc";

            sql = string.Format(sql, SqlGetCarOut, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        public List<CarOutModel> GetPrevCarOutByDataCount(int dataCount)
        {
            string sql = "{0} where LeaveDateTime>='{1}' and LeaveDateTime<'{2}' and uploaded is null order by LeaveDateTime asc";
            // Same window and filter as GetPrevCarOut, limited to dataCount rows.
            sql = string.Format(sql, string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount), DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 获取历史
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="inOut"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<CarOutModel> GetCarInOutHistory(int dataCount, int inOut, DateTime beginDate, DateTime endDate)
        {
            // Sets recordType to 2 so the details of each returned row come from the union. inOut
            // 1 filters by entry time and hasSend null; inOut 2 filters by exit time and sendFlag
            // null. In both, beginDate is excluded and endDate included.
            recordType = 2;
            string sql = "";
            switch (inOut)
            {
                case 1:
                    sql = string.Format(SQL_GET_CAR_OUT_HISTORY, Config.LangID, "Top " + dataCount, string.Format(" and inDateTime>'{0}' and inDateTime<='{1}' and hasSend is null ", beginDate.ToString("yyyy-MM-dd HH:mm:ss"), endDate.ToString("yyyy-MM-dd HH:mm:ss")));
                    break;
                case 2:
                    sql = string.Format(SQL_GET_CAR_OUT_HISTORY, Config.LangID, "Top " + dataCount, string.Format(" and LeaveDateTime>'{0}' and  LeaveDateTime<='{1}' and sendFlag is null ", beginDate.ToString("yyyy-MM-dd HH:mm:ss"), endDate.ToString("yyyy-MM-dd HH:mm:ss")));
                    break;

            }
            // The query runs before recordType is set back, so every row mapped during it uses the
            // history detail SQL.
            List<CarOutModel> list = DBAccessor.Query<CarOutModel>(sql, this);
            recordType = 1;
            return list;
        }

        /// <summary>
        /// 获取指定日期之前的出场数据
        /// </summary>
        /// <returns></returns>
        public virtual List<CarOutModel> GetPrevCarOutByDataCountExt(int dataCount)
        {
            // Differs from GetPrevCarOutByDataCount by including the current second and filtering
            // on SendFlag instead of uploaded.
            string sql = "{0} where LeaveDateTime>='{1}' and LeaveDateTime<='{2}' and SendFlag is null order by LeaveDateTime asc";
            sql = string.Format(sql, string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount), DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            return DBAccessor.Query<CarOutModel>(sql, this);
        }
        /// <summary>
        /// 获取要上传的出场数据
        /// </summary>
        /// <returns></returns>
        public virtual List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount)
        {
            // Delegates with dataType 1, which keeps only rows whose SendFlag is null.
            return GetUploadCarOutBySendFlag(dataCount, 1);
        }

        /// <summary>
        /// 获取要上传的出场数据
        /// </summary>
        /// <param name="dataCount">数据量</param>
        /// <param name="dataType">数据状态</param>
        /// <returns></returns>
        public virtual List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount, int dataType)
        {
            // dataType 0 keeps rows whose SendFlag is null or 0, 1 only null, 2 only 0; any other
            // value adds no WHERE, so every row qualifies. Results are oldest exit first.
            string sql = string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount);
            switch (dataType)
            {
                case 0:
                    sql += " where isnull(SendFlag,0)=0";
                    break;
                case 1:
                    sql += " where SendFlag is null";
                    break;
                case 2:
                    sql += " where SendFlag=0";
                    break;
            }

            sql += " order by LeaveDateTime asc";

            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 获取进出场历史数据-不推荐
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public virtual List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount, DateTime startTime, DateTime endTime)
        {
            // Filters by entry time, inclusive on both ends.
            string sql = string.Format("{0} where SendFlag is null", string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount));
            sql += string.Format(" and InDateTime>='{0}' and InDateTime<='{1}'", startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // InDeviceID is a computed column alias, which cannot be used in the WHERE of the same
            // SELECT, so the query is wrapped in a derived table. TOP is applied inside first, so
            // fewer than dataCount rows may survive the outer filter.
            sql = string.Format("select * from ({0}) t where t.InDeviceID is not null", sql);
            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 获取要上传的出场数据
        /// </summary>
        /// <returns></returns>
        public virtual List<CarOutModel> GetUploadCarOutByUploaded(int dataCount)
        {
            // Delegates with dataType 1, which keeps only rows whose Uploaded is null.
            return GetUploadCarOutByUploaded(dataCount, 1);
        }

        /// <summary>
        /// 获取要上传的出场数据
        /// </summary>
        /// <param name="dataCount">数据量</param>
        /// <param name="dataType">数据状态 0:非已同步 1:未同步 2:同步失败</param>
        /// <returns></returns>
        public virtual List<CarOutModel> GetUploadCarOutByUploaded(int dataCount, int dataType)
        {
            // dataType 0 keeps Uploaded null, 0 or 3; 1 keeps only null; 2 keeps only 3; any other
            // value applies no filter. Oldest exit first.
            string sql = string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount);
            switch (dataType)
            {
                case 0:
                    sql += " where isnull(Uploaded,0)=0 or Uploaded=3";
                    break;
                case 1:
                    sql += " where Uploaded is null";
                    break;
                case 2:
                    sql += " where Uploaded=3";
                    break;
            }

            sql += " order by LeaveDateTime asc";

            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 获取进出场历史数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public virtual List<CarOutModel> GetUploadCarOutByUploaded(int dataCount, DateTime startTime, DateTime endTime)
        {
            // Entry-time window, inclusive, over rows with Uploaded null; the wrapper filters on
            // the computed InDeviceID as in the SendFlag overload.
            string sql = string.Format("{0} where Uploaded is null", string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount));
            sql += string.Format(" and InDateTime>='{0}' and InDateTime<='{1}'", startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            sql = string.Format("select * from ({0}) t where t.InDeviceID is not null", sql);
            return DBAccessor.Query<CarOutModel>(sql, this);
        }


        /// <summary>
        /// Same dataType scheme as GetUploadCarOutBySendFlag, applied to MaxPicUploadStatus: 0
        /// keeps null or 0, 1 only null, 2 only 0.
        /// </summary>
        public virtual List<CarOutModel> GetUploadCarOutByMaxPicUploadStatus(int dataCount, int dataType)
        {
            string sql = string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount);
            switch (dataType)
            {
                case 0:
                    sql += " where isnull(MaxPicUploadStatus,0)=0";
                    break;
                case 1:
                    sql += " where MaxPicUploadStatus is null";
                    break;
                case 2:
                    sql += " where MaxPicUploadStatus=0";
                    break;
            }

            sql += " order by LeaveDateTime asc";

            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 获取未上传的记录
        /// </summary>
        /// <returns></returns>
        public virtual List<CarOutModel> GetParkInOutDataByField(int dataCount, string field, string fieldValue)
        {
            // The column name must pass CheckColumnName and the value is escaped: field SendFlag
            // with value 0 gives where SendFlag='0'.
            string sql = string.Format("{0} where {1}='{2}'", string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount), CheckColumnName(field), EscapeSql(fieldValue));
            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 获取同一天上传次数小于4次的记录
        /// </summary>
        /// <returns></returns>
        public virtual List<CarOutModel> GetCarOutByDataCountExt(int dataCount, string field, string fieldValue, DateTime startTime, DateTime endTime)
        {
            // ISNULL turns a null column into 99 before comparing, so with fieldValue 4 a null row
            // (99) is kept and a row holding 4 is dropped. The entry-time range is inclusive.
            string sql = string.Format("{0} where (ISNULL({1},99) !='{2}')", string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount), CheckColumnName(field), EscapeSql(fieldValue));
            sql += string.Format(" and InDateTime>='{0}' and InDateTime<='{1}'", startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 获取要上传的出场数据
        /// </summary>
        /// <returns></returns>
        public List<CarOutModel> GetUploadCarOutByDataCount(int dataCount)
        {
            // Skips rows without an exit time and rows whose plate is null or empty; oldest exit
            // first.
            string sql = string.Format("{0} where uploaded is null and LeaveDateTime is not null and isnull(LicensePlate,'')<>'' order by LeaveDateTime asc", string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount));

            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 获取要上传的出场数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public List<CarOutModel> GetUploadCarOutByDataCount(int dataCount, DateTime startTime, DateTime endTime)
        {
            string sql = string.Format("{0} where uploaded is null and LeaveDateTime is not null and isnull(LicensePlate,'')<>'' ", string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount));
            // Exit-time window inclusive on both ends; here the newest exits come first.
            sql += string.Format(" and LeaveDateTime>='{0}' and LeaveDateTime<='{1}' order by LeaveDateTime desc", startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // The ORDER BY stays inside the derived table together with TOP, where it decides
            // which rows TOP keeps.
            sql = string.Format("select * from ({0}) t ", sql);
            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 获取要删除的出场数据
        /// </summary>
        /// <returns></returns>
        public List<CarOutModel> GetDeleteParkOutList(int dataCount)
        {
            // Picks header rows that have a detail row whose OutRemark matches the LIKE pattern
            // and whose uploaded is null, oldest entry first.
            string sql = string.Format("{0} where CardInOutID in(select CardInOutID from Park_InOutDataDetail where OutRemark like '%手工%清除出场' and uploaded is null) order by InDateTime asc", string.Format(SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount));

            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 修改删除出场数据为已上传
        /// </summary>
        /// <param name="cardInOutID"></param>
        /// <returns></returns>
        public bool UpdateDeleteParkOutSendflag(long cardInOutID)
        {
            // Sets uploaded to 1 on the header so the record no longer matches the upload queries
            // that require uploaded null.
            string sql = string.Format(" update Park_InOutData set uploaded = 1 where CardInOutID = {0}", cardInOutID);

            return DBAccessor.ExecuteNonQuery(sql) == 0 ? false : true;
        }

        /// <summary>
        /// 获取异常上传的出场数据
        /// </summary>
        /// <returns></returns>
        public List<CarOutDetailModel> GetAsyncUploadCarOutDetails()
        {
            // The join keeps only the detail row whose OutDateTime equals the header's
            // LeaveDateTime, so for a record with several detail rows only the one matching the
            // final exit is returned. Rows not yet uploaded and rows marked SendFailed both
            // qualify.
            return DBAccessor.Query<CarOutDetailModel>(string.Format("{0} INNER JOIN Park_InOutData b ON a.CardInOutID=b.CardInOutID and a.OutDateTime=b.LeaveDateTime WHERE a.Uploaded is null or a.Uploaded={1}", SqlGetCarOutDetail, (int)CarInOutUploadStatus.SendFailed), new DetailDBResultSetProcessor());
        }

        public virtual int GetFailedUploadCount()
        {
            // Adds two counts: headers whose Uploaded equals SendFailed plus entry rows whose
            // SendFlag is 0. With 3 and 2 the result is 5; SUM over the two count rows is never
            // null.
            string sql = string.Format("SELECT sum(cnt)\r\n" +
                                           "                           FROM (\r\n" +
                                           "                         SELECT count(*) as cnt\r\n" +
                                           "                           FROM Park_InOutData\r\n" +
                                           "                          WHERE Uploaded={0}\r\n" +
                                       "                      UNION ALL\r\n" +
                                       "                         SELECT count(*) as cnt\r\n" +
                                       "                           FROM Park_InData\r\n" +
                                       "                          WHERE SendFlag=0) aa", (int)CarInOutUploadStatus.SendFailed);
            int count = 0;
            object countValue = DBAccessor.ExecuteScalar(CommandType.Text, sql);
            // A null or unparsable scalar leaves the count at 0.
            if (countValue != null)
            {
                int.TryParse(countValue.ToString(), out count);
            }
            return count;
        }

        public virtual int GetFailedUploadParkOutPhotoCount()
        {
            // Counts headers whose MaxPicUploadStatus is 0, the value UpdateCarOutPhotoStatus
            // writes for any status other than Sended.
            string sql = "SELECT count(*) as cnt FROM Park_InOutData WHERE MaxPicUploadStatus=0";
            int count = 0;
            object countValue = DBAccessor.ExecuteScalar(CommandType.Text, sql);
            if (countValue != null)
            {
                int.TryParse(countValue.ToString(), out count);
            }
            return count;
        }

        /// <summary>
        /// 获取同步失败的出场数据
        /// </summary>
        /// <returns></returns>
        public List<CarOutDetailModel> GetFailedUploadCarOutDetails()
        {
            // Same final-exit join as GetAsyncUploadCarOutDetails, but only rows marked
            // SendFailed.
            return DBAccessor.Query<CarOutDetailModel>(string.Format("{0} INNER JOIN Park_InOutData b ON a.CardInOutID=b.CardInOutID and a.OutDateTime=b.LeaveDateTime WHERE a.Uploaded={1}", SqlGetCarOutDetail, (int)CarInOutUploadStatus.SendFailed), new DetailDBResultSetProcessor());
        }

        /// <summary>
        /// 修改出场记录上传状态
        /// </summary>
        /// <returns></returns>
        public bool UpdateDeleteParkOutStatus(string CardInOutID)
        {
            // The id arrives as text and is quoted, so SQL Server converts it for the comparison.
            string sql = string.Format("Update Park_InOutData set HasSend=1 where CardInOutID='{0}'", EscapeSql(CardInOutID));
            return DBAccessor.ExecuteNonQuery(sql) == 0 ? false : true;
        }

        /// <summary>
        /// 获取车牌编辑记录出场数据
        /// </summary>
        /// <returns></returns>
        public List<CarOutModel> GetPlateEditCarList()
        {
            // Covers yesterday's calendar day: the bounds are written as dates only, which read as
            // yesterday 00:00 up to today 00:00. Only rows with a plate-edit operator are kept,
            // oldest edit first.
            string sql = "{0} where PlateEditDateTIme>='{1}' and PlateEditDateTIme<'{2}' and PlateEditOperID is not null order by PlateEditDateTIme asc";

            sql = string.Format(sql, SqlGetCarOut, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
            return DBAccessor.Query<CarOutModel>(sql, this);
        }

        /// <summary>
        /// 获取最近一条明细
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public CarOutDetailModel GetCarOutDetailByLicensePlate(string licensePlate)
        {
            // TOP 1 with ORDER BY OutDateTime DESC returns the newest detail whose entry plate
            // matches exactly; null when none.
            List<CarOutDetailModel> list = DBAccessor.Query<CarOutDetailModel>(string.Format(" {1} WHERE InLicensePlate='{0}' order by OutDateTime desc ", EscapeSql(licensePlate), SqlGetLastCarOutDetail), new DetailDBResultSetProcessor());
            return list == null || list.Count == 0 ? (CarOutDetailModel)null : list[0];
        }
        /// <summary>
        /// 获取最近一条明细
        /// </summary>
        /// <param name="CardInOutID"></param>
        /// <returns></returns>
        public CarOutDetailModel GetCarOutDetailByCardInOutID(long CardInOutID)
        {
            // Newest detail row for the record by OutDateTime, or null.
            string sql = string.Format(" {1} WHERE CardInOutID={0} order by OutDateTime desc ", CardInOutID, SqlGetLastCarOutDetail);
            List<CarOutDetailModel> list = DBAccessor.Query<CarOutDetailModel>(sql, new DetailDBResultSetProcessor());
            return list == null || list.Count == 0 ? (CarOutDetailModel)null : list[0];
        }

        public List<CarOutDetailModel> GetCarOutDetailListByCardInOutID(long CardInOutID)
        {
            // The template carries TOP 1, so the list holds at most one row; null is returned
            // instead of an empty list.
            string sql = string.Format(" {1} WHERE CardInOutID={0}", CardInOutID, SqlGetLastCarOutDetail);
            List<CarOutDetailModel> list = DBAccessor.Query<CarOutDetailModel>(sql, new DetailDBResultSetProcessor());
            if (list == null || list.Count == 0)
            {
                return null;
            }
            else
            {
                return list;
            }
        }

        /// <summary>
        /// 更新出场上传状态
        /// </summary>
        /// <returns></returns>
        public bool UpdateUploadPrevCarOutData(string carNo, string carOutDate)
        {
            // datediff(second) = 0 matches an exit time within the same second as carOutDate, so
            // milliseconds are ignored. Placeholder {0} takes the date and {1} the plate.
            string sql = string.Format("Update Park_InOutData set uploaded=1 where LicensePlate='{1}' and datediff(second,LeaveDateTime,'{0}')=0 ", EscapeSql(carOutDate), EscapeSql(carNo));
            return DBAccessor.ExecuteNonQuery(sql) == 0 ? false : true;
        }

        /// <summary>
        /// 修改上传状态-历史数据
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <param name="inOut"></param>
        /// <param name="cardInOutId"></param>
        /// <param name="carInOutDate"></param>
        /// <returns></returns>
        public bool UpdateUploadCarInOutHistoryStatus(string licensePlate, int inOut, long cardInOutId, DateTime carInOutDate)
        {
            string sql = "";
            switch (inOut)
            {
                case 1:
                    // inOut 1 sets hasSend on rows matched by entry time; inOut 2 sets sendFlag on
                    // rows matched by exit time. Each update runs on both header tables, and the
                    // time must match to the millisecond.
                    sql = string.Format(" Update Park_InOutData2 set {3} where cardInOutID = {0} and LicensePlate='{1}' and InDateTime = '{2}' \r\n" +
                        "Update Park_InOutData set {3} where cardInOutID = {0} and LicensePlate='{1}' and InDateTime = '{2}' ", cardInOutId, EscapeSql(licensePlate), carInOutDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), "hasSend = 1");
                    break;
                case 2:
                    sql = string.Format(" Update Park_InOutData2 set {3} where cardInOutID = {0} and LicensePlate='{1}' and LeaveDateTime = '{2}' \r\n" +
                        "Update Park_InOutData set {3} where cardInOutID = {0} and LicensePlate='{1}' and LeaveDateTime = '{2}' ", cardInOutId, EscapeSql(licensePlate), carInOutDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), "sendFlag=1");
                    break;

            }
            return DBAccessor.ExecuteNonQuery(sql) == 0 ? false : true;
        }

        /// <summary>
        /// 更新出场上传状态-抬杆记录
        /// </summary>
        /// <returns></returns>
        public bool UpdateUploadPrevCarOutDataExt(string carNo, string carOutDate)
        {
            // Same one-second match as UpdateUploadPrevCarOutData but sets SendFlag instead of
            // uploaded.
            string sql = string.Format("Update Park_InOutData set SendFlag=1 where datediff(second,LeaveDateTime,'{0}')=0 and LicensePlate='{1}'", EscapeSql(carOutDate), EscapeSql(carNo));
            return DBAccessor.ExecuteNonQuery(sql) == 0 ? false : true;
        }

        public bool UploadSendFlag(long cardInOutId, string flag = "1")
        {
            string sql = "";
            // The flag is inserted without quotes, so it must be numeric text such as 1 or 0.
            sql = string.Format("Update Park_InOutData set SendFlag={0} where CardInOutId={1}", flag, cardInOutId);
            return DBAccessor.ExecuteNonQuery(sql) == 0 ? false : true;
        }

        /// <summary>
        /// 获取昨天的出入场数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDayInOutData()
        {
            // Same yesterday-only window as GetPlateEditCarList, returned as a raw DataTable;
            // Tables[0] is read directly.
            string sql = "{0} where LeaveDateTime>='{1}' and LeaveDateTime<'{2}' ";
            sql = string.Format(sql, SqlGetCarOut, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
            DataTable table = DBAccessor.ExecuteDataSet(CommandType.Text, sql).Tables[0];
            return table;
        }

        /// <summary>
        /// 根据车辆类型Id获取车辆类型名称
        /// </summary>
        /// <returns></returns>
        public string GetCarTypeName(int carTypeId)
        {
            string sql = String.Format("select CarTypeName from Park_CarType where CarTypeId = {0}", carTypeId);
            DataSet js = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            // Null is returned when the car type id has no row.
            if (js != null && js.Tables.Count != 0 && js.Tables[0].Rows.Count != 0 && js.Tables[0].Rows[0][0] != null)
            {
                return js.Tables[0].Rows[0][0].ToString();
            }
            else
                return null;
        }

        public string GetCarInGuid(string cardInID)
        {
            // CardInID is compared as a quoted, escaped string; null when there is no matching
            // row.
            string sql = String.Format("select UpLoadGuID from Park_UploadParkInOutGuID where CardInID = '{0}'", EscapeSql(cardInID));
            DataSet js = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            if (js != null && js.Tables.Count != 0 && js.Tables[0].Rows.Count != 0 && js.Tables[0].Rows[0][0] != null)
            {
                return js.Tables[0].Rows[0][0].ToString();
            }
            else
                return null;
        }

        /// <summary>
        /// yktType 1 reads FreeLeaveMinute from the first tariff of a default-charge car type; 2
        /// reads the parking setting stored as text; any other value gives 0.
        /// </summary>
        public int GetFreeLeaveMinute(int yktType)
        {
            int leaveMinute = 0;
            switch (yktType)
            {
                case 1:
                    string sql = " select top 1 FreeLeaveMinute from Park_TariffM where CarType in(select CarTypeID from Park_CarType where DefaultCharge=1) ";
                    DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
                    // A missing row or a DBNull value gives 0 instead of throwing.
                    leaveMinute = ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && !(ds.Tables[0].Rows[0]["FreeLeaveMinute"] is DBNull) ? Convert.ToInt32(ds.Tables[0].Rows[0]["FreeLeaveMinute"]) : 0;
                    break;
                case 2:
                    string sql1 = " select ItemValue from sys_infoset WHERE SysType = 'parking' AND ItemName='FreeLeaveMinute' ";
                    DataSet ds1 = DBAccessor.ExecuteDataSet(CommandType.Text, sql1);
                    // The stored text is parsed: 15 gives 15, while abc or an empty value gives 0.
                    leaveMinute = ds1 != null && ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0 && !(ds1.Tables[0].Rows[0]["ItemValue"] is DBNull) ? int.TryParse(ds1.Tables[0].Rows[0]["ItemValue"].ToString(), out leaveMinute) ? leaveMinute : 0 : 0;
                    break;
                default:
                    leaveMinute = 0;
                    break;
            }
            return leaveMinute;
        }


        /// <summary>
        /// Builds the WHERE text for GetCarOutList. A zero or empty condition value adds no filter,
        /// and a null condition returns an empty string, so the query runs unfiltered.
        /// </summary>
        private string GetWhere(CarOutConditionModel condition)
        {
            string sql = "WHERE 1=1";

            if (condition == null)
            {
                return string.Empty;
            }

            if (condition.InSeqNo > 0)
            {
                sql += string.Format(" AND a.Park_InDataID = {0}", condition.InSeqNo);
            }

            if (condition.OutSeqNo > 0)
            {
                sql += string.Format(" AND a.CardInOutId = {0}", condition.OutSeqNo);
            }

            if (!DateUtil.IsEmpty(condition.SyncTime))
            {
                // Date filters compare the column's style-120 text (yyyy-mm-dd hh:mi:ss) with
                // DateUtil.Format's text; this fixed-width layout sorts in time order.
                sql += string.Format(" AND CONVERT(varchar,a.LeaveDateTime,120) > '{0}'", DateUtil.Format(condition.SyncTime));
            }

            if (!string.IsNullOrEmpty(condition.CardNo))
            {
                sql += string.Format(" AND a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardNo));
            }

            if (!string.IsNullOrEmpty(condition.UserNo))
            {
                sql += string.Format(" AND a.CardNo IN (SELECT CardNo FROM Pub_CardInfo WHERE UserNo = '{0}')", SqlUtil.GetValue4SqlServer(condition.UserNo));
            }

            if (condition.CardMaterialID > 0)
            {
                sql += string.Format(" AND a.CardMaterial = {0}", condition.CardMaterialID);
            }

            if (!string.IsNullOrEmpty(condition.LicensePlate))
            {
                sql += string.Format(" AND a.LicensePlate = '{0}'", SqlUtil.GetValue4SqlServer(condition.LicensePlate));
            }

            if (!DateUtil.IsEmpty(condition.InDateStart))
            {
                sql += string.Format(" AND CONVERT(varchar,a.InDateTime,120) >= '{0}'", DateUtil.Format(condition.InDateStart));
            }

            if (!DateUtil.IsEmpty(condition.InDateEnd))
            {
                sql += string.Format(" AND CONVERT(varchar,a.InDateTime,120) <= '{0}'", DateUtil.Format(condition.InDateEnd));
            }

            if (!DateUtil.IsEmpty(condition.OutDateStart))
            {
                sql += string.Format(" AND CONVERT(varchar,a.LeaveDateTime,120) >= '{0}'", DateUtil.Format(condition.OutDateStart));
            }

            if (!DateUtil.IsEmpty(condition.OutDateEnd))
            {
                sql += string.Format(" AND CONVERT(varchar,a.LeaveDateTime,120) <= '{0}'", DateUtil.Format(condition.OutDateEnd));
            }

            if (condition.AreaID > 0)
            {
                sql += string.Format(" AND a.AreaID = {0}", condition.AreaID);
            }

            // Payment-related filters are collected separately because they apply to detail
            // columns, and they are added at the end as one IN subquery on Park_InOutDataDetail.
            string subSql = string.Empty;

            if (condition.PayType > 0)
            {
                subSql += string.Format(" AND PayType = {0}", condition.PayType);
            }

            if (!string.IsNullOrEmpty(condition.PayCardNo))
            {
                subSql += string.Format(" AND PayCardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.PayCardNo));
            }

            if (condition.Charger > 0)
            {
                subSql += string.Format(" AND Charger = {0}", condition.Charger);
            }

            if (!DateUtil.IsEmpty(condition.ChargeDate))
            {
                subSql += string.Format(" AND CONVERT(varchar,ChargeDateTime,120) = '{0}'", DateUtil.Format(condition.ChargeDate));
            }

            // Uploaded 0 also matches rows where the column is null; any other value must match
            // exactly.
            if (condition.Uploaded != null)
            {
                if (condition.Uploaded == 0)
                    sql += string.Format(" AND (a.Uploaded is null or a.Uploaded = 0)");
                else sql += string.Format(" AND a.Uploaded = {0} ", condition.Uploaded);
            }

            // Added only when at least one payment filter is set, so a header without details is
            // not excluded unless one is.
            if (!string.IsNullOrEmpty(subSql))
            {
                sql += string.Format(" AND a.CardInOutId IN (SELECT CardInOutId FROM Park_InOutDataDetail WHERE 1 = 1 {0})", subSql);
            }

            return sql;
        }

        /// <summary>
        /// 获取出场记录
        /// </summary>
        /// <returns></returns>
        public List<CarOutModel> GetUploadParkInOut(int typeId, int topNum)
        {
            // typeId 1 reads Park_InOutData and any other value reads Park_InOutData2, keeping
            // rows whose SendFlag is null or 0. The rows are raw table columns, so they go to
            // CarOutDBResultSetProcessor rather than ProcessResultSet.
            string sql = "select top {0} * from {1} where SendFlag is null or SendFlag=0";
            string tableName = typeId == 1 ? "Park_InOutData" : "Park_InOutData2";
            sql = string.Format(sql, topNum, tableName);
            return DBAccessor.Query<CarOutModel>(sql, new CarOutDBResultSetProcessor());
        }

        public bool ExistParkInOutByCardInOutID(int typeId, int cardInOutID)
        {
            // Always checks Park_InOutData, whatever typeId holds; true when at least one row has
            // this CardInOutID.
            string sql = "select count(1) from {0} where CardInOutID={1}";
            string tableName = "Park_InOutData";
            sql = string.Format(sql, tableName, cardInOutID);
            int rs = Convert.ToInt32(DBAccessor.ExecuteScalar(sql));
            return rs > 0;
        }

        /// <summary>
        /// 修改出场记录上传状态
        /// </summary>
        /// <returns></returns>
        public bool UpdateParkInOutUploadStatus(int typeId, int cardInOutID)
        {
            // Table chosen as in GetUploadParkInOut; true when a row changed.
            string sql = "update {0} set SendFlag=1 where CardInOutID={1}";
            string tableName = typeId == 1 ? "Park_InOutData" : "Park_InOutData2";
            sql = string.Format(sql, tableName, cardInOutID);
            int rs = DBAccessor.ExecuteNonQuery(sql);
            return rs > 0;
        }

        public bool SyncParkInOut(int typeId, CarOutModel model)
        {
            // Parameters are added by position through idx, and their names must match the @names
            // in INSERT_INOUT. ClearParameters runs after the insert so the next statement on
            // DBAccessor starts with no leftover parameters. The row is always written into
            // Park_InOutData.
            DBAccessor.CreateParameters(39);
            int idx = 0;
            DBAccessor.AddParameters(idx++, "@CardNo", model.CardNo);
            DBAccessor.AddParameters(idx++, "@CardMaterial", model.CardMaterialID);
            DBAccessor.AddParameters(idx++, "@LicensePlate", model.LicensePlate);
            DBAccessor.AddParameters(idx++, "@InDateTime", model.InDateTime);
            DBAccessor.AddParameters(idx++, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(idx++, "@ParkTime", model.ParkTime);
            DBAccessor.AddParameters(idx++, "@PresentTime", model.PresentTime);
            DBAccessor.AddParameters(idx++, "@TariffID", model.TariffID);
            DBAccessor.AddParameters(idx++, "@Charge", model.Charge);
            DBAccessor.AddParameters(idx++, "@CounterAct", model.CounterAct);
            DBAccessor.AddParameters(idx++, "@Amount", model.Amount);
            DBAccessor.AddParameters(idx++, "@Remark", model.Remark);
            DBAccessor.AddParameters(idx++, "@CarType", model.CarType);
            DBAccessor.AddParameters(idx++, "@Checked", model.Checked);
            DBAccessor.AddParameters(idx++, "@HasEdit", model.HasEdit);
            DBAccessor.AddParameters(idx++, "@HwPlate", model.HwPlate);
            DBAccessor.AddParameters(idx++, "@CarPlace", model.CarPlace);
            DBAccessor.AddParameters(idx++, "@HasSend", model.HasSend);
            DBAccessor.AddParameters(idx++, "@CustomerCode", model.CustomerCode);
            DBAccessor.AddParameters(idx++, "@Park_InDataID", model.ParkInDataID);
            DBAccessor.AddParameters(idx++, "@LeaveDateTime", model.LeaveDateTime);
            DBAccessor.AddParameters(idx++, "@CardInOutID", model.CardInOutID);
            DBAccessor.AddParameters(idx++, "@OperMemo", model.OperMemo);
            DBAccessor.AddParameters(idx++, "@PlateEditOperID", model.PlateEditOperID);
            DBAccessor.AddParameters(idx++, "@PlateEditDateTIme", model.PlateEditDateTIme);
            DBAccessor.AddParameters(idx++, "@OutInsert", model.OutInsert);
            DBAccessor.AddParameters(idx++, "@PlateOperLog", model.PlateOperLog);
            DBAccessor.AddParameters(idx++, "@PlateNil", model.PlateNil);
            DBAccessor.AddParameters(idx++, "@PlateColor", model.PlateColor);
            DBAccessor.AddParameters(idx++, "@VehicleColor", model.VehicleColor);
            DBAccessor.AddParameters(idx++, "@VehicleSize", model.VehicleSize);
            DBAccessor.AddParameters(idx++, "@GroupCardCharge", model.GroupCardCharge);
            DBAccessor.AddParameters(idx++, "@SecondaryDev", model.SecondaryDev);
            DBAccessor.AddParameters(idx++, "@SecondaryRecordCardInId", model.SecondaryRecordCardInId);
            DBAccessor.AddParameters(idx++, "@SecondaryRecordOut", model.SecondaryRecordOut);
            DBAccessor.AddParameters(idx++, "@SecondaryPlate", model.SecondaryPlate);
            DBAccessor.AddParameters(idx++, "@SendFlag", model.SendFlag);
            DBAccessor.AddParameters(idx++, "@CalcChargeType", model.CalcChargeType);
            string tableName = "Park_InOutData";
            string sql = string.Format(INSERT_INOUT, tableName);
            int rs = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return rs > 0;
        }

        public List<CarOutDetailModel> GetUploadParkInOutDetail(int typeId, List<int> listCardInOutID)
        {
            // typeId 1 reads Park_InOutDataDetail and any other value reads Park_InOutDataDetail2.
            string sql = "select * from {1} where CardInOutID in({0})";
            string tableName = typeId == 1 ? "Park_InOutDataDetail" : "Park_InOutDataDetail2";
            StringBuilder sb = new StringBuilder();
            // Joins the ids with commas and no trailing separator: 4 and 9 give 4,9.
            for (int i = 0; i < listCardInOutID.Count; i++)
            {
                sb.Append(listCardInOutID[i]);
                if (i != listCardInOutID.Count - 1)
                {
                    sb.Append(",");
                }
            }
            sql = string.Format(sql, sb.ToString(), tableName);
            // Rows are raw table columns, so CarOutDetailModelDBResultSetProcessor maps them.
            List<CarOutDetailModel> list = DBAccessor.Query<CarOutDetailModel>(sql, new CarOutDetailModelDBResultSetProcessor());
            return list;
        }

        public bool ExistParkInOutDetailByCardInOutID(int typeId, int autoId)
        {
            // Checks Park_InOutDataDetail by AutoID, whatever typeId holds.
            string sql = "select count(1) from {0} where AutoID={1}";
            string tableName = "Park_InOutDataDetail";
            sql = string.Format(sql, tableName, autoId);
            int rs = Convert.ToInt32(DBAccessor.ExecuteScalar(sql));
            return rs > 0;
        }

        public bool SyncParkInOutDetail(int typeId, CarOutDetailModel model)
        {
            // Same positional pattern as SyncParkInOut: 101 parameters whose names match
            // INSERT_INOUT_Detail, cleared after the insert into Park_InOutDataDetail.
            DBAccessor.CreateParameters(101);
            int idx = 0;
            DBAccessor.AddParameters(idx++, "@AutoID", model.AutoID);
            DBAccessor.AddParameters(idx++, "@CardInOutID", model.CardInOutID);
            DBAccessor.AddParameters(idx++, "@ChargeSeqNo", model.ChargeSeqNo);
            DBAccessor.AddParameters(idx++, "@InDateTime", model.InDateTime);
            DBAccessor.AddParameters(idx++, "@InControlAddr", model.InControlAddr);
            DBAccessor.AddParameters(idx++, "@Photo_In", model.PhotoIn);
            DBAccessor.AddParameters(idx++, "@InCanvas_In", model.InCanvasIn);
            DBAccessor.AddParameters(idx++, "@InLicensePlate", model.InLicensePlate);
            DBAccessor.AddParameters(idx++, "@Watch_In", model.WatchIn);
            DBAccessor.AddParameters(idx++, "@InRemark", model.InRemark);
            DBAccessor.AddParameters(idx++, "@OutDateTime", model.OutDateTime);
            DBAccessor.AddParameters(idx++, "@OutControlAddr", model.OutControlAddr);
            DBAccessor.AddParameters(idx++, "@Photo_Out", model.PhotoOut);
            DBAccessor.AddParameters(idx++, "@InCanvas_Out", model.InCanvasOut);
            DBAccessor.AddParameters(idx++, "@OutLicensePlate", model.OutLicensePlate);
            DBAccessor.AddParameters(idx++, "@Watch_Out", model.WatchOut);
            DBAccessor.AddParameters(idx++, "@OutRemark", model.OutRemark);
            DBAccessor.AddParameters(idx++, "@OutRemarkID", model.OutRemarkID);
            DBAccessor.AddParameters(idx++, "@Photo_Certificate", model.PhotoCertificate);
            DBAccessor.AddParameters(idx++, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(idx++, "@ParkTime", model.ParkTime);
            DBAccessor.AddParameters(idx++, "@PresentTime", model.PresentTime);
            DBAccessor.AddParameters(idx++, "@RecordType", model.RecordType);
            DBAccessor.AddParameters(idx++, "@Charge", model.Charge);
            DBAccessor.AddParameters(idx++, "@Amount", model.Amount);
            DBAccessor.AddParameters(idx++, "@PayType", model.PayType);
            DBAccessor.AddParameters(idx++, "@CurrencyID", model.CurrencyID);
            DBAccessor.AddParameters(idx++, "@IsFree", model.IsFree2);
            DBAccessor.AddParameters(idx++, "@IsCenterCharge", model.IsCenterCharge2);
            DBAccessor.AddParameters(idx++, "@StDateTime", model.StDateTime);
            DBAccessor.AddParameters(idx++, "@EndDateTime", model.EndDateTime);
            DBAccessor.AddParameters(idx++, "@Charger", model.Charger);
            DBAccessor.AddParameters(idx++, "@ChargeDateTime", model.ChargeDateTime);
            DBAccessor.AddParameters(idx++, "@IsOwner", model.IsOwner);
            DBAccessor.AddParameters(idx++, "@InOutFlag", model.InOutFlag);
            DBAccessor.AddParameters(idx++, "@Remark", model.Remark);
            DBAccessor.AddParameters(idx++, "@ChargeTime", model.ChargeTime);
            DBAccessor.AddParameters(idx++, "@PAutoID", model.PAutoID);
            DBAccessor.AddParameters(idx++, "@InPLCType", model.InPLCType);
            DBAccessor.AddParameters(idx++, "@InOutPLCType", model.InOutPLCType);
            DBAccessor.AddParameters(idx++, "@TollID", model.TollID);
            DBAccessor.AddParameters(idx++, "@IsHandOut", model.IsHandOut2);
            DBAccessor.AddParameters(idx++, "@IsOffLineIn", model.IsOffLineIn2);
            DBAccessor.AddParameters(idx++, "@IsOffLineOut", model.IsOffLineOut2);
            DBAccessor.AddParameters(idx++, "@IsRecgPlateIn", model.IsRecgPlateIn2);
            DBAccessor.AddParameters(idx++, "@IsRecgPlateOut", model.IsRecgPlateOut2);
            DBAccessor.AddParameters(idx++, "@IsHandIn", model.IsHandIn2);
            DBAccessor.AddParameters(idx++, "@PhotoIsDel", model.PhotoIsDel2);
            DBAccessor.AddParameters(idx++, "@PhotoIsSaveLocal", model.PhotoIsSaveLocal2);
            DBAccessor.AddParameters(idx++, "@ChargeWorkStationNo", model.ChargeWorkStationNo);
            DBAccessor.AddParameters(idx++, "@Park_MonthlyCardCharge", model.ParkMonthlyCardCharge);
            DBAccessor.AddParameters(idx++, "@InControllerNo", model.InControllerNo);
            DBAccessor.AddParameters(idx++, "@OutControllerNo", model.OutControllerNo);
            DBAccessor.AddParameters(idx++, "@DiscountParktime", model.DiscountParktime);
            DBAccessor.AddParameters(idx++, "@DiscountMoney", model.DiscountMoney);
            DBAccessor.AddParameters(idx++, "@Discount", model.Discount);
            DBAccessor.AddParameters(idx++, "@Aeceivable", model.Aeceivable);
            DBAccessor.AddParameters(idx++, "@IsHandsetIn", model.IsHandsetIn);
            DBAccessor.AddParameters(idx++, "@HandsetInOperId", model.HandsetInOperId);
            DBAccessor.AddParameters(idx++, "@IsHandsetOut", model.IsHandsetOut);
            DBAccessor.AddParameters(idx++, "@HandsetOutOperId", model.HandsetOutOperId);
            DBAccessor.AddParameters(idx++, "@RechargeID", model.RechargeID);
            DBAccessor.AddParameters(idx++, "@HasSend", model.HasSend);
            DBAccessor.AddParameters(idx++, "@InBusinessNumber", model.InBusinessNumber);
            DBAccessor.AddParameters(idx++, "@InPOSNumber", model.InPOSNumber);
            DBAccessor.AddParameters(idx++, "@OutBusinessNumber", model.OutBusinessNumber);
            DBAccessor.AddParameters(idx++, "@OutPOSNumber", model.OutPOSNumber);
            DBAccessor.AddParameters(idx++, "@ExchangeID", model.ExchangeID);
            DBAccessor.AddParameters(idx++, "@Park_InDataDetailID", model.ParkInDataDetailID);
            DBAccessor.AddParameters(idx++, "@InDBTime", model.InDBTime);
            DBAccessor.AddParameters(idx++, "@OutDBTime", model.OutDBTime);
            DBAccessor.AddParameters(idx++, "@ChargeExchange", model.ChargeExchange);
            DBAccessor.AddParameters(idx++, "@ChargeExchangeTime", model.ChargeExchangeTime);
            DBAccessor.AddParameters(idx++, "@TaxPrint", model.TaxPrint);
            DBAccessor.AddParameters(idx++, "@fpdm", model.Fpdm);
            DBAccessor.AddParameters(idx++, "@fphm", model.Fphm);
            DBAccessor.AddParameters(idx++, "@fpzf", model.Fpzf);
            DBAccessor.AddParameters(idx++, "@zfhsfbk", model.Zfhsfbk);
            DBAccessor.AddParameters(idx++, "@hcfpdm", model.Hcfpdm);
            DBAccessor.AddParameters(idx++, "@hcfphm", model.Hcfphm);
            DBAccessor.AddParameters(idx++, "@AdjustRcv", model.AdjustRcv);
            DBAccessor.AddParameters(idx++, "@AdjustFact", model.AdjustFact);
            DBAccessor.AddParameters(idx++, "@CarType", model.CarType);
            DBAccessor.AddParameters(idx++, "@ScoreDiscountMoney", model.ScoreDiscountMoney);
            DBAccessor.AddParameters(idx++, "@ScoreDiscount", model.ScoreDiscount);
            DBAccessor.AddParameters(idx++, "@ShoppingBillDiscountMoney", model.ShoppingBillDiscountMoney);
            DBAccessor.AddParameters(idx++, "@ShoppingBillDiscount", model.ShoppingBillDiscount);
            DBAccessor.AddParameters(idx++, "@HandsetDeviceIdIn", model.HandsetDeviceIdIn);
            DBAccessor.AddParameters(idx++, "@HandsetDeviceIdOut", model.HandsetDeviceIdOut);
            DBAccessor.AddParameters(idx++, "@InPlateDeviceName", model.InPlateDeviceName);
            DBAccessor.AddParameters(idx++, "@OutPlateDeviceName", model.OutPlateDeviceName);
            DBAccessor.AddParameters(idx++, "@Park_InDataDetailAutoId", model.ParkInDataDetailAutoId);
            DBAccessor.AddParameters(idx++, "@ScanQrCodeIn", model.ScanQrCodeIn);
            DBAccessor.AddParameters(idx++, "@ScanQrCodeOut", model.ScanQrCodeOut);
            DBAccessor.AddParameters(idx++, "@PlatePhoto_In", model.PlatePhotoIn);
            DBAccessor.AddParameters(idx++, "@PlatePhoto_Out", model.PlatePhotoOut);
            DBAccessor.AddParameters(idx++, "@Upload_Photo_In", model.UploadPhotoIn);
            DBAccessor.AddParameters(idx++, "@Upload_InCanvas_In", model.UploadInCanvasIn);
            DBAccessor.AddParameters(idx++, "@Upload_Photo_Out", model.UploadPhotoOut);
            DBAccessor.AddParameters(idx++, "@Upload_InCanvas_Out", model.UploadInCanvasOut);
            DBAccessor.AddParameters(idx++, "@ImageHasSend", model.ImageHasSend);
            string tableName = "Park_InOutDataDetail";
            string sql = string.Format(INSERT_INOUT_Detail, tableName);
            int rs = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return rs > 0;
        }

        /// <summary>
        /// Task-based header read. sourceType 1 uses the current header template and tracks ids
        /// under Park_InOutData; 2 uses the union template and tracks them under Park_InOutData2.
        /// When Status is 0, the matching ids are copied first; every call then returns up to count
        /// rows in the exit-time window that are in that copy.
        /// </summary>
        public List<CarOutModel> GetCarOutListByTask(MQCommandGetTaskModel task, int sourceType, int count, DateTime? startDate,
            DateTime? endDate)
        {
            //任务是null则直接返回
            if (task == null)
                return new List<CarOutModel>();
            if (task.Status == 0)
            {
                //创建任务内部使用数据
                StringBuilder taskWhere = new StringBuilder();
                string initSql = "";
                SyncTaskBusiness taskBusiness = new SyncTaskBusiness();
                if (startDate != null)
                {
                    // Start inclusive and end exclusive, written to the millisecond, so adjacent
                    // windows never overlap.
                    taskWhere.AppendFormat(" and a.LeaveDateTime >= '{0}' ", ((DateTime)startDate).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }
                if (endDate != null)
                {
                    taskWhere.AppendFormat(" and a.LeaveDateTime < '{0}' ", ((DateTime)endDate).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }

                switch (sourceType)
                {
                    case 1:
                        // The current template has no WHERE, so one is put in front; the union
                        // template already has where 1=1 and takes the text through {2}.
                        taskWhere.Insert(0, " where 1=1 ");
                        // Interpolation first joins the template and the filter, then
                        // string.Format fills {0} and {1}, so the filter text must contain no
                        // braces. A blank TOP lets the copy include every matching row.
                        initSql = string.Format($"{SQL_GET_CAR_OUT}{taskWhere}", Config.LangID, " ");
                        // The copy is keyed by the CardInId column, while the paging filter below
                        // compares recordId with CardInOutId.
                        int insertTaskResult = taskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InOutData", "CardInId", initSql);
                        if (insertTaskResult != 0)
                        {
                            throw new Exception($"初始化任务失败taskId:{task.AutoID},errorCode:{insertTaskResult}");
                        }
                        break;
                    case 2:
                        initSql = string.Format(SQL_GET_CAR_OUT_HISTORY, Config.LangID, " ", taskWhere);
                        int insertTaskResult2 = taskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InOutData2", "CardInId", initSql);
                        if (insertTaskResult2 != 0)
                        {
                            throw new Exception($"初始化任务失败taskId:{task.AutoID},errorCode:{insertTaskResult2}");
                        }
                        break;
                }
            }
            StringBuilder tempWhere = new StringBuilder();
            StringBuilder strSql = new StringBuilder();
            // Returns nothing once the task row has been deleted from Pub_MQCommandGetTask.
            tempWhere.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQCommandGetTask WHERE AutoId = {0}) ", task.AutoID);

            if (startDate != null)
            {
                tempWhere.AppendFormat(" and a.LeaveDateTime >= '{0}' ", ((DateTime)startDate).ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }
            if (endDate != null)
            {
                tempWhere.AppendFormat(" and a.LeaveDateTime < '{0}' ", ((DateTime)endDate).ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }
            switch (sourceType)
            {
                case 1:
                    // Turns the filter into a WHERE clause for the template that has none.
                    tempWhere.Insert(0, " where 1 =1 ");
                    // recordId is text, so CardInOutId is cast to varchar before comparing.
                    tempWhere.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InOutData' and recordId = cast(a.CardInOutId as varchar(50)) ) ", task.AutoID);
                    strSql.AppendFormat($"{SQL_GET_CAR_OUT}{tempWhere}", Config.LangID, $"Top {count}");
                    break;
                case 2:
                    tempWhere.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InOutData2' and recordId = cast(a.CardInOutId as varchar(50)) ) ", task.AutoID);
                    // For the union the filter goes into {2} and is applied to both branches, with
                    // TOP count per branch.
                    strSql.AppendFormat(SQL_GET_CAR_OUT_HISTORY, Config.LangID, $"Top {count}", tempWhere);
                    break;
            }
            return DBAccessor.Query<CarOutModel>(strSql.ToString(), this);
        }

        /// <summary>
        /// Fetches specific header records for a task. Ids are parsed from the text after the last
        /// underscore, copied into the task data when Status is 0, and returned only when present
        /// in that copy.
        /// </summary>
        public List<CarOutModel> GetCarOutListByIds(MQCommandGetTaskModel task, int sourceType, List<string> recordIds)
        {
            if (recordIds == null || recordIds.Count == 0)
                return new List<CarOutModel>();
            string[] items = new string[0];
            List<string> ids = new List<string>();
            foreach (var id in recordIds)
            {
                // record_81 gives 81; an entry whose last part is not a number is skipped.
                items = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                long idValue;
                if (items.Length > 0 && long.TryParse(items[items.Length - 1], out idValue))
                {
                    ids.Add(idValue.ToString());
                }
            }
            // Returns early when nothing parsed, so no task copy is built from an empty id list.
            if (ids.Count == 0)
                return new List<CarOutModel>();
            if (task.Status == 0)
            {
                //创建任务内部使用数据
                StringBuilder taskWhere = new StringBuilder();
                string initSql = "";
                SyncTaskBusiness taskBusiness = new SyncTaskBusiness();
                switch (sourceType)
                {
                    case 1:
                        // The current template needs its own WHERE, while the union variant below
                        // starts with " and " for {2}.
                        taskWhere.AppendFormat(" where a.CardInOutId in ({0}) ", string.Join(",", ids));
                        initSql = string.Format($"{SQL_GET_CAR_OUT}{taskWhere}", Config.LangID, " ");
                        int insertTaskResult = taskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InOutData", "CardInId", initSql);
                        if (insertTaskResult != 0)
                        {
                            throw new Exception($"初始化任务失败taskId:{task.AutoID},errorCode:{insertTaskResult}");
                        }
                        break;
                    case 2:
                        taskWhere.AppendFormat(" and a.CardInOutId in ({0}) ", string.Join(",", ids));
                        initSql = string.Format(SQL_GET_CAR_OUT_HISTORY, Config.LangID, " ", taskWhere);
                        int insertTaskResult2 = taskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InOutData2", "CardInId", initSql);
                        if (insertTaskResult2 != 0)
                        {
                            throw new Exception($"初始化任务失败taskId:{task.AutoID},errorCode:{insertTaskResult2}");
                        }
                        break;
                }
            }

            StringBuilder tempWhere = new StringBuilder();
            StringBuilder strSql = new StringBuilder();

            switch (sourceType)
            {
                case 1:
                    tempWhere.AppendFormat(" where a.CardInOutId in ({0}) ", string.Join(",", ids));
                    tempWhere.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InOutData' and recordId = cast(a.CardInOutId as varchar(50)) ) ", task.AutoID);
                    // An empty TOP argument returns every listed id that passes the task check.
                    strSql.AppendFormat($"{SQL_GET_CAR_OUT}{tempWhere}", Config.LangID, "");
                    break;
                case 2:
                    tempWhere.AppendFormat(" and a.CardInOutId in ({0}) ", string.Join(",", ids));
                    tempWhere.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InOutData2' and recordId = cast(a.CardInOutId as varchar(50)) ) ", task.AutoID);
                    strSql.AppendFormat(SQL_GET_CAR_OUT_HISTORY, Config.LangID, "", tempWhere);
                    break;
            }
            return DBAccessor.Query<CarOutModel>(strSql.ToString(), this);
        }

        /// <summary>
        /// Returns the detail row whose OutDateTime equals the header's LeaveDateTime, which is the
        /// detail of the record's final exit. sourceType 1 checks Park_InOutData against current
        /// details; 2 checks Park_InOutData2 against the union of both detail tables.
        /// FirstOrDefault gives null when nothing matches.
        /// </summary>
        public CarOutDetailModel GetCarOutDetail(long cardInId, int sourceType)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder tempWhere = new StringBuilder();
            switch (sourceType)
            {
                case 1:
                    // The EXISTS ties the detail to the header through the exit time only, so the
                    // detail row's own CardInOutId is not compared.
                    tempWhere.AppendFormat(" WHERE EXISTS(SELECT TOP 1 1 FROM dbo.Park_InOutData b WHERE b.CardInOutID = {0} AND b.LeaveDateTime = a.OutDateTime) ", cardInId);
                    strSql.AppendFormat($"{SQL_GET_CAR_OUT_DETAIL}{tempWhere}", Config.LangID, string.Empty);
                    break;
                case 2:
                    tempWhere.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM dbo.Park_InOutData2 b WHERE b.CardInOutID = {0} AND b.LeaveDateTime = a.OutDateTime) ", cardInId);
                    strSql.AppendFormat(SQL_GET_CAR_OUT_DETAIL_HISTORY, Config.LangID, string.Empty, tempWhere);
                    break;

            }
            return DBAccessor.Query<CarOutDetailModel>(strSql.ToString(), new DetailDBResultSetProcessor()).FirstOrDefault();
        }

        /// <summary>
        /// Mapper for rows shaped like the detail templates: CarUtil.GetCarOutDetail fills the
        /// model from the row, and this class then sets AutoID and CarTypeName from their columns
        /// when they are not DBNull.
        /// </summary>
        private class DetailDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                CarOutDetailModel carOutDetail = new CarOutDetailModel();
                CarUtil.GetCarOutDetail(row, carOutDetail);
                if (DBNull.Value != row["AutoID"])
                    carOutDetail.AutoID = Convert.ToInt64(row["AutoID"]);
                if (DBNull.Value != row["CarTypeName"])
                    carOutDetail.CarTypeName = Convert.ToString(row["CarTypeName"]);
                return carOutDetail;
            }
        }

        /// <summary>
        /// Mapper for the three-table join in GetParkOutDetailList: after the shared detail mapping
        /// it adds the card status from Pub_CardInfo and the header's plate color, each only when
        /// not DBNull.
        /// </summary>
        private class OutDetailDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                CarOutDetailModel carOutDetail = new CarOutDetailModel();
                CarUtil.GetCarOutDetail(row, carOutDetail);

                if (DBNull.Value != row["CardStatus"])
                    carOutDetail.CardStatus = Convert.ToInt32(row["CardStatus"]);
                if (DBNull.Value != row["PlateColor"])
                    carOutDetail.PlateColor = Convert.ToString(row["PlateColor"]);

                return carOutDetail;
            }
        }

        /// <summary>
        /// Maps select * rows from Park_InOutData or Park_InOutData2 straight into CarOutModel,
        /// with no detail query per row. Every listed column must exist in the result, or the
        /// DataRow indexer throws ArgumentException; DBNull columns leave the model default.
        /// </summary>
        private class CarOutDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                CarOutModel model = new CarOutModel();
                if (DBNull.Value != row["CardNo"])
                    model.CardNo = Convert.ToString(row["CardNo"]);
                if (DBNull.Value != row["CardMaterial"])
                    model.CardMaterialID = Convert.ToInt32(row["CardMaterial"]);
                if (DBNull.Value != row["LicensePlate"])
                    model.LicensePlate = Convert.ToString(row["LicensePlate"]);
                if (DBNull.Value != row["InDateTime"])
                    model.InDateTime = Convert.ToDateTime(row["InDateTime"]);
                if (DBNull.Value != row["AreaID"])
                    model.AreaID = Convert.ToInt32(row["AreaID"]);
                if (DBNull.Value != row["ParkTime"])
                    model.ParkTime = Convert.ToInt64(row["ParkTime"]);
                if (DBNull.Value != row["PresentTime"])
                    model.PresentTime = Convert.ToInt64(row["PresentTime"]);
                if (DBNull.Value != row["TariffID"])
                    model.TariffID = Convert.ToInt32(row["TariffID"]);
                if (DBNull.Value != row["Charge"])
                    model.Charge = Convert.ToDecimal(row["Charge"]);
                if (DBNull.Value != row["CounterAct"])
                    model.CounterAct = Convert.ToDecimal(row["CounterAct"]);
                if (DBNull.Value != row["Amount"])
                    model.Amount = Convert.ToInt64(row["Amount"]);
                if (DBNull.Value != row["Remark"])
                    model.Remark = Convert.ToString(row["Remark"]);
                if (DBNull.Value != row["CarType"])
                    model.CarType = Convert.ToInt32(row["CarType"]);
                if (DBNull.Value != row["Checked"])
                    model.Checked = Convert.ToBoolean(row["Checked"]);
                if (DBNull.Value != row["HasEdit"])
                    model.HasEdit = Convert.ToBoolean(row["HasEdit"]);
                if (DBNull.Value != row["CarPlace"])
                    model.CarPlace = Convert.ToString(row["CarPlace"]);
                if (DBNull.Value != row["HasSend"])
                    model.HasSend = Convert.ToInt32(row["HasSend"]);
                if (DBNull.Value != row["CustomerCode"])
                    model.CustomerCode = Convert.ToString(row["CustomerCode"]);
                if (DBNull.Value != row["Park_InDataID"])
                    model.ParkInDataID = Convert.ToDecimal(row["Park_InDataID"]);
                if (DBNull.Value != row["LeaveDateTime"])
                    model.LeaveDateTime = Convert.ToDateTime(row["LeaveDateTime"]);
                if (DBNull.Value != row["CardInOutID"])
                    model.CardInOutID = Convert.ToInt64(row["CardInOutID"]);
                if (DBNull.Value != row["OperMemo"])
                    model.OperMemo = Convert.ToString(row["OperMemo"]);
                if (DBNull.Value != row["PlateEditOperID"])
                    model.PlateEditOperID = Convert.ToInt32(row["PlateEditOperID"]);
                if (DBNull.Value != row["PlateEditDateTIme"])
                    model.PlateEditDateTIme = Convert.ToDateTime(row["PlateEditDateTIme"]);
                if (DBNull.Value != row["OutInsert"])
                    model.OutInsert = Convert.ToInt32(row["OutInsert"]);
                if (DBNull.Value != row["PlateOperLog"])
                    model.PlateOperLog = Convert.ToString(row["PlateOperLog"]);
                if (DBNull.Value != row["PlateNil"])
                    model.PlateNil = Convert.ToInt32(row["PlateNil"]);
                if (DBNull.Value != row["PlateColor"])
                    model.PlateColor = Convert.ToString(row["PlateColor"]);
                // An empty or null stored color is derived from the plate text, the same fallback
                // ProcessResultSet uses.
                if (string.IsNullOrEmpty(model.PlateColor))
                {
                    string plateColor = CarUtil.GetPlateColor(model.LicensePlate);
                    model.PlateColor = plateColor;
                }
                if (DBNull.Value != row["VehicleColor"])
                    model.VehicleColor = Convert.ToString(row["VehicleColor"]);
                if (DBNull.Value != row["VehicleSize"])
                    model.VehicleSize = Convert.ToString(row["VehicleSize"]);
                if (DBNull.Value != row["GroupCardCharge"])
                    model.GroupCardCharge = Convert.ToInt32(row["GroupCardCharge"]);
                if (DBNull.Value != row["SecondaryDev"])
                    model.SecondaryDev = Convert.ToInt32(row["SecondaryDev"]);
                if (DBNull.Value != row["SecondaryRecordCardInId"])
                    model.SecondaryRecordCardInId = Convert.ToInt32(row["SecondaryRecordCardInId"]);
                if (DBNull.Value != row["SecondaryRecordOut"])
                    model.SecondaryRecordOut = Convert.ToInt32(row["SecondaryRecordOut"]);
                if (DBNull.Value != row["SecondaryPlate"])
                    model.SecondaryPlate = Convert.ToString(row["SecondaryPlate"]);
                if (DBNull.Value != row["SendFlag"])
                    model.SendFlag = Convert.ToInt32(row["SendFlag"]);
                if (DBNull.Value != row["CalcChargeType"])
                    model.CalcChargeType = Convert.ToInt32(row["CalcChargeType"]);
                return model;
            }
        }

        /// <summary>
        /// Maps select * rows from either detail table into CarOutDetailModel. Each column is
        /// copied only when not DBNull, and ImageHasSend is the only column first checked for
        /// existence, so a result set without it still maps while any other missing column throws
        /// ArgumentException.
        /// </summary>
        private class CarOutDetailModelDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                CarOutDetailModel model = new CarOutDetailModel();
                if (DBNull.Value != row["AutoID"])
                    model.AutoID = Convert.ToInt64(row["AutoID"]);
                if (DBNull.Value != row["CardInOutID"])
                    model.CardInOutID = Convert.ToInt64(row["CardInOutID"]);
                if (DBNull.Value != row["ChargeSeqNo"])
                    model.ChargeSeqNo = Convert.ToInt32(row["ChargeSeqNo"]);
                if (DBNull.Value != row["InDateTime"])
                    model.InDateTime = Convert.ToDateTime(row["InDateTime"]);
                if (DBNull.Value != row["InControlAddr"])
                    model.InControlAddr = Convert.ToInt32(row["InControlAddr"]);
                if (DBNull.Value != row["Photo_In"])
                    model.PhotoIn = Convert.ToString(row["Photo_In"]);
                if (DBNull.Value != row["InCanvas_In"])
                    model.InCanvasIn = Convert.ToString(row["InCanvas_In"]);
                if (DBNull.Value != row["InLicensePlate"])
                    model.InLicensePlate = Convert.ToString(row["InLicensePlate"]);
                if (DBNull.Value != row["Watch_In"])
                    model.WatchIn = Convert.ToInt32(row["Watch_In"]);
                if (DBNull.Value != row["InRemark"])
                    model.InRemark = Convert.ToString(row["InRemark"]);
                if (DBNull.Value != row["OutDateTime"])
                    model.OutDateTime = Convert.ToDateTime(row["OutDateTime"]);
                if (DBNull.Value != row["OutControlAddr"])
                    model.OutControlAddr = Convert.ToInt32(row["OutControlAddr"]);
                if (DBNull.Value != row["Photo_Out"])
                    model.PhotoOut = Convert.ToString(row["Photo_Out"]);
                if (DBNull.Value != row["InCanvas_Out"])
                    model.InCanvasOut = Convert.ToString(row["InCanvas_Out"]);
                if (DBNull.Value != row["OutLicensePlate"])
                    model.OutLicensePlate = Convert.ToString(row["OutLicensePlate"]);
                if (DBNull.Value != row["Watch_Out"])
                    model.WatchOut = Convert.ToInt32(row["Watch_Out"]);
                if (DBNull.Value != row["OutRemark"])
                    model.OutRemark = Convert.ToString(row["OutRemark"]);
                if (DBNull.Value != row["OutRemarkID"])
                    model.OutRemarkID = Convert.ToInt32(row["OutRemarkID"]);
                if (DBNull.Value != row["Photo_Certificate"])
                    model.PhotoCertificate = Convert.ToString(row["Photo_Certificate"]);
                if (DBNull.Value != row["AreaID"])
                    model.AreaID = Convert.ToInt32(row["AreaID"]);
                if (DBNull.Value != row["ParkTime"])
                    model.ParkTime = Convert.ToInt64(row["ParkTime"]);
                if (DBNull.Value != row["PresentTime"])
                    model.PresentTime = Convert.ToInt64(row["PresentTime"]);
                if (DBNull.Value != row["RecordType"])
                    model.RecordType = Convert.ToInt32(row["RecordType"]);
                if (DBNull.Value != row["Charge"])
                    model.Charge = Convert.ToDecimal(row["Charge"]);
                if (DBNull.Value != row["Amount"])
                    model.Amount = Convert.ToDecimal(row["Amount"]);
                if (DBNull.Value != row["PayType"])
                    model.PayType = Convert.ToInt32(row["PayType"]);
                if (DBNull.Value != row["CurrencyID"])
                    model.CurrencyID = Convert.ToInt32(row["CurrencyID"]);
                if (DBNull.Value != row["IsFree"])
                    model.IsFree2 = Convert.ToInt32(row["IsFree"]);
                if (DBNull.Value != row["IsCenterCharge"])
                    model.IsCenterCharge2 = Convert.ToInt32(row["IsCenterCharge"]);
                if (DBNull.Value != row["StDateTime"])
                    model.StDateTime = Convert.ToDateTime(row["StDateTime"]);
                if (DBNull.Value != row["EndDateTime"])
                    model.EndDateTime = Convert.ToDateTime(row["EndDateTime"]);
                if (DBNull.Value != row["Charger"])
                    model.Charger = Convert.ToInt32(row["Charger"]);
                if (DBNull.Value != row["ChargeDateTime"])
                    model.ChargeDateTime = Convert.ToDateTime(row["ChargeDateTime"]);
                if (DBNull.Value != row["IsOwner"])
                    model.IsOwner = Convert.ToInt32(row["IsOwner"]);
                if (DBNull.Value != row["InOutFlag"])
                    model.InOutFlag = Convert.ToInt32(row["InOutFlag"]);
                if (DBNull.Value != row["Remark"])
                    model.Remark = Convert.ToString(row["Remark"]);
                if (DBNull.Value != row["ChargeTime"])
                    model.ChargeTime = Convert.ToInt64(row["ChargeTime"]);
                if (DBNull.Value != row["PAutoID"])
                    model.PAutoID = Convert.ToInt64(row["PAutoID"]);
                if (DBNull.Value != row["InPLCType"])
                    model.InPLCType2 = Convert.ToInt32(row["InPLCType"]);
                if (DBNull.Value != row["InOutPLCType"])
                    model.InOutPLCType = Convert.ToInt32(row["InOutPLCType"]);
                if (DBNull.Value != row["TollID"])
                    model.TollID = Convert.ToInt64(row["TollID"]);
                if (DBNull.Value != row["IsHandOut"])
                    model.IsHandOut2 = Convert.ToInt32(row["IsHandOut"]);
                if (DBNull.Value != row["IsOffLineIn"])
                    model.IsOffLineIn2 = Convert.ToInt32(row["IsOffLineIn"]);
                if (DBNull.Value != row["IsOffLineOut"])
                    model.IsOffLineOut2 = Convert.ToInt32(row["IsOffLineOut"]);
                if (DBNull.Value != row["IsRecgPlateIn"])
                    model.IsRecgPlateIn2 = Convert.ToInt32(row["IsRecgPlateIn"]);
                if (DBNull.Value != row["IsRecgPlateOut"])
                    model.IsRecgPlateOut2 = Convert.ToInt32(row["IsRecgPlateOut"]);
                if (DBNull.Value != row["IsHandIn"])
                    model.IsHandIn2 = Convert.ToInt32(row["IsHandIn"]);
                if (DBNull.Value != row["PhotoIsDel"])
                    model.PhotoIsDel2 = Convert.ToInt32(row["PhotoIsDel"]);
                if (DBNull.Value != row["PhotoIsSaveLocal"])
                    model.PhotoIsSaveLocal2 = Convert.ToInt32(row["PhotoIsSaveLocal"]);
                if (DBNull.Value != row["ChargeWorkStationNo"])
                    model.ChargeWorkStationNo = Convert.ToString(row["ChargeWorkStationNo"]);
                if (DBNull.Value != row["Park_MonthlyCardCharge"])
                    model.ParkMonthlyCardCharge = Convert.ToString(row["Park_MonthlyCardCharge"]);
                if (DBNull.Value != row["InControllerNo"])
                    model.InControllerNo = Convert.ToString(row["InControllerNo"]);
                if (DBNull.Value != row["OutControllerNo"])
                    model.OutControllerNo = Convert.ToString(row["OutControllerNo"]);
                if (DBNull.Value != row["DiscountParktime"])
                    model.DiscountParktime = Convert.ToInt32(row["DiscountParktime"]);
                if (DBNull.Value != row["DiscountMoney"])
                    model.DiscountMoney = Convert.ToDecimal(row["DiscountMoney"]);
                if (DBNull.Value != row["Discount"])
                    model.Discount = Convert.ToDecimal(row["Discount"]);
                if (DBNull.Value != row["Aeceivable"])
                    model.Aeceivable = Convert.ToDecimal(row["Aeceivable"]);
                if (DBNull.Value != row["IsHandsetIn"])
                    model.IsHandsetIn = Convert.ToInt32(row["IsHandsetIn"]);
                if (DBNull.Value != row["HandsetInOperId"])
                    model.HandsetInOperId = Convert.ToInt32(row["HandsetInOperId"]);
                if (DBNull.Value != row["IsHandsetOut"])
                    model.IsHandsetOut = Convert.ToInt32(row["IsHandsetOut"]);
                if (DBNull.Value != row["HandsetOutOperId"])
                    model.HandsetOutOperId = Convert.ToInt32(row["HandsetOutOperId"]);
                if (DBNull.Value != row["RechargeID"])
                    model.RechargeID = Convert.ToInt32(row["RechargeID"]);
                if (DBNull.Value != row["HasSend"])
                    model.HasSend = Convert.ToInt32(row["HasSend"]);
                if (DBNull.Value != row["InBusinessNumber"])
                    model.InBusinessNumber = Convert.ToString(row["InBusinessNumber"]);
                if (DBNull.Value != row["InPOSNumber"])
                    model.InPOSNumber = Convert.ToString(row["InPOSNumber"]);
                if (DBNull.Value != row["OutBusinessNumber"])
                    model.OutBusinessNumber = Convert.ToString(row["OutBusinessNumber"]);
                if (DBNull.Value != row["OutPOSNumber"])
                    model.OutPOSNumber = Convert.ToString(row["OutPOSNumber"]);
                if (DBNull.Value != row["ExchangeID"])
                    model.ExchangeID = Convert.ToString(row["ExchangeID"]);
                if (DBNull.Value != row["Park_InDataDetailID"])
                    model.ParkInDataDetailID = Convert.ToInt32(row["Park_InDataDetailID"]);
                if (DBNull.Value != row["InDBTime"])
                    model.InDBTime = Convert.ToDateTime(row["InDBTime"]);
                if (DBNull.Value != row["OutDBTime"])
                    model.OutDBTime = Convert.ToDateTime(row["OutDBTime"]);
                if (DBNull.Value != row["ChargeExchange"])
                    model.ChargeExchange = Convert.ToInt32(row["ChargeExchange"]);
                if (DBNull.Value != row["ChargeExchangeTime"])
                    model.ChargeExchangeTime = Convert.ToDateTime(row["ChargeExchangeTime"]);
                if (DBNull.Value != row["TaxPrint"])
                    model.TaxPrint = Convert.ToInt32(row["TaxPrint"]);
                if (DBNull.Value != row["fpdm"])
                    model.Fpdm = Convert.ToString(row["fpdm"]);
                if (DBNull.Value != row["fphm"])
                    model.Fphm = Convert.ToString(row["fphm"]);
                if (DBNull.Value != row["fpzf"])
                    model.Fpzf = Convert.ToInt32(row["fpzf"]);
                if (DBNull.Value != row["zfhsfbk"])
                    model.Zfhsfbk = Convert.ToInt32(row["zfhsfbk"]);
                if (DBNull.Value != row["hcfpdm"])
                    model.Hcfpdm = Convert.ToString(row["hcfpdm"]);
                if (DBNull.Value != row["hcfphm"])
                    model.Hcfphm = Convert.ToString(row["hcfphm"]);
                if (DBNull.Value != row["AdjustRcv"])
                    model.AdjustRcv = Convert.ToDecimal(row["AdjustRcv"]);
                if (DBNull.Value != row["AdjustFact"])
                    model.AdjustFact = Convert.ToDecimal(row["AdjustFact"]);
                if (DBNull.Value != row["CarType"])
                    model.CarType = Convert.ToInt32(row["CarType"]);
                if (DBNull.Value != row["ScoreDiscountMoney"])
                    model.ScoreDiscountMoney = Convert.ToDecimal(row["ScoreDiscountMoney"]);
                if (DBNull.Value != row["ScoreDiscount"])
                    model.ScoreDiscount = Convert.ToDecimal(row["ScoreDiscount"]);
                if (DBNull.Value != row["ShoppingBillDiscountMoney"])
                    model.ShoppingBillDiscountMoney = Convert.ToDecimal(row["ShoppingBillDiscountMoney"]);
                if (DBNull.Value != row["ShoppingBillDiscount"])
                    model.ShoppingBillDiscount = Convert.ToDecimal(row["ShoppingBillDiscount"]);
                if (DBNull.Value != row["HandsetDeviceIdIn"])
                    model.HandsetDeviceIdIn = Convert.ToInt32(row["HandsetDeviceIdIn"]);
                if (DBNull.Value != row["HandsetDeviceIdOut"])
                    model.HandsetDeviceIdOut = Convert.ToInt32(row["HandsetDeviceIdOut"]);
                if (DBNull.Value != row["InPlateDeviceName"])
                    model.InPlateDeviceName = Convert.ToString(row["InPlateDeviceName"]);
                if (DBNull.Value != row["OutPlateDeviceName"])
                    model.OutPlateDeviceName = Convert.ToString(row["OutPlateDeviceName"]);
                if (DBNull.Value != row["Park_InDataDetailAutoId"])
                    model.ParkInDataDetailAutoId = Convert.ToInt64(row["Park_InDataDetailAutoId"]);
                if (DBNull.Value != row["ScanQrCodeIn"])
                    model.ScanQrCodeIn = Convert.ToInt32(row["ScanQrCodeIn"]);
                if (DBNull.Value != row["ScanQrCodeOut"])
                    model.ScanQrCodeOut = Convert.ToInt32(row["ScanQrCodeOut"]);
                if (DBNull.Value != row["PlatePhoto_In"])
                    model.PlatePhotoIn = Convert.ToString(row["PlatePhoto_In"]);
                if (DBNull.Value != row["PlatePhoto_Out"])
                    model.PlatePhotoOut = Convert.ToString(row["PlatePhoto_Out"]);
                if (DBNull.Value != row["Upload_Photo_In"])
                    model.UploadPhotoIn = Convert.ToString(row["Upload_Photo_In"]);
                if (DBNull.Value != row["Upload_InCanvas_In"])
                    model.UploadInCanvasIn = Convert.ToString(row["Upload_InCanvas_In"]);
                if (DBNull.Value != row["Upload_Photo_Out"])
                    model.UploadPhotoOut = Convert.ToString(row["Upload_Photo_Out"]);
                if (DBNull.Value != row["Upload_InCanvas_Out"])
                    model.UploadInCanvasOut = Convert.ToString(row["Upload_InCanvas_Out"]);
                if (row.Table.Columns.Contains("ImageHasSend") && DBNull.Value != row["ImageHasSend"])
                    model.ImageHasSend = Convert.ToInt32(row["ImageHasSend"]);
                return model;
            }
        }

        /// <summary>
        /// Maps Park_LastWaitPay rows, turning DBNull into 0 for numeric fields and null for the
        /// time and text fields.
        /// </summary>
        public class ParkLastWaitPayResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                ParkLastWaitPayModel parkLastWaitPayModel = new ParkLastWaitPayModel();
                parkLastWaitPayModel.CalcId = (row["CalcId"] is DBNull) ? 0 : Convert.ToInt64(row["CalcId"]);
                parkLastWaitPayModel.CalcTime = (row["CalcTime"] is DBNull) ? null : (DateTime?)Convert.ToDateTime(row["CalcTime"]);
                parkLastWaitPayModel.CardInId = (row["CardInId"] is DBNull) ? 0 : Convert.ToInt64(row["CardInId"]);
                parkLastWaitPayModel.ControllerNo = (row["ControllerNo"] is DBNull) ? null : Convert.ToString(row["ControllerNo"]);
                parkLastWaitPayModel.DeviceId = (row["DeviceId"] is DBNull) ? 0 : Convert.ToInt32(row["DeviceId"]);
                parkLastWaitPayModel.LicensePlate = (row["LicensePlate"] is DBNull) ? null : Convert.ToString(row["LicensePlate"]);
                return parkLastWaitPayModel;
            }
        }

        public List<ParkLastWaitPayModel> GetParkLastWaitPay(string controllNo)
        {
            // The controller number goes through DBAccessor.GetFieldValueSql before it is placed
            // in the quoted literal; every wait-pay row for that controller is returned.
            string sql = string.Format(" select * from Park_LastWaitPay where controllerNo = '{0}' ", DBAccessor.GetFieldValueSql(controllNo));
            return DBAccessor.Query<ParkLastWaitPayModel>(sql, new ParkLastWaitPayResultSetProcessor());
        }
    }
}
