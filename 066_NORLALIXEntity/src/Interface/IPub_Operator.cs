/*
 * Data-access contract for Pub_Operator entities: Exists checks an operator number string, while
 * Delete and GetModel use the integer operator ID.
 */
using System.Collections.Generic;

namespace NORLALIX.Interface
{
    public interface IPub_Operator
    {
        bool Exists(string OperNo);
        int Add(NORLALIX.Entity.Pub_Operator model);
        bool Update(NORLALIX.Entity.Pub_Operator model);
        bool Delete(int OperID);
        NORLALIX.Entity.Pub_Operator GetModel(int OperID);
        IList<NORLALIX.Entity.Pub_Operator> GetList();
        IList<NORLALIX.Entity.Pub_Operator> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
