/*
 * Declares the data-access contract for OCSDemo_Record: add, update and delete; single and paged
 * lookups; a recharge that returns a string; a lookup by terminal and number; and daily statistics
 * for a terminal.
 */
using ELVENIX.Entity;
using System.Collections.Generic;
using System.Data;
using System;

namespace ELVENIX.Interface
{
    public interface IOCSDemo_Record
    {
        long Add(ELVENIX.Entity.OCSDemo_Record model);
        bool Update(ELVENIX.Entity.OCSDemo_Record model);
        string Recharge(ELVENIX.Entity.OCSDemo_Record model);
        bool Delete(long Empsysid);
        ELVENIX.Entity.OCSDemo_Record GetModel(long Empsysid);
        ELVENIX.Entity.OCSDemo_Record DataRowToModel(DataRow row);
        IList<ELVENIX.Entity.OCSDemo_Record> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        ELVENIX.Entity.OCSDemo_Record GetOCSDemo_Record(int termMac, int number);
        ELVENIX.Entity.OCSDemo_Record GetDailyStatistics(int termMac);
    }
}

