/*
 * Defines data access for Park_WorkStation records keyed by the string WorkStationNo; Add returns
 * nothing, so callers identify a new row by the number they supplied.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_WorkStation
    {
        bool Exists(string WorkStationNo);
        void Add(Park_WorkStation model);
        bool Update(Park_WorkStation model);
        /// <summary>
        /// This overload takes only the number and no model, so it cannot carry new field values.
        /// </summary>
        bool Update(string workstationNo);
        bool Delete(string WorkStationNo);
        Park_WorkStation GetModel(string WorkStationNo);
        IList<Park_WorkStation> GetList();
        IList<Park_WorkStation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
