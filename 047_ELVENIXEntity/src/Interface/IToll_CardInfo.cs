/*
 * Declares the data-access contract for Toll_CardInfo rows, which can be looked up or deleted by
 * AutoID or by card number, with paged listing and Postpone, which takes a card number and a new
 * expiry date and reports success.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System;

namespace ELVENIX.Interface
{
    public interface IToll_CardInfo
    {
        Int64 Add(ELVENIX.Entity.Toll_CardInfo model);
        bool Update(ELVENIX.Entity.Toll_CardInfo model);
        bool Delete(Int64 AutoID);
        bool DeleteForCardNO(string CardNO);
        ELVENIX.Entity.Toll_CardInfo GetModel(Int64 AutoID);
        ELVENIX.Entity.Toll_CardInfo GetModelForCardNO(string CardNO);
        ELVENIX.Entity.Toll_CardInfo DataRowToModel(DataRow row);
        IList<ELVENIX.Entity.Toll_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        bool Postpone(string cardNo, DateTime expiryDate);
    }
}

