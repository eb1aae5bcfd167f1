/*
 * Reads parking exit charge details from Sync_InOutDetail for upload and records the upload
 * outcome. GetUploadCarOutDetailList selects rows not yet uploaded and DBAccessor maps each one
 * through ProcessResultSet, including its payment entries. The caller then sets UploadFlag and
 * UploadDate on the model and passes it to UpdateUploadFlag, which finds the row by SeqNo, the
 * AutoID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.Car
{
    /// <summary>
    /// 出入记录明细表Dao接口实现
    /// </summary>
    public class CarInOutDetailDaoSqlServer : DaoBase, CarInOutDetailDao, DBResultSetProcessor
    {
        /// <summary>
        /// The LEFT JOIN keeps detail rows that have no matching Sync_InOutData row. In that case
        /// ParkingNo, CardID and OutLicensePlate come back NULL and map to empty strings.
        /// </summary>
        private const string SQL_GET =
            @"
            SELECT a.AutoID,a.InOutID,a.StDateTime,a.EndDateTime,a.Charger,a.ChargeDateTime,a.ParkTime,a.PresentTime,a.ChargeTime,a.Receivable
                  ,a.Discount,a.Amount,a.PayType,a.IsFree,a.IsCenterCharge,a.ChargeWorkStationNo,a.FreeRemark,a.OutRemark,a.myTerminalType
                  ,a.myCardType,a.myPayModeID1,a.MyPayAmount1,a.myPayModeID3,a.MyPayAmount3,a.myPreSaleNo,a.myPayModeID4,a.MyPayAmount4,a.myVIPCardNo,a.UploadFlag
                  ,a.UploadDateTime,a.Remark
                  ,b.ParkingNo,b.CardID,b.OutLicensePlate
              FROM Sync_InOutDetail a LEFT JOIN Sync_InOutData b ON a.InOutID = b.InOutID";

        /// <summary>
        /// 处理数据集
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // Money columns are kept as strings, and times become DateUtil.Format strings, except
            // UploadDate, which stays a DateTime.
            CarInOutDetailModel model = new CarInOutDetailModel();

            // 车场ID
            model.CarParkID = Convert.ToString(row["ParkingNo"]);
            // 终端类型ID
            if (!DBNull.Value.Equals(row["myTerminalType"]))
            {
                model.TerminalType = Convert.ToInt32(row["myTerminalType"]);
            }
            // 流水号
            model.SeqNo = Convert.ToString(row["AutoID"]);
            // 卡片编号
            model.CardNo = Convert.ToString(row["CardID"]);
            // 车牌号
            model.LicensePlate = Convert.ToString(row["OutLicensePlate"]);
            // 卡片类型ID
            if (!DBNull.Value.Equals(row["myCardType"]))
            {
                model.CardType = Convert.ToInt32(row["myCardType"]);
            }
            // 应收
            model.Receivable = Convert.ToString(row["Receivable"]);
            // 实收
            model.Receipts = Convert.ToString(row["Amount"]);
            // 优惠
            model.Discount = Convert.ToString(row["Discount"]);
            // 入场时间
            if (!DBNull.Value.Equals(row["StDateTime"]))
            {
                model.InDate = DateUtil.Format(Convert.ToDateTime(row["StDateTime"]));
            }
            // 出场时间
            if (!DBNull.Value.Equals(row["EndDateTime"]))
            {
                model.OutDate = DateUtil.Format(Convert.ToDateTime(row["EndDateTime"]));
            }
            // 生成时间
            if (!DBNull.Value.Equals(row["ChargeDateTime"]))
            {
                model.CreateDate = DateUtil.Format(Convert.ToDateTime(row["ChargeDateTime"]));
            }
            // 上传状态
            if (!DBNull.Value.Equals(row["UploadFlag"]))
            {
                model.UploadFlag = Convert.ToInt32(row["UploadFlag"]);
            }
            // 更新时间
            if (!DBNull.Value.Equals(row["UploadDateTime"]))
            {
                model.UploadDate = Convert.ToDateTime(row["UploadDateTime"]);
            }

            // PayList is always created, so callers get an empty list rather than null when no
            // payment column qualifies.
            model.PayList = new List<CarOutPayDetailModel>();

            // 现金
            CarOutPayDetailModel payModel;
            // Each pay-mode column counts only when it holds its own slot's code (1, 3 or 4);
            // otherwise that payment is left out. Example: myPayModeID1 = 1, MyPayAmount1 = 12.00
            // and myPayModeID3, myPayModeID4 NULL give one entry, PayType 1 with the amount's
            // text.
            if (!DBNull.Value.Equals(row["myPayModeID1"]) && Convert.ToInt32(row["myPayModeID1"]) == 1)
            {
                payModel = new CarOutPayDetailModel();

                payModel.PayType = 1;
                payModel.PayAmount = Convert.ToString(row["MyPayAmount1"]);

                model.PayList.Add(payModel);
            }

            // 电子支付
            if (!DBNull.Value.Equals(row["myPayModeID3"]) && Convert.ToInt32(row["myPayModeID3"]) == 3)
            {
                payModel = new CarOutPayDetailModel();

                payModel.PayType = 3;
                payModel.PayAmount = Convert.ToString(row["MyPayAmount3"]);
                payModel.PreSaleNo = Convert.ToString(row["myPreSaleNo"]);

                model.PayList.Add(payModel);
            }

            // 储值卡
            if (!DBNull.Value.Equals(row["myPayModeID4"]) && Convert.ToInt32(row["myPayModeID4"]) == 4)
            {
                payModel = new CarOutPayDetailModel();

                payModel.PayType = 4;
                payModel.PayAmount = Convert.ToString(row["MyPayAmount4"]);
                payModel.CardNo = Convert.ToString(row["myVIPCardNo"]);

                model.PayList.Add(payModel);
            }

            return model;
        }

        /// <summary>
        /// 得到需要上传的记录列表。
        /// </summary>
        public List<CarInOutDetailModel> GetUploadCarOutDetailList()
        {
            // Rows count as pending when UploadFlag is 0 or NULL.
            return DBAccessor.Query<CarInOutDetailModel>(string.Format("{0} WHERE (a.UploadFlag = {1} OR a.UploadFlag IS NULL)", SQL_GET, 0), this);
        }

        /// <summary>
        /// 更新出库明细表的上传状态和上传时间
        /// </summary>
        /// <param name="carInOutDetail"></param>
        /// <returns></returns>
        public int UpdateUploadFlag(CarInOutDetailModel carInOutDetail)
        {
            // UploadDate is formatted by DateUtil.Format and parsed back with style 120. SeqNo
            // goes in unquoted as AutoID, so it must hold numeric text. The method returns the
            // rows updated.
            string sql = string.Format("UPDATE Sync_InOutDetail SET UploadFlag = {0}, UploadDateTime = CONVERT(datetime,'{1}',120) WHERE AutoID = {2}", carInOutDetail.UploadFlag, DateUtil.Format(carInOutDetail.UploadDate), carInOutDetail.SeqNo);
            return DBAccessor.ExecuteNonQuery(sql);
        }
    }
}
