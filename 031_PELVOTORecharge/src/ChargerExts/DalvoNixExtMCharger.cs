/*
 * Records one monthly charge in Sync_Recharge by filling a single INSERT ... SELECT template from
 * the record and running it on the DbContext given to the constructor. The SELECT takes operator,
 * member name, plate and workstation from Park_MonthlyCharge and its joined tables. A row is added
 * only when a Park_MonthlyCharge row carries the flow ID and the Parking/DalvoNix entry in
 * Sys_InfoSet is '1'; otherwise nothing is inserted.
 */
using PELVOTO.Recharge.Chargers;
using TordeNia.Common.Data;
using System;
using System.Linq;

namespace PELVOTO.Recharge.ChargerExts
{
    public class DalvoNixExtMCharger : ExtCharger<MChargeRecord>
    {
        /// <summary>
        /// Placeholder {0} is the flow ID, used both as Recharge_lsh and to pick the
        /// Park_MonthlyCharge row; the left joins keep that row even when operator, card, member or
        /// car data is missing, leaving those columns null.
        /// </summary>
        private static readonly string SQL_TEMPLATE_INSERT_FLOW = @"insert into Sync_Recharge (Car_license 
	            ,Member_Name 
	            ,Effective_Times 
	            ,Center_ID 
	            ,Recharge_ID 
	            ,Recharge_Name 
	            ,Recharge_lsh 
	            ,Recharge_Batch 
	            ,Recharge_Date 
	            ,Payment_Amount 
	            ,Payment_Types 
	            ,Monthly_Start_Date 
	            ,Monthly_End_date
	            ,Recharge_Money
	            ,Recharge_Before
	            ,Recharge_After
	            ,BookTime)
                select E.LicensePlateNo as Car_license
	            ,D.FstName as Member_Name
	            ,'00000000' as Effective_Times
	            ,A.ChargeWorkStationNo as Center_ID
	            ,B.OperID as Recharge_ID
	            ,B.OperName as Recharge_Name
	            ,'{0}' as Recharge_lsh
	            ,'0' as Recharge_Batch
	            ,'{1}' as Recharge_Date
	            ,'{2}' as Payment_Amount
	            ,'01' as Payment_Types
	            ,'{3}' as Monthly_Start_Date
	            ,'{4}' as Monthly_End_date
                ,'0' as Recharge_Money
                ,'0' as Recharge_Before
                ,'0' as Recharge_After
                ,GETDATE() as BookTime
	            from Park_MonthlyCharge A
	            left join Pub_Operator B on A.Charger=B.OperID
	            left join Pub_CardInfo C on A.CardNo=C.CardNo
	            left join Pub_HR_User D on D.UserNo=C.UserNo
	            left join Park_CarInfo E on C.CardNo=E.CardNo
	            where A.MonthlyChargeID='{0}' 
		            and  exists( select 1
                    from Sys_InfoSet
                    where SysType='Parking' and ItemName='DalvoNix' and ItemValue='1'
                    )
            ";

        private DbContext _db;

        public DalvoNixExtMCharger(DbContext db)
        {
            _db = db;
        }

        public override void Handle(MChargeRecord record)
        {
            // The amount is written as whole cents, e.g. 150.50 becomes 15050, and the cast drops
            // any fraction of a cent; PreExpire and PostExpire fill the start and end dates as
            // yyyyMMdd.
            var sql = string.Format(SQL_TEMPLATE_INSERT_FLOW,
                Convert.ToString((object)record.FlowId).Replace("'", "''"),
                record.ChargeTime.ToString("yyyyMMddHHmmss"),
                (int)(record.PayAmount * 100),
                record.PreExpire.ToString("yyyyMMdd"),
                record.PostExpire.ToString("yyyyMMdd"));
            _db.Excute(sql);
        }
    }
}
