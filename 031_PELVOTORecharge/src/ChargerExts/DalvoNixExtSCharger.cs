/*
 * Turns one stored-value top-up into a single INSERT ... SELECT against Park_Recharge, run on the
 * DbContext given at construction; Handle keeps no state between calls.
 */
using PELVOTO.Recharge.Chargers;
using TordeNia.Common.Data;
using System;
using System.Linq;

namespace PELVOTO.Recharge.ChargerExts
{
    /// <summary>
    /// Copies one stored-value top-up into Sync_Operator_Recharge for the tax office system. Rows
    /// are written only while the DalvoNix setting under Parking equals '1'.
    /// </summary>
    public class DalvoNixExtSCharger : ExtCharger<SChargeRecord>
    {
        /// <summary>
        /// {0} is the flow ID, written as Recharge_Ls and matched against Park_Recharge.ID; {2} to
        /// {4} are the paid amount and the balances before and after, in cents. Both OperNo and
        /// Recharge_ID take the operator ID, and the card and user joins add no columns.
        /// </summary>
        private static readonly string SQL_TEMPLATE_INSERT_FLOW = @"insert into Sync_Operator_Recharge (Recharge_Ls 
	            ,OperNo 
	            ,OperName 
	            ,Recharge_Time 
	            ,Recharge_ID
	            ,CenterID
	            ,Recharge_Money
	            ,Recharge_Before
	            ,Recharge_After
	            ,BookTime)
                select '{0}' as Recharge_Ls
		            ,B.OperID as OperNo
		            ,B.OperName as OperName
		            ,'{1}' as Recharge_Time
		            ,B.OperID as Recharge_ID
		            ,A.ChargeWorkStationNo as CenterID
		            ,'{2}' as Recharge_Money
		            ,'{3}' as Recharge_Before
		            ,'{4}' as Recharge_After
		            ,GETDATE() as BookTime
	            from Park_Recharge A
	            left join Pub_Operator B on A.Charger=B.OperID
	            left join Pub_CardInfo C on A.CardNo=C.CardNo
	            left join Pub_HR_User D on D.UserNo=C.UserNo
	            where A.ID='{0}' 
		            and  exists( select 1
                    from Sys_InfoSet
                    where SysType='Parking' and ItemName='DalvoNix' and ItemValue='1'
                    )
            ";

        private DbContext _db;

        public DalvoNixExtSCharger(DbContext db)
        {
            _db = db;
        }

        public override void Handle(SChargeRecord record)
        {
            // Values are scaled to cents and truncated, e.g. PreBalance 20.00, PayAmount 30.00 and
            // PostBalance 50.00 give '2000', '3000' and '5000'; doubling single quotes keeps the
            // flow ID inside its string literals.
            var sql = string.Format(SQL_TEMPLATE_INSERT_FLOW,
                Convert.ToString((object)record.FlowId).Replace("'", "''"),
                record.ChargeTime.ToString("yyyyMMddHHmmss"),
                (int)(record.PayAmount * 100),
                (int)(record.PreBalance * 100),
                (int)(record.PostBalance * 100));
            _db.Excute(sql);
        }
    }
}
