/*
 * Declares the data-access contract for OCSDemo_Emp: add, update and delete; lookup by sys ID,
 * card number or card ID; paged and subsidy lists; recharge and subsidy; consumption-frequency
 * settings; and the consume-side card lookup and record save.
 */
using System.Data;
using System.Linq;
using System.Text;
using System;

namespace ELVENIX.Interface
{
    public interface IOCSDemo_Emp
    {
        long Add(ELVENIX.Entity.OCSDemo_Emp model);
        bool Update(ELVENIX.Entity.OCSDemo_Emp model);
        bool Recharge(ELVENIX.Entity.OCSDemo_Emp model);
        bool SetConsumptionFrequency(string times2h, string times24h, string amount);
        DataTable GetConsumptionFrequency();
        bool Subsidy(ELVENIX.Entity.OCSDemo_Emp model);
        bool Delete(long Empsysid);
        ELVENIX.Entity.OCSDemo_Emp GetModel(long Empsysid);
        ELVENIX.Entity.OCSDemo_Emp GetModelForCardNO(string CardNO);
        ELVENIX.Entity.OCSDemo_Emp GetModelByCardId(string cardId);
        ELVENIX.Entity.OCSDemo_Emp DataRowToModel(DataRow row);
        /// <summary>
        /// Paged listing takes raw where and order-by text and passes the total match count back
        /// through RecordCount.
        /// </summary>
        System.Collections.Generic.IList<ELVENIX.Entity.OCSDemo_Emp> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        System.Collections.Generic.IList<ELVENIX.Entity.OCSDemo_Emp> GetSubsidyList(int PageSize, int PageIndex, ELVENIX.Entity.TollConsumeCardCondition condition, string sortField, string sortOrder, ref int RecordCount);
        ELVENIX.Entity.FindCardResult ConsumeFindCard(string cardId, int terminalId);
        /// <summary>
        /// Returns an int and also passes message text back through msg, which is why msg is passed
        /// by ref.
        /// </summary>
        int ConsumeSaveRecord(DateTime receiveDatetime, string cardId, int empSysId, int termac, string inoutType, decimal inoutMoney, decimal remain, decimal remain2, int cardrecid, int recposition, int zhbz, int bzph, ref string msg);
    }
}

