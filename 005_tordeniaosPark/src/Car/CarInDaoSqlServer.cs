/*
 * Reads and updates parking entry records in SQL Server by joining fixed SELECT templates with
 * generated WHERE, TOP and ORDER BY text. Single-record lookups search the current-entry table
 * first and fall back to an exited-record table. Each entry row goes through ProcessResultSet,
 * which runs one more query for that row's details, against the current or history detail table
 * depending on the IsOut value its template fixes. Detail rows are mapped by the nested
 * DetailDBResultSetProcessor. The sync-task methods work in two phases: when the task status is 0
 * they first register matching ids as task temp data, and then they select rows found in that temp
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using tordenia.os.Util;
using tordenia.os.Pub.SyncTask;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 车辆入场Dao实现类，SqlServer版本
    /// </summary>
    public class CarInDaoSqlServer : DaoBase, CarInDao, DBResultSetProcessor
	{
        /// <summary>
        /// Current-entry template. {0} is the language id for the card-material text and {1} is a
        /// TOP clause or empty. Every WHERE and ORDER BY appended later refers to the alias a, so
        /// it must stay. IsOut is fixed at 0, so ProcessResultSet loads details from the current
        /// detail table. paidAmount adds the Amount sums of rows with a non-null PayType from
        /// Park_InChargeCenter and Park_InDatadetail, each wrapped in ISNULL so an empty side
        /// counts as 0. For example, 10 paid centrally plus 5 at the lane gives 15.
        /// </summary>
        private const string SQL_GET_CAR_IN_CURR = @"
            SELECT {1} CardInID,CardNo,ThirdBusinessId,
                    (select top 1 c.CardTypeItemId from Park_CardInfo b 
                    left join Sys_TypeList c on LangID=1 and c.SysType='FuncCardType' and c.ItemID=b.parkcardtypeid
                    where b.CardNo=a.CardNo) CardTypeItemId
                    ,(select top 1 d.ItemId from Park_CardInfo d where d.CardNo=a.CardNo) CardItemId
                  ,CardMaterial AS CardMaterialID,LicensePlate,InDateTime
                  ,AreaID,ParkTime,PresentTime,TariffID,Charge
                  ,CounterAct,Amount,Remark,Confirmed
                  ,Checked,HasEdit,HwPlate,CarPlace, 0 AS IsOut
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                  ,CarType
                  ,(
                    ISNULL((SELECT ISNULL(SUM(Amount),0) AS Amount FROM dbo.Park_InChargeCenter WHERE CardInId = a.CardInId AND PayType IS NOT NULL),0)
                    + 
                    ISNULL((SELECT ISNULL(SUM(Amount),0) AS Amount FROM dbo.Park_InDatadetail WHERE CardInId = a.CardInId AND PayType IS NOT NULL),0)
                    ) AS paidAmount
                    ,PlateColor
                  ,(select top 1 pc.DeviceID from Park_InDataDetail pidd,Park_Controller pc 
		                where pidd.InControllerNo=pc.ControllerNo and CardInID=a.CardInID) DeviceID
                  ,(select top 1 po.OperName from Park_InDataDetail pidd,Pub_Operator po 
		                where pidd.Watch_In=po.OperID and pidd.CardInID=a.CardInID) OperName
                  ,InTypeID,(select top 1 b.typename from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeName
                    ,(select top 1 b.Remark from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeEvent
              FROM Park_InData a
        ";

        /// <summary>
        /// Lighter variant of the current-entry template with the same placeholders. It leaves out
        /// the card type, card item, operator and entry-type columns and reports paidAmount as a
        /// constant 0. Only GetPrevCarBeforDayIn_DORTATIA uses it.
        /// </summary>
        private const string SQL_GET_CAR_IN_CURR_DORTATIA = @"
            SELECT {1} CardInID,CardNo,ThirdBusinessId,CardMaterial AS CardMaterialID,LicensePlate,InDateTime
                  ,AreaID,ParkTime,PresentTime,TariffID,Charge
                  ,CounterAct,Amount,Remark,Confirmed
                  ,Checked,HasEdit,HwPlate,CarPlace, 0 AS IsOut
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                  ,CarType
                  ,0  AS paidAmount
                    ,PlateColor ,
                (select top 1 pc.DeviceID from Park_InDataDetail pidd,Park_Controller pc 
		                where pidd.InControllerNo=pc.ControllerNo and CardInID=a.CardInID) DeviceID
              FROM Park_InData a
        ";
        //由于入场和入场明细是一体化的，
        private const string SQL_GET_CAR_IN_HISTORY = @"
            SELECT {1} (case when Park_InDataID = 0 then CardInOutID else isnull(Park_InDataID, CardInOutID) end ) AS CardInID,CardNo,ThirdBusinessId,
                    (select top 1 c.CardTypeItemId from Park_CardInfo b 
                    left join Sys_TypeList c on LangID=1 and c.SysType='FuncCardType' and c.ItemID=b.parkcardtypeid
                    where b.CardNo=a.CardNo) CardTypeItemId
                    ,(select top 1 d.ItemId from Park_CardInfo d where d.CardNo=a.CardNo) CardItemId
                  ,CardMaterial AS CardMaterialID,LicensePlate,InDateTime
                  ,AreaID,ParkTime,PresentTime,TariffID,Charge
                  ,CounterAct,Amount,Remark,1 AS Confirmed
                  ,Checked,HasEdit,HwPlate,CarPlace, 1 AS IsOut
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                   ,amount paidAmount, CarType,PlateColor
                  ,(select top 1 pc.DeviceID from Park_InDataDetail pidd,Park_Controller pc 
		                where pidd.InControllerNo=pc.ControllerNo and CardInID=a.Park_InDataID) DeviceID
                  ,(select top 1 po.OperName from Park_InDataDetail pidd,Pub_Operator po 
		                where pidd.Watch_In=po.OperID and pidd.CardInID=a.Park_InDataID) OperName
                  ,InTypeID,(select top 1 b.typename from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeName
                    ,(select top 1 b.Remark from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeEvent
              FROM Park_InOutData a
        ";

        /// <summary>
        /// Same columns as the history template above, but read from Park_InOutData2. Both history
        /// templates derive CardInID as CardInOutID when Park_InDataID is 0 or null, and as
        /// Park_InDataID otherwise. For example, Park_InDataID 0 with CardInOutID 812 yields 812,
        /// while Park_InDataID 77 yields 77. They force Confirmed and IsOut to 1, so
        /// ProcessResultSet reads details from the history detail table, and paidAmount is simply
        /// the row's Amount.
        /// </summary>
        private const string SQL_GET_CAR_IN_HISTORY2 = @"
            SELECT {1} (case when Park_InDataID = 0 then CardInOutID else isnull(Park_InDataID, CardInOutID) end ) AS CardInID,CardNo,ThirdBusinessId,
                    (select top 1 c.CardTypeItemId from Park_CardInfo b 
                    left join Sys_TypeList c on LangID=1 and c.SysType='FuncCardType' and c.ItemID=b.parkcardtypeid
                    where b.CardNo=a.CardNo) CardTypeItemId
                    ,(select top 1 d.ItemId from Park_CardInfo d where d.CardNo=a.CardNo) CardItemId
                  ,CardMaterial AS CardMaterialID,LicensePlate,InDateTime
                  ,AreaID,ParkTime,PresentTime,TariffID,Charge
                  ,CounterAct,Amount,Remark,1 AS Confirmed
                  ,Checked,HasEdit,HwPlate,CarPlace, 1 AS IsOut
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                   ,amount paidAmount, CarType,PlateColor
                  ,(select top 1 pc.DeviceID from Park_InDataDetail pidd,Park_Controller pc 
		                where pidd.InControllerNo=pc.ControllerNo and CardInID=a.Park_InDataID) DeviceID
                  ,(select top 1 po.OperName from Park_InDataDetail pidd,Pub_Operator po 
		                where pidd.Watch_In=po.OperID and pidd.CardInID=a.Park_InDataID) OperName
                  ,InTypeID,(select top 1 b.typename from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeName
                    ,(select top 1 b.Remark from Park_ExceptType b where a.InTypeID=b.TypeID) InTypeEvent
              FROM Park_InOutData2 a
        ";

        //入场明细
        private const string SQL_GET_CAR_IN_DETAIL_CURR = @"
            SELECT {1} a.AutoID,a.CardInID,a.ChargeSeqNo,a.InDateTime,a.InControlAddr
                  ,a.Photo_In,a.InCanvas_In,a.InLicensePlate,a.Watch_In,a.InRemark
                  ,a.OutDateTime,a.OutControlAddr,a.Photo_Out,a.InCanvas_Out,a.OutLicensePlate
                  ,a.Watch_Out,a.OutRemark,a.OutRemarkID,a.Photo_Certificate,a.AreaID
                  ,a.ParkTime,a.ChargeTime,a.PresentTime,a.RecordType,a.Charge
                  ,a.Amount,a.PayType,a.CurrencyID,a.PsamCardNo,a.PayCardNo
                  ,a.IsFree,a.IsCenterCharge,a.StDateTime,a.EndDateTime,a.Charger
                  ,a.ChargeDateTime,a.IsOwner,a.InOutFlag,a.PAutoID,a.InPLCType AS InPLCTypeID
                  ,a.InOutPLCType,a.TollID,a.InControllerNo,a.OutControllerNo,a.ChargeWorkStationNo
                  ,a.IsHandIn,a.IsHandOut,a.IsOffLineIn,a.IsOffLineOut,a.IsRecgPlateIn
                  ,a.IsRecgPlateOut,a.PhotoIsDel,a.PhotoIsSaveLocal,a.Remark,a.ExchangeId
                  ,a.PlatePhoto_In,a.PlatePhoto_Out
                  ,a.PayStatus
                  ,(SELECT CardID FROM Pub_Operator WHERE OperID = a.Watch_In) AS InWatcherCardNo
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'SZPlateType' AND ItemID = a.InPLCType) AS InPLCType
              FROM Park_InDataDetail a
        ";

        /// <summary>
        /// History detail template. It aliases Park_InDataDetailID as CardInID so
        /// DetailDBResultSetProcessor fills InSeqNo the same way for every source. {0} and {1} work
        /// as in the current-detail template. InPLCTypeID keeps the raw plate-type code, and
        /// InPLCType holds its text for the configured language.
        /// </summary>
        private const string SQL_GET_CAR_IN_DETAIL_HISTORY = @"
            SELECT {1} a.AutoID,a.Park_InDataDetailID AS CardInID,a.ChargeSeqNo,a.InDateTime,a.InControlAddr
                  ,a.Photo_In,a.InCanvas_In,a.InLicensePlate,a.Watch_In,a.InRemark
                  ,a.OutDateTime,a.OutControlAddr,a.Photo_Out,a.InCanvas_Out,a.OutLicensePlate
                  ,a.Watch_Out,a.OutRemark,a.OutRemarkID,a.Photo_Certificate,a.AreaID
                  ,a.ParkTime,a.ChargeTime,a.PresentTime,a.RecordType,a.Charge
                  ,a.Amount,a.PayType,a.CurrencyID,a.PsamCardNo,a.PayCardNo
                  ,a.IsFree,a.IsCenterCharge,a.StDateTime,a.EndDateTime,a.Charger
                  ,a.ChargeDateTime,a.IsOwner,a.InOutFlag,a.PAutoID,a.InPLCType AS InPLCTypeID
                  ,a.InOutPLCType,a.TollID,a.InControllerNo,a.OutControllerNo,a.ChargeWorkStationNo
                  ,a.IsHandIn,a.IsHandOut,a.IsOffLineIn,a.IsOffLineOut,a.IsRecgPlateIn
                  ,a.IsRecgPlateOut,a.PhotoIsDel,a.PhotoIsSaveLocal,a.Remark,a.ExchangeId
                  ,a.PlatePhoto_In,a.PlatePhoto_Out
                  ,a.PayStatus
                  ,(SELECT CardID FROM Pub_Operator WHERE OperID = a.Watch_In) AS InWatcherCardNo
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'SZPlateType' AND ItemID = a.InPLCType) AS InPLCType
              FROM Park_InOutDataDetail a
        ";

        /// <summary>
        /// Same as the history detail template but over Park_InOutDataDetail2; only GetCarInDetail
        /// with source type 2 uses it.
        /// </summary>
        private const string SQL_GET_CAR_IN_DETAIL_HISTORY2 = @"
            SELECT {1} a.AutoID,a.Park_InDataDetailID AS CardInID,a.ChargeSeqNo,a.InDateTime,a.InControlAddr
                  ,a.Photo_In,a.InCanvas_In,a.InLicensePlate,a.Watch_In,a.InRemark
                  ,a.OutDateTime,a.OutControlAddr,a.Photo_Out,a.InCanvas_Out,a.OutLicensePlate
                  ,a.Watch_Out,a.OutRemark,a.OutRemarkID,a.Photo_Certificate,a.AreaID
                  ,a.ParkTime,a.ChargeTime,a.PresentTime,a.RecordType,a.Charge
                  ,a.Amount,a.PayType,a.CurrencyID,a.PsamCardNo,a.PayCardNo
                  ,a.IsFree,a.IsCenterCharge,a.StDateTime,a.EndDateTime,a.Charger
                  ,a.ChargeDateTime,a.IsOwner,a.InOutFlag,a.PAutoID,a.InPLCType AS InPLCTypeID
                  ,a.InOutPLCType,a.TollID,a.InControllerNo,a.OutControllerNo,a.ChargeWorkStationNo
                  ,a.IsHandIn,a.IsHandOut,a.IsOffLineIn,a.IsOffLineOut,a.IsRecgPlateIn
                  ,a.IsRecgPlateOut,a.PhotoIsDel,a.PhotoIsSaveLocal,a.Remark,a.ExchangeId
                  ,a.PlatePhoto_In,a.PlatePhoto_Out
                  ,a.PayStatus
                  ,(SELECT CardID FROM Pub_Operator WHERE OperID = a.Watch_In) AS InWatcherCardNo
                  ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'SZPlateType' AND ItemID = a.InPLCType) AS InPLCType
              FROM Park_InOutDataDetail2 a
        ";

        /// <summary>
        /// Current-entry template with the configured language and no row limit. The string is
        /// formatted again on every read rather than cached.
        /// </summary>
        private string SqlGetCurrCarIn
        {
		    get
		    {
                return String.Format(SQL_GET_CAR_IN_CURR, Config.LangID, string.Empty);
		    }
		}

	    /// <summary>
	    /// History-entry template with no row limit; GetHistorySql and GetCarIn build on it.
	    /// </summary>
	    private string SqlGetHistoryCarIn
        {
		    get
		    {
                return String.Format(SQL_GET_CAR_IN_HISTORY, Config.LangID, string.Empty);
		    }
		}

        /// <summary>
        /// Unlimited current detail template, used by GetCurrCarInDetailList to load every detail
        /// of one entry.
        /// </summary>
        private string SqlGetCurrCarInDetail
        {
            get
            {
                return String.Format(SQL_GET_CAR_IN_DETAIL_CURR, Config.LangID, string.Empty);
            }
	    }

        /// <summary>
        /// Unlimited history detail template, used by GetHistoryCarInDetailList.
        /// </summary>
        private string SqlGetHistoryCarInDetail
        {
		    get
		    {
                return String.Format(SQL_GET_CAR_IN_DETAIL_HISTORY, Config.LangID, string.Empty);
		    }
        }

        /// <summary>
        /// The TOP 1 variants combine with SQL_ORDER_BY (InDateTime DESC) so the query returns only
        /// the newest matching entry.
        /// </summary>
        private string SqlGetCurrLastCarIn
        {
            get
            {
                return String.Format(SQL_GET_CAR_IN_CURR, Config.LangID, "TOP 1");
            }
        }

        /// <summary>
        /// TOP 1 history template, the fallback for the GetLastCarIn lookups when the current table
        /// has no match.
        /// </summary>
        private string SqlGetHistoryLastCarIn
        {
            get
            {
                return String.Format(SQL_GET_CAR_IN_HISTORY, Config.LangID, "TOP 1");
            }
        }

        /// <summary>
        /// TOP 1 current detail template. The detail lookups by plate, by AutoID and by upload
        /// status all build on it, so each returns at most one row.
        /// </summary>
        private string SqlGetCurrLastCarInDetail
        {
            get
            {
                return String.Format(SQL_GET_CAR_IN_DETAIL_CURR, Config.LangID, "TOP 1");
            }
        }

        private string SqlGetHistoryLastCarInDetail
        {
            get
            {
                return String.Format(SQL_GET_CAR_IN_DETAIL_HISTORY, Config.LangID, "TOP 1");
            }
        }

        /// <summary>
        /// 这是实现接口方法，用于DBHelper，处理数据记录集
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            CarInModel item = new CarInModel();

            // The CardInID column fills three fields: SeqNo as a number, CardInID as its text, and
            // CardInOutID. If it is null, none of them is set, and the detail lookup at the end
            // uses whatever SeqNo already holds.
            if (DBNull.Value != row["CardInID"])
            {
                item.SeqNo = Convert.ToInt64(row["CardInID"]);
                item.CardInID = item.SeqNo.ToString();
                item.CardInOutID = Convert.ToInt64(row["CardInID"]);
            }

            // ThirdBusinessId, OperName and paidAmount are checked for existence before reading.
            // Every other column is read by name, and DataRow throws ArgumentException for an
            // unknown column, so each query mapped here must select them.
            if (row.Table != null && row.Table.Columns.Contains("ThirdBusinessId"))
            {
                if (DBNull.Value != row["ThirdBusinessId"])
                {
                    item.ThirdBusinessId = Convert.ToString(row["ThirdBusinessId"]);
                }
            }
          
            if (DBNull.Value != row["CardNo"])
            {
                item.CardNo = Convert.ToString(row["CardNo"]);
            }
            if (DBNull.Value != row["CardTypeItemId"])
            {
                item.CardTypeItemId = Convert.ToString(row["CardTypeItemId"]);
            }
            if (DBNull.Value != row["CardItemId"])
            {
                item.CardItemId = Convert.ToString(row["CardItemId"]);
            }
            if (DBNull.Value != row["LicensePlate"])
            {
                item.LicensePlate = Convert.ToString(row["LicensePlate"]);
            }
            if (DBNull.Value != row["PlateColor"])
            {
                item.PlateColor = Convert.ToString(row["PlateColor"]);
            }
            // When no color is stored, one is computed from the plate by CarUtil.GetPlateColor.
            // This has to come after LicensePlate is read.
            if (string.IsNullOrEmpty(item.PlateColor))
            {
                item.PlateColor = CarUtil.GetPlateColor(item.LicensePlate);
            }

            // InDate stays at its default when the entry time is null; GetCarInDetail later
            // matches details to entries on this same InDateTime column.
            if (DBNull.Value != row["InDateTime"])
            {
                item.InDate = Convert.ToDateTime(row["InDateTime"]);
            }

            if (DBNull.Value != row["DeviceID"])
            {
                item.DeviceID = Convert.ToString(row["DeviceID"]);
            }
           

            if (DBNull.Value != row["AreaID"])
            {
                item.AreaID = Convert.ToInt32(row["AreaID"]);
            }

            if (DBNull.Value != row["Area"])
            {
                item.Area = Convert.ToString(row["Area"]);
            }

            // The history templates force Confirmed to 1, so exited records always map as
            // confirmed.
            if (DBNull.Value != row["Confirmed"])
            {
                item.Confirmed = Convert.ToBoolean(row["Confirmed"]);
            }

            if (DBNull.Value != row["HWPlate"])
            {
                item.HWPlate = Convert.ToString(row["HWPlate"]);
            }

            if (DBNull.Value != row["CarPlace"])
            {
                item.CarPlace = Convert.ToString(row["CarPlace"]);
            }

            // CarDot is computed from the card number and the plate, so it must stay after both
            // are read; either may still be null here.
            item.CarDot = CarUtil.GetCarDot(item.CardNo, item.LicensePlate);

            // IsOut comes from the template constant, 0 for current and 1 for history, and it
            // decides which detail table is queried below.
            if (DBNull.Value != row["IsOut"])
            {
                item.IsOut = Convert.ToBoolean(row["IsOut"]);
            }

            if (DBNull.Value != row["Remark"])
            {
                item.Remark = Convert.ToString(row["Remark"]);
            }

            // OperName is checked for existence like ThirdBusinessId, because the lighter template
            // does not select it.
            if (row.Table != null && row.Table.Columns.Contains("OperName"))
            {
                if (DBNull.Value != row["OperName"])
                {
                    item.OperName = Convert.ToString(row["OperName"]);
                }
            }

            if (DBNull.Value != row["HasEdit"])
            {
                item.HasEdit = Convert.ToBoolean(row["HasEdit"]);
            }

            if (DBNull.Value != row["InTypeID"])
            {
                item.InTypeID = Convert.ToInt32(row["InTypeID"]);
            }
            if (DBNull.Value != row["InTypeName"])
            {
                item.InTypeName = Convert.ToString(row["InTypeName"]);
            }
            if (DBNull.Value != row["InTypeEvent"])
            {
                item.InTypeEvent = Convert.ToString(row["InTypeEvent"]);
            }

            // Each mapped entry runs one more detail query. History details are matched on
            // Park_InDataDetailID = SeqNo and current details on CardInID = SeqNo.
            if (item.IsOut)
            {
                item.CarInDetails = GetHistoryCarInDetailList(item.SeqNo);
            }
            else
            {
                item.CarInDetails = GetCurrCarInDetailList(item.SeqNo);
            }

            // A missing or null paidAmount column gives 0. For current rows it is the sum of paid
            // charges; for history rows it is the record's own Amount.
            item.PaidAmount = row.Table != null && row.Table.Columns.Contains("paidAmount") && DBNull.Value != row["paidAmount"] ? Convert.ToDecimal(row["paidAmount"]) : 0;

            return item;
        }

		/// <summary>
		/// 获取车辆入场记录
		/// </summary>
		/// <param name="seqNo">入场序列号</param>
		public CarInModel GetCarIn(long seqNo)
		{
			// Tries the current table by CardInID first, then falls back to the history table
			// matched on Park_InDataID. seqNo is a long, so it goes into the SQL unquoted.
			var carInModels = DBAccessor.Query<CarInModel>(SqlGetCurrCarIn + string.Format(" WHERE a.CardInID = {0}", seqNo), this, 0);
			if(carInModels == null || carInModels.Count == 0)
			{
				carInModels = DBAccessor.Query<CarInModel>(SqlGetHistoryCarIn + string.Format(" WHERE a.Park_InDataID = {0}", seqNo), this, 0);
			}

			// Returns null when both lookups find nothing, otherwise the first mapped row.
			return (carInModels == null || carInModels.Count == 0) ? null : carInModels[0];
		}

	   /// <summary>
		/// 获取某卡号最后一次车辆入场记录
		/// </summary>
		/// <param name="cardNo">卡号</param>
		public CarInModel GetLastCarInByCardNo(string cardNo)
		{
			// TOP 1 plus ORDER BY InDateTime DESC picks the card's newest current entry. The
			// history table is consulted only when no current entry exists. The card number passes
			// through SqlUtil.GetValue4SqlServer before going inside the quotes.
			var carInModels = DBAccessor.Query<CarInModel>(SqlGetCurrLastCarIn + string.Format(" WHERE a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(cardNo)) + SQL_ORDER_BY, this, 0);
			if (carInModels == null || carInModels.Count == 0)
			{
				carInModels = DBAccessor.Query<CarInModel>(SqlGetHistoryLastCarIn + string.Format(" WHERE a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(cardNo)) + SQL_ORDER_BY, this, 0);
			}
			return (carInModels == null || carInModels.Count == 0) ? null : carInModels[0];
		}

		/// <summary>
		/// 获取某用户最后一次车辆入场记录
		/// </summary>
		/// <param name="userNo">用户编号</param>
		public CarInModel GetLastCarInByUserNo(string userNo)
		{
			// Same newest-first fallback, but matching any card whose Pub_CardInfo row has this
			// UserNo.
			var carInModels = DBAccessor.Query<CarInModel>(SqlGetCurrLastCarIn + string.Format(" WHERE a.CardNo IN (SELECT CardNo FROM Pub_CardInfo WHERE UserNo = '{0}')", SqlUtil.GetValue4SqlServer(userNo)) + SQL_ORDER_BY, this, 0);
			if (carInModels == null || carInModels.Count == 0)
			{
				carInModels = DBAccessor.Query<CarInModel>(SqlGetHistoryLastCarIn + string.Format(" WHERE a.CardNo IN (SELECT CardNo FROM Pub_CardInfo WHERE UserNo = '{0}')", SqlUtil.GetValue4SqlServer(userNo)) + SQL_ORDER_BY, this, 0);
			}

			return (carInModels == null || carInModels.Count == 0) ? null : carInModels[0];
		}

		/// <summary>
		/// 获取某车牌号最后一次车辆入场记录
		/// </summary>
		/// <param name="licensePlate">车牌号</param>
		public CarInModel GetLastCarInByLicensePlate(string licensePlate)
		{
			// Same newest-first fallback, matching the plate exactly.
			var carInModels = DBAccessor.Query<CarInModel>(SqlGetCurrLastCarIn + string.Format(" WHERE a.LicensePlate = '{0}'", SqlUtil.GetValue4SqlServer(licensePlate)) + SQL_ORDER_BY, this, 0);
			if (carInModels == null || carInModels.Count == 0)
			{
				carInModels = DBAccessor.Query<CarInModel>(SqlGetHistoryLastCarIn + string.Format(" WHERE a.LicensePlate = '{0}'", SqlUtil.GetValue4SqlServer(licensePlate)) + SQL_ORDER_BY, this, 0);
			}

			return (carInModels == null || carInModels.Count == 0) ? null : carInModels[0];
		}

		/// <summary>
		/// 获取某卡号当场车辆入场记录
		/// </summary>
		/// <param name="cardNo">卡号</param>
		public CarInModel GetCurrCarInByCardNo(string cardNo)
		{
			// No TOP clause here. Every current entry for the card is mapped, each with its own
			// detail query, and only the first after sorting newest-first is returned. History is
			// not searched.
			var carInModels = DBAccessor.Query<CarInModel>(SqlGetCurrCarIn + string.Format(" WHERE a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(cardNo)) + SQL_ORDER_BY, this, 0);

			return (carInModels == null || carInModels.Count == 0) ? null : carInModels[0];
		}

		/// <summary>
		/// 获取某用户名当场车辆入场记录
		/// </summary>
		/// <param name="userNo">用户编号</param>
		public CarInModel GetCurrCarInByUserNo(string userNo)
		{
			// Current table only, for cards owned by the user; the value is formatted through
			// GetFieldValueSql rather than SqlUtil.
			var carInModels = DBAccessor.Query<CarInModel>(SqlGetCurrCarIn + string.Format(" WHERE a.CardNo IN (SELECT CardNo FROM Pub_CardInfo WHERE UserNo = '{0}')", GetFieldValueSql(userNo)) + SQL_ORDER_BY, this, 0);

			return (carInModels == null || carInModels.Count == 0) ? null : carInModels[0];
		}

		/// <summary>
		/// 获取某车牌号当场车辆入场记录
		/// </summary>
		/// <param name="licensePlate">车牌号</param>
		public CarInModel GetCurrCarInByLicensePlate(string licensePlate)
		{
			// Current table only, exact plate match, newest first, no row limit.
			var carInModels = DBAccessor.Query<CarInModel>(SqlGetCurrCarIn + string.Format(" WHERE a.LicensePlate = '{0}'", GetFieldValueSql(licensePlate)) + SQL_ORDER_BY, this, 0);


            return (carInModels == null || carInModels.Count == 0) ? null : carInModels[0];
		}

        /// <summary>
        /// 获取当前车辆报表
        /// </summary>
        public List<CarInModel> GetCurrCarInList(CarInConditionModel condition)
        {
            StringBuilder sql = new StringBuilder();
            // When TopCount is set it becomes "top N", so 50 gives "SELECT top 50 CardInID…". A
            // null condition means no limit, and GetWhere then returns just WHERE 1=1. The
            // templates end in whitespace, which separates FROM … a from the appended WHERE. No
            // ORDER BY is added here.
            sql.AppendFormat(SQL_GET_CAR_IN_CURR, Config.LangID, condition != null && condition.TopCount.HasValue ? "top " + condition.TopCount : string.Empty);
            sql.Append(GetWhere(condition, false));

            return DBAccessor.Query<CarInModel>(sql.ToString(), this, 0);
        }

        /// <summary>
        /// 获取历史车辆报表
        /// </summary>
        public List<CarInModel> GetHistoryCarInList(CarInConditionModel condition)
        {
            // condition must not be null: GetHistorySql reads its out-date fields directly, even
            // though GetWhere itself accepts null.
            string sql = GetHistorySql(condition);
            sql += SQL_ORDER_BY;
            return DBAccessor.Query<CarInModel>(sql, this, 0);
        }

        /// <summary>
        /// 获取车辆报表
        /// </summary>
        public List<CarInModel> GetCarInList(CarInConditionModel condition)
        {
            string currSql = string.Empty;
            string sql = string.Empty;

            // Current entries are filtered only when no leave-time bound is given. With either
            // out-date set, only history rows are queried.
            if (DateUtil.IsEmpty(condition.OutDateStart) && DateUtil.IsEmpty(condition.OutDateEnd))
            {
                //增加离场时间的查询之后，导致当前车辆表中的数据也导出。
                //因此，如果包括离场时间查询时，不需要查询当前车辆表中的数据
                currSql = SqlGetCurrCarIn + GetWhere(condition, false);
            }

            string historySql = GetHistorySql(condition);

            // Without a current part, the history query is sorted on its own. Otherwise both
            // selects are combined with UNION and given one trailing ORDER BY.
            if (string.IsNullOrEmpty(currSql))
            {
                sql = historySql;
                sql += SQL_ORDER_BY;
            }
            else
            {
                sql = string.Format("({0}) UNION ({1}) {2}", currSql, historySql,SQL_ORDER_BY);
            }

            return DBAccessor.Query<CarInModel>(sql, this, 0);
        }

        /// <summary>
        /// 获取跨天未离场的入场数据
        /// 当前日期： yyyy-MM-dd HH:mm:ss
        /// 获取数据范围：yyyy-MM-dd(yesterday) 00:00:00 ~ 当前日期
        /// </summary>
        public List<CarInModel> GetAcrossDayNotLeaveData()
        {
            // The range runs from midnight yesterday up to, but not including, midnight today. A
            // call at 14:00 on day D covers D−1 from 00:00:00 until D at 00:00:00, so entries made
            // earlier today are not included.
            DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            DateTime yesterday = today.AddDays(-1);

            // InDateTime is compared as CONVERT style-120 text (yyyy-mm-dd hh:mi:ss). That string
            // comparison orders correctly only if DateUtil.Format produces the same layout.
            string caSql = string.Format("{0} WHERE CONVERT(varchar,a.InDateTime,120) >= '{1}' AND CONVERT(varchar,a.InDateTime,120) < '{2}'", 
                this.SqlGetCurrCarIn , DateUtil.Format(yesterday), DateUtil.Format(today));

            return DBAccessor.Query<CarInModel>(caSql, this, 0);
        }

        /// <summary>
        /// 获取已入场的车牌号
        /// </summary>
        public string[] GetLicensePlatesIn()
        {
            // Returns every non-empty plate currently in the entry table; repeated plates are not
            // merged.
            return DBAccessor.QueryArray<string>("SELECT LicensePlate FROM Park_InData WHERE LicensePlate IS NOT NULL AND LicensePlate <> ''", 0);
        }

        /// <summary>
        /// 获取昨天的在车数据
        /// </summary>
        public List<CarInModel> GetPrevCarIn()
        {
            // The window is the last 24 hours up to the moment of the call, not the previous
            // calendar day. Only rows whose SendFlag is still null are returned, oldest first.
            string sql = string.Format(SQL_GET_CAR_IN_CURR, Config.LangID, string.Empty);
            sql = string.Format("{0} where InDateTime>='{1}' and InDateTime<'{2}' and SendFlag is null order by InDateTime asc"
                , sql, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            return DBAccessor.Query<CarInModel>(sql, this, 0);
        }

        /// <summary>
        /// 带上数量限制获取昨天的在车数据
        /// </summary>
        public List<CarInModel> GetPrevCarBeforDayIn(int dataCount)
        {
            // dataCount goes straight into the TOP clause, so 100 gives "Top (100)". The filter
            // and ordering match GetPrevCarIn.
            string sql = string.Format(SQL_GET_CAR_IN_CURR, Config.LangID, "Top (" + dataCount + ")");
            sql = string.Format("{0} where InDateTime>='{1}' and InDateTime<'{2}' and SendFlag is null order by InDateTime asc"
                , sql, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            return DBAccessor.Query<CarInModel>(sql, this, 0);
        }
        /// <summary>
        /// 按照任务要求，获取入场数据，(当天数据，完善原来的逻辑，后续可继续按照这个逻辑进行修改)
        /// </summary>
        public List<CarInModel> GetCarInListByTask(MQCommandGetTaskModel task, int sourceType, int count, DateTime? startDate, DateTime? endDate)
        {
            // A null task yields an empty list without touching the database.
            if (task == null)
                return new List<CarInModel>();
            StringBuilder condition;
            string sql;
            #region 获取任务明细
            // Only when task.Status is 0 is the full matching set first registered as temp data
            // for this task. With any other status, the temp data already stored is used as is.
            if (task.Status == 0)
            {
                condition = new StringBuilder();
                sql = "";
                var syncTaskBusiness = new SyncTaskBusiness();
                #region 条件
                // WHERE 1=1 lets each optional filter start with "and".
                condition.Append(" where 1=1 ");
                //根据时间生成明细
                if (startDate.HasValue)
                {
                    // Dates are written with milliseconds. The start is inclusive and the end
                    // exclusive, and either bound may be absent.
                    condition.AppendFormat(" and a.InDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }
                if (endDate.HasValue)
                {
                    condition.AppendFormat(" and a.InDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }
                // sourceType 0 is the current table, 1 the history table, and 2 the second history
                // table. Any other value registers nothing.
                switch (sourceType)
                {
                    case 0: //当前
                        // string.Format runs over the template plus the condition, so braces in
                        // the condition would be read as placeholders. The date text used here
                        // contains none. {1} is a single space, so there is no TOP and every
                        // matching row is selected.
                        sql = string.Format(SQL_GET_CAR_IN_CURR + condition, Config.LangID, " ");
                        // The select text is passed with the table name and the key column. Any
                        // nonzero result stops the call with an exception carrying the task id and
                        // the error code.
                        var currentResult = syncTaskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InData", "CardInId", sql);
                        if (currentResult != 0)
                        {
                            throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, currentResult));
                        }
                        break;
                    case 1: //历史
                        sql = string.Format(SQL_GET_CAR_IN_HISTORY + condition, Config.LangID, " ");
                        var historyResult = syncTaskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InOutData", "CardInId", sql);
                        if (historyResult != 0)
                        {
                            throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, historyResult));
                        }
                        break;
                    case 2: //历史2
                        sql = string.Format(SQL_GET_CAR_IN_HISTORY2 + condition, Config.LangID, " ");
                        var history2Result = syncTaskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InOutData2", "CardInId", sql);
                        if (history2Result != 0)
                        {
                            throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, history2Result));
                        }
                        break;
                }
                #endregion
            }
            #endregion
            // Second phase: the filters are rebuilt from scratch, whatever the status was.
            condition = new StringBuilder();
            sql = "";
            #region 条件
            condition.Append(" where 1 =1 ");
            // Rows come back only while a Pub_MQCommandGetTask row with this AutoId exists.
            condition.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQCommandGetTask WHERE AutoId = {0}) ", task.AutoID);
            if (startDate.HasValue)
            {
                condition.AppendFormat(" and a.InDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }
            if (endDate.HasValue)
            {
                condition.AppendFormat(" and a.InDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }
            switch (sourceType)
            {
                case 0:
                    // A row is kept only if its id, cast to varchar(50), appears in this task's
                    // temp data for the same table. The current table matches on CardInId, and the
                    // history tables on CardInOutId.
                    condition.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InData' and recordId = cast(a.CardInId as varchar(50)) ) ", task.AutoID);
                    // count limits the batch, so 200 gives "Top 200". There is no ORDER BY, so the
                    // server decides which matching rows fill the batch.
                    sql = string.Format(SQL_GET_CAR_IN_CURR + condition, Config.LangID, "Top " + count);
                    break;
                case 1:
                    condition.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InOutData' and recordId = cast(a.CardInOutId as varchar(50)) ) ", task.AutoID);
                    sql = string.Format(SQL_GET_CAR_IN_HISTORY + condition, Config.LangID, "Top " + count);
                    break;
                case 2:
                    condition.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InOutData2' and recordId = cast(a.CardInOutId as varchar(50)) ) ", task.AutoID);
                    sql = string.Format(SQL_GET_CAR_IN_HISTORY2 + condition, Config.LangID, "Top " + count);
                    break;
            }
            #endregion
            return DBAccessor.Query<CarInModel>(sql, this, 0);

        }
        /// <summary>
        /// 按照ids获取入场数据
        /// </summary>
        public List<CarInModel> GetCarInListByIds(MQCommandGetTaskModel task, int sourceType, List<string> recordIds)
        {
            // A null or empty id list yields an empty list without a query.
            if (recordIds == null || recordIds.Count == 0)
                return new List<CarInModel>();
            var recordSplit = new string[] { };
            //处理分区操作,取最新值
            var newRecordId = new List<string>();
            foreach (var recordId in recordIds)
            {
                // Ids may carry prefixes joined by underscores, and only the last segment is kept,
                // if it parses as a long. For example, "p2_1024" and "1024" both give 1024, while
                // "x_abc" is dropped. The IN lists below therefore contain only numeric text.
                recordSplit = recordId.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                long parsedId;
                if (recordSplit.Length > 0 && long.TryParse(recordSplit[recordSplit.Length - 1], out parsedId))
                {
                    newRecordId.Add(recordSplit[recordSplit.Length - 1]);
                }
            }

            StringBuilder condition;
            string sql;
            #region 获取任务明细
            // Same two-phase scheme as GetCarInListByTask, except the rows registered are limited
            // to the parsed ids rather than to a date range.
            if (task.Status == 0)
            {
                condition = new StringBuilder();
                sql = "";
                var syncTaskBusiness = new SyncTaskBusiness();

                switch (sourceType)
                {
                    case 0: //当前
                        // Current rows are registered by CardInId. The history tables filter on
                        // CardInOutId but register with "CardInId" as the key name.
                        condition.AppendFormat(" where a.CardInId in ({0}) ", string.Join(",", newRecordId));
                        sql = string.Format(SQL_GET_CAR_IN_CURR + condition, Config.LangID, " ");
                        var currentResult = syncTaskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InData", "CardInId", sql);
                        if (currentResult != 0)
                        {
                            throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, currentResult));
                        }
                        break;
                    case 1: //历史
                        condition.AppendFormat(" where a.CardInOutId in ({0}) ", string.Join(",", newRecordId));
                        sql = string.Format(SQL_GET_CAR_IN_HISTORY + condition, Config.LangID, " ");
                        var historyResult = syncTaskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InOutData", "CardInId", sql);
                        if (historyResult != 0)
                        {
                            throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, historyResult));
                        }
                        break;
                    case 2: //历史2
                        condition.AppendFormat(" where a.CardInOutId in ({0}) ", string.Join(",", newRecordId));
                        sql = string.Format(SQL_GET_CAR_IN_HISTORY2 + condition, Config.LangID, " ");
                        var history2Result = syncTaskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_InOutData2", "CardInId", sql);
                        if (history2Result != 0)
                        {
                            throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, history2Result));
                        }
                        break;
                }

            }
            #endregion
            // The second phase requires both the id list and the task's temp data to match. There
            // is no TOP, so every listed id that passes is returned.
            condition = new StringBuilder();
            sql = "";
            #region 条件
            switch (sourceType)
            {
                case 0:
                    condition.AppendFormat(" where a.CardInId in ({0}) ", string.Join(",", newRecordId));
                    condition.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InData' and recordId = cast(a.CardInId as varchar(50)) ) ", task.AutoID);
                    sql = string.Format(SQL_GET_CAR_IN_CURR + condition, Config.LangID, "");
                    break;
                case 1:
                    condition.AppendFormat(" where a.CardInOutId in ({0}) ", string.Join(",", newRecordId));
                    condition.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InOutData' and recordId = cast(a.CardInOutId as varchar(50)) ) ", task.AutoID);
                    sql = string.Format(SQL_GET_CAR_IN_HISTORY + condition, Config.LangID, "");
                    break;
                case 2:
                    condition.AppendFormat(" where a.CardInOutId in ({0}) ", string.Join(",", newRecordId));
                    condition.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InOutData2' and recordId = cast(a.CardInOutId as varchar(50)) ) ", task.AutoID);
                    sql = string.Format(SQL_GET_CAR_IN_HISTORY2 + condition, Config.LangID, "");
                    break;
            }
            #endregion
            return DBAccessor.Query<CarInModel>(sql, this, 0);

        }
        /// <summary>
        /// 按照条件获取入场车辆数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="days"></param>
        public List<CarInModel> GetUploadCarIn(int dataCount, int days)
		{
			// HasSend null or 0 counts as not yet sent. When days is above 0, only entries newer
			// than now minus that many days are kept: days 3 at noon keeps entries from noon three
			// days earlier onward. Zero or negative days applies no date limit. Rows come oldest
			// first.
			string sql = string.Format(SQL_GET_CAR_IN_CURR, Config.LangID, "Top (" + dataCount + ")");
			sql = sql + " where isnull(HasSend,0)=0";
			if (days > 0)
			{
				sql = string.Format("{0} and InDateTime>='{1}'", sql, DateTime.Now.AddDays(-days).ToString("yyyy-MM-dd HH:mm:ss"));
			}
			sql = sql + " order by InDateTime asc";

			return DBAccessor.Query<CarInModel>(sql, this, 0);
		}

        /// <summary>
        /// 获取car_in表指定字段为null的数据
        /// </summary>
        public List<CarInModel> GetParkInDataByNullField(int dataCount, string field)
        {
            // Default range: from 48 months before now up to now.
            return GetParkInDataByNullField(dataCount, field, DateTime.Now.AddMonths(-48), DateTime.Now);
        }

        /// <summary>
        /// 获取car_in表指定字段为null的数据
        /// </summary>
        public List<CarInModel> GetParkInDataByNullField(int dataCount, string field, DateTime startTime, DateTime endTime)
        {
            // field is wrapped by QuoteColumnName, so "a.SendFlag" becomes [a].[SendFlag]. The
            // start is inclusive and the end exclusive, and at most dataCount rows come back,
            // oldest first.
            string caSql = string.Format(SQL_GET_CAR_IN_CURR, Config.LangID, "Top (" + dataCount + ")");

            caSql = string.Format("{0} where InDateTime>='{1}' and InDateTime<'{2}' and {3} is null order by InDateTime asc"
                , caSql, startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"), QuoteColumnName(field));
          

            return DBAccessor.Query<CarInModel>(caSql, this, 0);
        }
         /// <summary>
        /// 获取car_in表指定字段为指定值的数据
        /// </summary>
        public List<CarInModel> GetParkInDataByField(int dataCount, string field,string fieldValue, DateTime startTime, DateTime endTime)
        {
            // fieldValue has its quotes doubled and is compared as a quoted text literal. The
            // column is bracketed as in GetParkInDataByNullField.
            string caSql = string.Format(SQL_GET_CAR_IN_CURR, Config.LangID, "Top (" + dataCount + ")");

            caSql = string.Format("{0} where InDateTime>='{1}' and InDateTime<'{2}' and {3}='{4}' order by InDateTime asc"
                , caSql, startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"), QuoteColumnName(field), EscapeSqlValue(fieldValue));


            return DBAccessor.Query<CarInModel>(caSql, this, 0);
        }
		/// <summary>
		/// 按项目号更新停车场服务的入场车辆停车场编号
		/// </summary>
		public bool UpdateParkInItemId(Dictionary<string, string> list)
		{
			// A null or empty dictionary returns true without running any SQL.
			if (list == null || list.Count < 1) return true;
			string sql = "";
          
			// Each key is the upload GUID and each value the CardInID. Every pair adds an insert
			// guarded by IF NOT EXISTS, so a CardInID that already has a row keeps its GUID. All
			// statements run as one batch.
			foreach (var item in list)
			{
				sql += (string.Format(@" IF not exists(select top 1 1 from Park_UploadParkInOutGuID WHERE CardInID = '{0}') 
                        INSERT Park_UploadParkInOutGuID (CardInID, UpLoadGuID) VALUES('{0}', '{1}') ;",
                        EscapeSqlValue(item.Value), EscapeSqlValue(item.Key)));
			}
			DBAccessor.ExecuteNonQuery(sql);

			// Returns true whatever the number of affected rows.
			return true;
		}

		
		/// <summary>
		/// 获取昨天的在车数据
		/// </summary>
		public List<CarInModel> GetPrevCarBeforDayIn_DORTATIA(int dataCount)
		{
			// Same 24-hour, SendFlag-null filter and ordering as GetPrevCarBeforDayIn, but on the
			// lighter template.
			string sql = string.Format(SQL_GET_CAR_IN_CURR_DORTATIA, Config.LangID, "Top (" + dataCount + ")");
			sql = string.Format("{0} where InDateTime>='{1}' and InDateTime<'{2}' and SendFlag is null order by InDateTime asc"
				, sql, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

			return DBAccessor.Query<CarInModel>(sql, this, 0);
		}
        /// <summary>
        /// 获取最近1天修改了车牌号的车辆入场数据
        /// </summary>
        public List<CarInModel> GetPlateEditCarInList()
        {
            // Selects current entries whose plate was edited in the last 24 hours and that have an
            // editing operator recorded. There is no row limit.
            string sql = string.Format(SQL_GET_CAR_IN_CURR, Config.LangID, string.Empty);//取出当前
            sql = string.Format("{0} where PlateEditDateTIme>='{1}' and PlateEditDateTIme<'{2}' and PlateEditOperID is not null order by InDateTime asc"
                , sql, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));//取昨天和今天数据

            return DBAccessor.Query<CarInModel>(sql, this, 0);
        }
		/// <summary>
		/// 更新昨日车辆入场数据的发布标记
		/// （当数据修改标记生效，更新为待上传）
		/// </summary>
		/// <param name="carNo">车牌</param>
		/// <param name="carInDate">车辆入场时间</param>
		public bool UpdateUploadPrevCarInData(string carNo, string carInDate)
		{
			// Matches the plate and an entry time equal to carInDate to the second (DATEDIFF in
			// seconds is 0). carInDate is text for SQL Server to convert. Returns true when any
			// row changed.
			string sql = string.Format("Update Park_InData set SendFlag=1 where LicensePlate='{1}' and datediff(second,InDateTime,'{0}') = 0 "
				, EscapeSqlValue(carInDate), EscapeSqlValue(carNo));

			return DBAccessor.ExecuteNonQuery(sql) != 0;
		}

		/// <summary>
		/// 初始化移动端数据上传状态
		/// </summary>
		public bool InitializeUploadStatus(string projectFlag, DateTime beginDate, DateTime endDate)
		{
			// The parameter array is sized to four before the parameters are added. @success is
			// declared as an Int32 output, and the procedure gets a 300-second command timeout.
			DBAccessor.CreateParameters(4);
			DBAccessor.AddParameters(0, "@projectFlag", projectFlag);
			DBAccessor.AddParameters(1, "@beginDate", beginDate.ToString("yyyy-MM-dd HH:mm:ss"));
			DBAccessor.AddParameters(2, "@endDate", endDate.ToString("yyyy-MM-dd HH:mm:ss"));
			DBAccessor.AddParameters(3, "@success", DbType.Int32, ParameterDirection.Output);
			DBAccessor.CommandTimeout = 300;

			int result = DBAccessor.ExecuteProcedureWithOutput<int>("spInitializeDataSync");

			// A result of 0 is treated as success.
			return result == 0;
		}
		/// <summary>
		///按字段表更新指定车牌和车辆入场时间的入场车辆数据上传标志
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="carNo">车牌</param>
		/// <param name="carInDate">车辆入场时间</param>
		public bool UpdateParkInDataUploadField(string field, string carNo, string carInDate)
		{
            // Sets the named flag column to 1 on entries matching the plate and, to the second,
            // the entry time; the column name is bracketed first.
            string sql = string.Format("Update Park_InData set {2}=1 where datediff(second,InDateTime,'{0}')=0 and LicensePlate='{1}'", EscapeSqlValue(carInDate), EscapeSqlValue(carNo), QuoteColumnName(field));
            return DBAccessor.ExecuteNonQuery(sql) != 0;
        }
        /// <summary>
        /// 按字段更新INDATA数据，按ID更新数据
        /// </summary>
        public bool UpdateParkInData(string field,string fieldValue, string CardInID)
        {
            // The value is written as a quoted text literal, and CardInID is compared as text,
            // leaving conversion to SQL Server.
            string sql = string.Format("update Park_InData set {0}='{1}' where CardInID='{2}'", QuoteColumnName(field), EscapeSqlValue(fieldValue), EscapeSqlValue(CardInID));
            return DBAccessor.ExecuteNonQuery(sql) != 0;
        }
       /// <summary>
       /// 按字段跟新通道表数据，inOutType 0 in 1out
       /// </summary>
        public bool UpdateParkInDataDetail(string field, string fieldValue, string CardInID, string inOutType)
        {
            string sql = string.Empty;
            // inOutType "0" updates the current detail table by CardInID. Any other value, not
            // only "1", updates both history detail tables by CardInOutID in one batch. Returns
            // true when the reported count is above 0.
            if (string.Equals(inOutType, "0"))//in
                sql = string.Format("update Park_InDataDetail set {0}='{1}' where CardInID='{2}'", QuoteColumnName(field), EscapeSqlValue(fieldValue), EscapeSqlValue(CardInID));
            else//out
                sql = string.Format("update Park_InOutDataDetail set {0}='{1}' where CardInOutID='{2}' update Park_InOutDataDetail2 set {0}='{1}' where CardInOutID='{2}'", QuoteColumnName(field), EscapeSqlValue(fieldValue), EscapeSqlValue(CardInID));
            
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }
		/// <summary>
		/// 获取已修改车牌号的车辆入场数据
		/// </summary>
		public List<CarInModel> GetModifyCarPlateRecordList(int dataCount)
		{
			// Selects current entries from the last 24 hours that were edited (HasEdit=1, or
			// OperMemo containing the fixed phrase) and whose HasSend is still null. Rows come
			// oldest first, at most dataCount.
			string sql = string.Format(SQL_GET_CAR_IN_CURR, Config.LangID, "Top (" + dataCount + ")");//取出当前
			sql = string.Format("{0} where InDateTime>='{1}' and InDateTime<'{2}' and (HasEdit=1 or OperMemo like '%修改了车牌号%' ) and HasSend is null order by InDateTime asc"
				, sql, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));//取昨天和今天数据

			return DBAccessor.Query<CarInModel>(sql, this, 0);
		}

        /// <summary>
        /// 更新指定车牌和车辆入场时间的入场车辆车牌号已上传状态
        /// </summary>
        /// <param name="carPlate">车牌</param>
        /// <param name="cardInID">车辆入场ID</param>
        public bool UpdateCarModifyPlateUpLoadStatus(string carPlate, string cardInID)
        {
            // Both CardInID and the plate must match before HasSend is set to 1.
            string sql = string.Format("Update Park_InData set HasSend=1 where CardInID='{0}' and LicensePlate='{1}'", EscapeSqlValue(cardInID), EscapeSqlValue(carPlate));

            return DBAccessor.ExecuteNonQuery(sql) != 0;
        }
        
		/// <summary>
		/// 获取入场车辆图片
		/// </summary>
		public string GetPhotoIn(string carNumber)
		{
			// The query has no ORDER BY, so when a plate has several detail rows, which photo is
			// returned is not fixed. A null or DBNull result becomes an empty string.
			string sql = string.Format("SELECT Photo_In FROM Park_InDataDetail WHERE InLicensePlate = '{0}'", EscapeSqlValue(carNumber));
			object photo = DBAccessor.ExecuteScalar(sql);
			return (photo == null || photo == DBNull.Value) ? string.Empty : photo.ToString();
		}

		/// <summary>
		/// 获取当前停车记录明细
		/// </summary>
		/// <param name="licensePlate">车牌号</param>
		public CarInDetailModel GetCurrCarInDetailByLicensePlate(string licensePlate)
		{
			// The TOP 1 template plus ORDER BY InDateTime DESC returns the plate's newest current
			// detail, or null.
			var sql = string.Format("{0} WHERE a.InLicensePlate='{1}' order by a.InDateTime desc", this.SqlGetCurrLastCarInDetail, EscapeSqlValue(licensePlate));
			var list = DBAccessor.Query<CarInDetailModel>(sql, new DetailDBResultSetProcessor(), 0);
			return (list == null || list.Count == 0) ? null : list[0];
		}

		/// <summary>
		/// 获取当前停车记录明细
		/// </summary>
		/// <param name="autoId">明细ID</param>
		public CarInDetailModel GetCurrCarInDetail(long autoId)
		{
			// autoId is a long but is placed inside quotes, so SQL Server converts the text back
			// for comparison.
			var sql = string.Format("{0} WHERE a.AutoID='{1}'", this.SqlGetCurrLastCarInDetail, autoId);
			var list = DBAccessor.Query<CarInDetailModel>(sql, new DetailDBResultSetProcessor(), 0);
			return (list == null || list.Count == 0) ? null : list[0];
		}

        /// <summary>
        /// 获取停车记录明细
        /// </summary>
        /// <param name="sourceType">0:当前,1:历史,2历史能</param>
        public CarInDetailModel GetCarInDetail(long cardInId, int sourceType)
		{
            // Details are tied to the entry not by id but by having the same plate and the same
            // InDateTime as the entry row whose id is cardInId. The query has no TOP, and the
            // first mapped row, or null, is returned.
            var sql = new StringBuilder();
            StringBuilder condition = new StringBuilder();

            switch (sourceType)
            {
                case 0: //当前
                    condition.AppendFormat(" WHERE EXISTS(SELECT TOP 1 1 FROM Park_InData b WHERE b.CardInID = {0} AND b.LicensePlate = a.InLicensePlate AND b.InDateTime = a.InDateTime) ", cardInId);
                    sql.AppendFormat(SQL_GET_CAR_IN_DETAIL_CURR + condition, Config.LangID,string.Empty);
                    
                    break;
                case 1: //历史
                    condition.AppendFormat(" WHERE EXISTS(SELECT TOP 1 1 FROM dbo.Park_InOutData b WHERE b.CardInOutID = {0} AND b.LicensePlate = a.InLicensePlate AND b.InDateTime = a.InDateTime) ", cardInId);
                    sql.AppendFormat(SQL_GET_CAR_IN_DETAIL_HISTORY + condition, Config.LangID, string.Empty);
                   
                    break;
                case 2: //历史2
                    condition.AppendFormat(" WHERE EXISTS(SELECT TOP 1 1 FROM dbo.Park_InOutData2 b WHERE b.CardInOutID = {0} AND b.LicensePlate = a.InLicensePlate AND b.InDateTime = a.InDateTime) ", cardInId);
                    sql.AppendFormat(SQL_GET_CAR_IN_DETAIL_HISTORY2 + condition, Config.LangID, string.Empty);
                    break;
            }


            

			var list = DBAccessor.Query<CarInDetailModel>(sql.ToString(), new DetailDBResultSetProcessor(), 0);
			return list.FirstOrDefault();
		}

		/// <summary>
		/// 获取所有入场未上传的停车记录明细
		/// </summary>
        public List<CarInDetailModel> GetAsyncUploadCurrCarInDetails()
        {
            // Keeps details whose Uploaded is null or equal to 3. The inner join keeps only
            // details whose entry is still in the current table with the same InDateTime. Because
            // this is built on the TOP 1 template, at most one row comes back.
            var sql = string.Format("{0} INNER JOIN Park_InData b ON a.CardInID=b.CardInID and a.InDateTime=b.InDateTime WHERE a.{1} is null or a.Uploaded={2}", 
                this.SqlGetCurrLastCarInDetail, "Uploaded", 3);
            return DBAccessor.Query<CarInDetailModel>(sql, new DetailDBResultSetProcessor(), 0);
        }

        /// <summary>
        /// Same join and TOP 1 limit as above, but only rows with Uploaded equal to 3.
        /// </summary>
        public List<CarInDetailModel> GetFailedUploadCurrCarInDetails()
        {
            var sql = string.Format("{0} INNER JOIN Park_InData b ON a.CardInID=b.CardInID and a.InDateTime=b.InDateTime WHERE a.{1}={2}", 
                this.SqlGetCurrLastCarInDetail, "Uploaded", 3);
            return DBAccessor.Query<CarInDetailModel>(sql, new DetailDBResultSetProcessor(), 0);
        }

        /// <summary>
        /// 获取上传的入场数据明细
        /// </summary>
        public List<CarInDetailModel> GetUploadCarInDetailListBySendFlag(int count)
		{
            // Defaults to data type 1, meaning entries whose SendFlag is still null.
            return GetUploadCarInDetailListBySendFlag(count, 1);
		}

        public List<CarInDetailModel> GetUploadCarInDetailListBySendFlag(int count, int dataType)
        {
            // {0} is filled with count at the very end. Each detail is joined to its entry on both
            // CardInID and InDateTime. Card info is left-joined, so entries without a card row
            // still appear with null card fields.
            string sql = @"select top {0} t1.PlateColor, t2.*,t3.CardStatus,t1.CardNo,t3.CardID,t3.NumNo from Park_InData t1
                inner join Park_InDataDetail t2 on t1.CardInID=t2.CardInID and t1.InDateTime=t2.InDateTime
                left join Pub_CardInfo t3 on t1.CardNo=t3.CardNo";

            // dataType 0 accepts SendFlag null or 0, 1 accepts only null, and 2 accepts only 0.
            // Any other value adds no filter.
            switch (dataType)
            {
                case 0:
                    sql += " where isnull(t1.SendFlag,0)=0";
                    break;
                case 1:
                    sql += " where t1.SendFlag is null";
                    break;
                case 2:
                    sql += " where t1.SendFlag=0";
                    break;
            }
            

            // Oldest entries come first, so repeated calls with the same count work forward in
            // time.
            sql += " order by t1.InDateTime";
            
            return DBAccessor.Query<CarInDetailModel>(string.Format(sql, count), new DetailDBResultSetProcessor(), 0);
        }

        /// <summary>
        /// 更新车辆入场数据明细的上传状态
        /// </summary>
        public int UpdateCarInDetailUploadStatus(long autoId, CarInOutUploadStatus uploadStatus)
        {
            // Stores the enum's integer value in Uploaded for one detail row; returns the
            // affected-row count.
            return DBAccessor.ExecuteNonQuery(string.Format("Update Park_InDataDetail SET Uploaded={1} WHERE AutoID={0}", autoId, (int)uploadStatus));
        }

        /// <summary>
        /// Sets SendFlag to 1 on every Park_InData row whose CardInID is in the list. A null or
        /// empty list returns 0 without a query.
        /// </summary>
        public int UpdateCarInDetailUploadStatus(List<long> autoIds)
        {
            if (autoIds == null || autoIds.Count == 0)
                return 0;
            string sql = $"update Park_InData set SendFlag=1 where cardinid in({string.Join<long>(",", autoIds)})";
            return DBAccessor.ExecuteNonQuery(sql);
        }

		/// <summary>
		/// 更新车辆入场数据的上传状态
		/// </summary>
		public int UpdateCarInSendFlag(long autoId, bool sendFlag)
		{
			// true is written as 1 and false as 0; returns the affected-row count.
			string sql = string.Format("Update Park_InData SET SendFlag={1} WHERE CardInID={0}", autoId, sendFlag?1:0);
			return DBAccessor.ExecuteNonQuery(sql);
		}

        /// <summary>
        /// 独立上传功能的借口
        /// (用于批量停车记录独立更新上传状态到数据库，停车记录ID一致)
        /// </summary>
        /// <param name="seqNo">停车记录ID</param>
        public int UpdateUploadStatus4CarIn(long seqNo, CarInOutUploadStatus uploadStatus)
        {
            // Stores the enum's integer value in the entry's HasSend column; returns the
            // affected-row count.
            return DBAccessor.ExecuteNonQuery(string.Format("Update Park_InData SET HasSend={1} WHERE CardInID={0}", seqNo, (int)uploadStatus));
        }

		#region 私有方法
		/// <summary>
		/// 获取车辆入场数据明细列表
		/// </summary>
		/// <param name="inSeqNo">入场序列号</param>
		public List<CarInDetailModel> GetCarInDetailList(long inSeqNo)
		{
			// Tries the current detail table first and falls back to the history table only when
			// that gives nothing.
			var list = GetCurrCarInDetailList(inSeqNo);
			if (list == null || list.Count == 0)
			{
				list = GetHistoryCarInDetailList(inSeqNo);
			}
			return list;
		}

		/// <summary>
		/// 获取当场车辆入场数据明细列表
		/// </summary>
		/// <param name="inSeqNo">入场序列号</param>
		private List<CarInDetailModel> GetCurrCarInDetailList(long inSeqNo)
		{
			// Every current detail whose CardInID equals the entry's sequence number.
			return DBAccessor.Query<CarInDetailModel>(string.Format("{0} WHERE a.CardInID={1}", this.SqlGetCurrCarInDetail, inSeqNo), new DetailDBResultSetProcessor(), 0);
		}

		/// <summary>
		/// 获取历史车辆入场数据明细列表
		/// </summary>
		/// <param name="inSeqNo">入场序列号</param>
		private List<CarInDetailModel> GetHistoryCarInDetailList(long inSeqNo)
		{
			// Every history detail whose Park_InDataDetailID equals the sequence number.
			return DBAccessor.Query<CarInDetailModel>(string.Format("{0} WHERE a.Park_InDataDetailID={1}", this.SqlGetHistoryCarInDetail, inSeqNo), new DetailDBResultSetProcessor(), 0);
		}
		#endregion

		#region 内部类
		/// <summary>
		/// 入场明细记录集映射处理
		/// </summary>
		private class DetailDBResultSetProcessor : DBResultSetProcessor
		{
			/// <summary>
			/// 这是实现接口方法，用于DBHelper，处理数据记录集
			/// </summary>
			public object ProcessResultSet(DataRow row)
			{
				// Sets a few fields directly, then hands the row to CarUtil.GetCarInDetail for the
				// rest.
				CarInDetailModel item = new CarInDetailModel();

				// CardInID is the real column for current details and the Park_InDataDetailID
				// alias for history details.
				if (DBNull.Value != row["CardInID"]) item.InSeqNo = Convert.ToInt64(row["CardInID"]);

                if (DBNull.Value != row["PlatePhoto_In"])
                {
                    item.InPlatePhoto = Convert.ToString(row["PlatePhoto_In"]);
                }

                // CardStatus, PlateColor, CardNo, CardID and NumNo appear only in the
                // GetUploadCarInDetailListBySendFlag join, hence the column checks.
                if (row.Table.Columns.Contains("CardStatus"))
                {
                    if (DBNull.Value != row["CardStatus"])
                    {
                        item.CardStatus = Convert.ToInt32(row["CardStatus"]);
                    }
                }


                if (row.Table.Columns.Contains("PlateColor"))
                {
                    // No DBNull check here: Convert.ToString turns DBNull into an empty string.
                    item.PlateColor = Convert.ToString(row["PlateColor"]);
                    
                }
                if (row.Table.Columns.Contains("CardNo"))
                {
                    item.CardNo = Convert.ToString(row["CardNo"]);
                    // CardID and NumNo are read whenever CardNo exists, because the only query
                    // that selects CardNo also selects both.
                    item.CardID = Convert.ToString(row["CardID"]); 
                    item.NumNo = Convert.ToString(row["NumNo"]); 
                
                }
                  

                CarUtil.GetCarInDetail(row, item);
				return item;
			}
		}
		#endregion

		#region 批量发布停车记录用到代码

		/// <summary>
		/// Guarded insert: adds a GUID row only when the CardInID has none. {0} is the CardInID and
		/// {1} the GUID.
		/// </summary>
		private const string SQL_Park_UploadParkInOutGuID = @" IF not exists(select top 1 1 from Park_UploadParkInOutGuID WHERE CardInID = '{0}') 
                        INSERT Park_UploadParkInOutGuID (CardInID, UpLoadGuID) VALUES('{0}', '{1}')";

		/// <summary>
		/// 插入新Guid字典值
		/// </summary>
		/// <param name="cardInID"></param>
		/// <param name="strGuid"></param>
		public bool InsertParkInOutGuIDValue(string cardInID, string strGuid)
		{
			// A blank or whitespace CardInID returns false without a query.
			if (string.IsNullOrWhiteSpace(cardInID))
			{
				return false;
			}
			string sql = string.Format(SQL_Park_UploadParkInOutGuID, EscapeSqlValue(cardInID), EscapeSqlValue(strGuid));
			return DBAccessor.ExecuteNonQuery(sql) != 0;
		}

		/// <summary>
		/// 更新Guid字典值
		/// </summary>
		/// <param name="cardInID"></param>
		/// <param name="strGuid"></param>
		public bool UpdateParkInOutGuIDValue(string cardInID, string strGuid)
		{
			// Replaces the GUID for an existing CardInID. Returns false when no row matched, since
			// nothing is inserted here.
			string sql = string.Format(@"update dbo.Park_UploadParkInOutGuID set UpLoadGuID='{0}' where CardInID='{1}'", EscapeSqlValue(strGuid), EscapeSqlValue(cardInID));

			return DBAccessor.ExecuteNonQuery(sql) != 0;
		}
		#endregion
		#region SQL语句
		/// <summary>
		/// Newest first. It refers to alias a, so it can only follow a query that aliases its table
		/// as a.
		/// </summary>
		private const string SQL_ORDER_BY = " ORDER BY a.InDateTime DESC";

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote for use inside '…' literals, so "it's" becomes "it''s".
            // Null stays null, which string.Format renders as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将字段名（可带表别名）按SQL Server标识符规则加方括号
        /// </summary>
        private static string QuoteColumnName(string field)
        {
            // Splits on dots so a table alias is bracketed on its own, which means field must not
            // be null. Each part is trimmed, unwrapped if already bracketed (with ]] restored to
            // ]), then wrapped again with ] doubled. So "a.SendFlag" gives [a].[SendFlag], and
            // "[x]]y]" stays [x]]y].
            var parts = field.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                {
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                }
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

	    /// <summary>
        /// 获取历史停车记录SQL
        /// </summary>
        private string GetHistorySql(CarInConditionModel condition)
        {
			// GetWhere with isHistory true matches SeqNo against Park_InDataID instead of
			// CardInID.
			string sql = SqlGetHistoryCarIn + GetWhere(condition, true);
            // Leave-time bounds are both inclusive and compared as CONVERT style-120 text, like
            // the entry-time bounds.
            if (!DateUtil.IsEmpty(condition.OutDateStart))
            { 
                sql += string.Format(" AND CONVERT(varchar,a.LeaveDateTime,120) >= '{0}'", DateUtil.Format(condition.OutDateStart));
            }

            if (!DateUtil.IsEmpty(condition.OutDateEnd))
            { 
                sql += string.Format(" AND CONVERT(varchar,a.LeaveDateTime,120) <= '{0}'", DateUtil.Format(condition.OutDateEnd));
            }

            return sql;
        }

       
        /// <summary>
        /// 获取WHERE语句
        /// </summary>
        private string GetWhere(CarInConditionModel condition, bool isHistory)
        {
            var sqlSb = new StringBuilder();
            // Always starts with WHERE 1=1 so every filter can begin with AND; a null condition
            // returns just that.
            sqlSb.Append("WHERE 1=1");

            if (condition == null)
            {
                return sqlSb.ToString();
            }

            // A SeqNo, CardMaterialID or AreaID of zero or less means no filter on that field.
            if (condition.SeqNo > 0)
            {
                sqlSb.AppendFormat(" AND {0} = {1}",isHistory?"a.Park_InDataID":"a.CardInID", condition.SeqNo);
            }

            if (!DateUtil.IsEmpty(condition.SyncTime))
            {
                // SyncTime is a strict lower bound, so an entry made exactly at the sync second is
                // excluded.
                sqlSb.AppendFormat(" AND CONVERT(varchar,a.InDateTime,120) > '{0}'", DateUtil.Format(condition.SyncTime));
            }

            if (!string.IsNullOrEmpty(condition.CardNo))
            {
                sqlSb.AppendFormat(" AND a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardNo));
            }

            if (!string.IsNullOrEmpty(condition.UserNo))
            {
                sqlSb.AppendFormat(" AND a.CardNo IN (SELECT CardNo FROM Pub_CardInfo WHERE UserNo = '{0}')", SqlUtil.GetValue4SqlServer(condition.UserNo));
            }

            if (condition.CardMaterialID > 0)
            {
                sqlSb.AppendFormat(" AND a.CardMaterial = {0}", condition.CardMaterialID);
            }

            if (!string.IsNullOrEmpty(condition.LicensePlate))
            {
                sqlSb.AppendFormat(" AND a.LicensePlate = '{0}'", SqlUtil.GetValue4SqlServer(condition.LicensePlate));
            }

            // The entry-time bounds are inclusive at one-second resolution, because they compare
            // style-120 text.
            if (!DateUtil.IsEmpty(condition.InDateStart))
            {
                sqlSb.AppendFormat(" AND CONVERT(varchar,a.InDateTime,120) >= '{0}'", DateUtil.Format(condition.InDateStart));
            }
            
            if (!DateUtil.IsEmpty(condition.InDateEnd))
            {
                sqlSb.AppendFormat(" AND CONVERT(varchar,a.InDateTime,120) <= '{0}'", DateUtil.Format(condition.InDateEnd));
            }

            if (condition.AreaID > 0)
            {
                sqlSb.AppendFormat(" AND a.AreaID = {0}", condition.AreaID);
            }

            if (!string.IsNullOrEmpty(condition.OpenId))
            {
                sqlSb.AppendFormat(" AND a.OpenId = '{0}' ", SqlUtil.GetValue4SqlServer(condition.OpenId));
            }

            // A SendFlag of 0 also matches null; any other value must match exactly.
            if (condition.SendFlag != null)
            {
                if (condition.SendFlag == 0)
                {
                    sqlSb.AppendFormat(" AND (a.SendFlag is null or a.SendFlag = 0)");
                }
                else
                {
                    sqlSb.AppendFormat(" AND a.SendFlag = {0} ", condition.SendFlag);
                }
            }

            if (!string.IsNullOrEmpty(condition.InControllerNo))
            {
                // The controller filter checks Park_InDatadetail, matched on CardInID and
                // InDateTime, for current and history queries alike.
                sqlSb.AppendFormat(" AND EXISTS(SELECT TOP 1 1 FROM Park_InDatadetail detail WHERE detail.CardInID = a.CardInID AND detail.InDateTime = a.InDateTime AND detail.InControllerNo = '{0}') ", SqlUtil.GetValue4SqlServer(condition.InControllerNo));
            }
            return sqlSb.ToString();
        }
		#endregion
	}
}
