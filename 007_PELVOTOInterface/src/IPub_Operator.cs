/*
 * Defines data access for Pub_Operator records keyed by int OperID; Exists checks the string
 * OperNo instead of the id.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_Operator
    {
        bool Exists(string OperNo);
        int Add(Pub_Operator model);
        bool Update(Pub_Operator model);
        bool Delete(int OperID);
        Pub_Operator GetModel(int OperID);
        IList<Pub_Operator> GetList();
        IList<Pub_Operator> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
