/*
 * Saves monthly-card charge approvals as an update-then-insert upsert keyed by area id and card
 * number.
 */
using System;
using tordenia.os.Common;

namespace tordenia.os.CATone.Card
{
    public class MCardChargeApprovalDaoMySql : MCardChargeApprovalDaoSqlServer
    {
        /// <summary>
        /// 向MCardChargeApproval表添加记录，先尝试修改记录，如果不存在，则新增记录。
        /// </summary>
        /// <param name="mcma"></param>
        /// <returns></returns>
        public override int AddMCardChargeApproval(MCardChargeApprovalModel mcma)
        {
            // One timestamp feeds both statements, so UpdateDate is the same whichever path writes
            // the row.
            string fValue = GetFieldValueSql(DateTime.Now);
            string updateSql = string.Format("UPDATE MCardChargeApproval SET Status={2},AreaID='{0}',CardNo='{1}',ExpireDate={3},ChargeYears={4},ApproveTime={5},UpdateDate={6} WHERE AreaID={0} AND CardNo='{1}'",
                    mcma.AreaID, GetFieldValueSql(mcma.CardNo), mcma.Status.ToString("D"), mcma.ExpireDate, mcma.ChargeYears, mcma.ApproveTime, fValue);
            int ret = DBAccessor.ExecuteNonQuery(updateSql);
            // A result of 0 means no row matched this AreaID and CardNo, so a new row is inserted
            // and the insert's count, normally 1, becomes the result.
            if (ret == 0) //数据库不存在此记录
            {
                string insertSql = string.Format("INSERT INTO MCardChargeApproval(Status,AreaID,CardNo,ExpireDate,ChargeYears,ApproveTime,UpdateDate) VALUES({2}, '{0}', '{1}', {3}, {4}, {5}, {6})", mcma.AreaID, GetFieldValueSql(mcma.CardNo), mcma.Status.ToString("D"), mcma.ExpireDate, mcma.ChargeYears, mcma.ApproveTime, fValue);
                ret = DBAccessor.ExecuteNonQuery(insertSql);
            }
            return ret;
        }
    }
}
