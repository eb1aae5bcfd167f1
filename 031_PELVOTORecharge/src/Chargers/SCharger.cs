/*
 * Tops up and reverses the balance of a stored-value card in a SQL Server database. Charge builds
 * one batch in a single transaction. The batch merges the new balance into Park_RechargeBalance
 * for the card and for every card sharing its nonzero UserGroupID, then inserts a Park_Recharge
 * row and reads back its identity. ResetCharge finds the card's latest BuildType 1 row, subtracts
 * that row's ActualMoney from the balance, writes the result to the card and its group, and moves
 * the row into Park_RechargeAbnormal. Both methods use the card, context and DbContext passed to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Common.Data;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.Recharge.Cards;

namespace PELVOTO.Recharge.Chargers
{
    public class SCharger
    {
        private SCard _card;
        private ChargeContext _context;
        private DbContext _db;

        public SCharger(SCard card, ChargeContext context, DbContext db)
        {
            _card = card;
            _context = context;
            _db = db;
        }

        #region 充值

        /// <summary>
        /// The new balance is the card's Balance plus pay plus discount. For example, Balance 50,
        /// pay 100 and discount 20 give PostBalance 170 and ActualMoney 120. This method does not
        /// change the Balance on _card, so it still holds the old value afterwards.
        /// </summary>
        public virtual SChargeRecord Charge(decimal pay, decimal discount)
        {
            SChargeRecord record = new SChargeRecord()
            {
                CardNo = _card.CardNo,
                ChargeTime = DateTime.Now,
                PayAmount = pay,
                Discount = discount,
                PreBalance = _card.Balance,
                PostBalance = _card.Balance + pay + discount,
                OperId = _context.OperId,
            };

            // These are the column values for the Park_Recharge insert. BuildType 1 marks a top-up
            // row, and ResetCharge searches only for rows of that type.
            dynamic data = new
            {
                record.CardNo
                , BuildDateTime = record.ChargeTime
                , BuildMoney = record.PayAmount
                , PresentMoney = record.Discount
                , ActualMoney = record.PayAmount + record.Discount
                , BeforeMoney = record.PreBalance
                , AfterMoney = record.PostBalance
                , Charger = record.OperId
                , ChargeWorkStationNo = _context.WorkstationNo
                , RechargeMemo = _context.Memo
                , BuildType = 1
                , Source = _context.Source
                , PaymentType = _context.PayType
            };

            // This statement covers the charged card itself. The MERGE inserts a balance row if
            // the card has none yet, and the timestamp is formatted as text for the template's
            // quoted slot.
            string sqlbalance = string.Format(SQL_TEMPLATE_UPDATE_SCARD_BALANCE
              , EscapeSql(record.CardNo), record.PostBalance, record.ChargeTime.ToString("yyyy-MM-dd HH:mm:ss"));


            //在刷卡的时候向当前的卡片组其他的卡写余额
            string sql = "select CardNo from  Park_CardInfo where UserGroupID in(  select UserGroupID from Park_CardInfo where CardNo='" + EscapeSql(record.CardNo) + "') and isnull(UserGroupID,0)!=0;";
            // The group query also returns the charged card, because it belongs to its own group,
            // so that card's MERGE appears twice with the same values. A card whose UserGroupID is
            // null or 0 returns no rows.
            List<dynamic> ccards = _db.Query(sql).ToList() as List<dynamic>;
            if (ccards.Count > 0)
            {
                for (int c = 0; c < ccards.Count; c++)
                {
                    // Every group member gets the same absolute PostBalance, so the whole group
                    // holds one shared balance rather than each card adding the payment.
                    sqlbalance += string.Format(SQL_TEMPLATE_UPDATE_SCARD_BALANCE
              , EscapeSql((string)ccards[c].CardNo), record.PostBalance, record.ChargeTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }

            }


            //先更新余额表
            string sqlrecordQuery = "set xact_abort on;begin tran;" + sqlbalance;

            //再写交易流水表
            sqlrecordQuery += _db.BuildInsertSql(data, table: "Park_Recharge");
            // The batch ends by committing and then selecting SCOPE_IDENTITY, the identity of the
            // Park_Recharge row inserted in this scope. Because xact_abort is set at the start, an
            // error in any merge or in the insert rolls back all of them.
            sqlrecordQuery += ";commit tran;select SCOPE_IDENTITY()";

            decimal? flowId = _db.GetSingle<decimal?>(sqlrecordQuery);

            // A null identity becomes FlowId 0.
            record.FlowId = !flowId.HasValue ? 0 : (long)flowId.Value;

            return record;
        }

        #endregion

        #region 撤销（补登）

        /// <summary>
        /// Only the most recent top-up is reversed. For example, Balance 170 and a last ActualMoney
        /// of 120 give a new balance of 50. With Balance 100 the result would be -20, which throws
        /// before anything is written.
        /// </summary>
        public virtual SChargeRecord ResetCharge()
        {
            DateTime localTime = DateTime.Now;

            #region 获取最近两笔充值交易
            string fristSql = string.Format(SQL_SELECT_LAST_FIRST, EscapeSql(_card.CardNo));
            // FirstOrDefault gives null when the card has no top-up row, and that case throws.
            dynamic first = _db.Query(fristSql).FirstOrDefault();

            if (first == null)
            {
                throw new Exception(BasePage.T("不存在充值记录"));
            }
            dynamic balance = _card.Balance - first.ActualMoney;
            if (balance < 0)
            {
                throw new Exception(BasePage.T("余额不足，无法撤消"));
            }

            int firstId = first.ID;
            // Excluding firstId makes MAX(ID) return the second-latest top-up. Its BuildDateTime
            // becomes the balance time, or the time stays as now when there is no earlier top-up.
            string secondSql = string.Format(SQL_SELECT_LAST_SECOND, EscapeSql(_card.CardNo), firstId);

            dynamic second = _db.Query(secondSql).FirstOrDefault();
            if(second!=null)
                localTime = second.BuildDateTime;
            #endregion
            #region 更新余额表
            dynamic b = new
            {
                _card.CardNo,
                Balance = balance,
                BalanceDateTime = localTime
            };
            string updatesql = _db.BuildUpdateSql(b, new string[] { "CardNo" }, table: "Park_RechargeBalance");


            //在刷卡的时候向当前的卡片组其他的卡也执行退款余额复位等操作

            string sql = "select CardNo from  Park_CardInfo where UserGroupID in(  select UserGroupID from Park_CardInfo where CardNo='" + EscapeSql(_card.CardNo) + "') and isnull(UserGroupID,0)!=0;";
            List<dynamic> ccards = _db.Query(sql).ToList() as List<dynamic>;
            if (ccards.Count > 0)
            {
                for (int c = 0; c < ccards.Count; c++)
                {
                    dynamic cb = new
                    {
                        CardNo = ccards[c].CardNo,
                        Balance = balance,
                        BalanceDateTime = localTime
                    };
                    updatesql += _db.BuildUpdateSql(cb, new string[] { "CardNo" }, table: "Park_RechargeBalance");
                }
            }
            #endregion

            #region 更新交易表

            // Balances are written first. Then the top-up row is copied to Park_RechargeAbnormal
            // with AbnormalType 1 and the operator id, and deleted from Park_Recharge.
            int flowId = _db.Excute(updatesql);

            string execSql = string.Format(SQL_MOVE_TO_ABNORMAL,firstId,_context.OperId);
            flowId = _db.Excute(execSql);
            #endregion

            // The returned record describes the reversed top-up. Its amounts and PreBalance come
            // from the moved row, PostBalance is the new balance, and FlowId is not set.
            SChargeRecord record = new SChargeRecord()
            {
                CardNo = _card.CardNo,
                ChargeTime = localTime,
                PayAmount = first.BuildMoney,
                Discount = first.PresentMoney,
                PreBalance = first.BeforeMoney,
                PostBalance = balance,
                OperId = _context.OperId,
            };

            return record;
        }

        #endregion

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL string literal. A null
        /// input returns null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region SelfDefine

        /// <summary>
        /// Slot {0} takes the card number, {1} the balance and {2} the time text. Only the card
        /// number and time are quoted.
        /// </summary>
        private static readonly string SQL_TEMPLATE_UPDATE_SCARD_BALANCE =
@"merge into Park_RechargeBalance as TGT
              using (select '{0}' as CardNo,{1} as Balance,'{2}' as BalanceDateTime) as SRC
	            on TGT.CardNo=SRC.CardNo
              when matched then
	            update set 
		            TGT.Balance=SRC.Balance,
		            TGT.BalanceDateTime=SRC.BalanceDateTime
              when not matched then
	            insert (CardNo,Balance,BalanceDateTime)
		            values(SRC.CardNo,SRC.Balance,SRC.BalanceDateTime);";

        /// <summary>
        /// Picks the card's top-up with the highest ID, which the code treats as the latest one.
        /// </summary>
        private static readonly string SQL_SELECT_LAST_FIRST =
@"select ID,CardNo,BuildDateTime,BuildMoney,PresentMoney
	                ,ActualMoney,BeforeMoney,AfterMoney,Charger,ChargeWorkStationNo
	                ,RechargeMemo,BuildType,Source,PaymentType 
                From Park_Recharge
               Where BuildType=1 
                 And CardNo='{0}'
                 And ID in (select MAX(ID) from Park_Recharge where BuildType=1 and CardNo='{0}')";

        private static readonly string SQL_SELECT_LAST_SECOND =
@"select ID,CardNo,BuildDateTime,BuildMoney,PresentMoney
	                ,ActualMoney,BeforeMoney,AfterMoney,Charger,ChargeWorkStationNo
	                ,RechargeMemo,BuildType,Source,PaymentType 
                From Park_Recharge
               Where BuildType=1 
                 And CardNo='{0}'
                 And ID in (select MAX(ID) from Park_Recharge where BuildType=1 and CardNo='{0}' and ID <>{1})";

        /// <summary>
        /// Slot {0} takes the transaction ID and {1} the operator id. The statement copies the row
        /// with the abnormal columns filled in, then deletes the original row.
        /// </summary>
        private static readonly string SQL_MOVE_TO_ABNORMAL =
@"insert into Park_RechargeAbnormal(ID,CardNo,BuildDateTime,BuildMoney,PresentMoney
	                ,ActualMoney,BeforeMoney,AfterMoney,Charger,ChargeWorkStationNo
	                ,RechargeMemo,BuildType,Source,PaymentType 
                    ,AbnormalType,AbnormalOccurTime,AbnormalOpUserID)
               select ID,CardNo,BuildDateTime,BuildMoney,PresentMoney
	                ,ActualMoney,BeforeMoney,AfterMoney,Charger,ChargeWorkStationNo
	                ,RechargeMemo,BuildType,Source,PaymentType 
	                ,1,GETDATE(),{1} 
                From Park_Recharge
               Where ID={0};
         delete from Park_Recharge
               Where ID={0};";

        #endregion
    }
}
