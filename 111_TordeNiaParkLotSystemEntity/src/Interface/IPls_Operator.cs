// Interface of the DAL class Pls_Operator (016), with the members the BLL (002) calls.
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPls_Operator
    {
        bool Exists(string OperNo);
        void Add(Entity.Pls_Operator model);
        bool Update(Entity.Pls_Operator model);
        bool Delete(string OperNo);
        Entity.Pls_Operator GetModel(string OperNo);
        IList<Entity.Pls_Operator> GetList();
        IList<Entity.Pls_Operator> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
