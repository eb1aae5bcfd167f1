/*
 * Declares the data operations for terminals and for their assignment to maps. Terminals have
 * checks, add, update, delete, fetch and lists, including lists of terminals in or out of a map,
 * and a parallel set of MapTerminal calls handles the map assignment.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_Terminal
    {
        bool Exists(string TerminalNo,string FullName,string MapNo);
        /// <summary>
        /// Add here returns a bool, not a new id.
        /// </summary>
        bool Add(TordeNia.ParkLotSystem.Entity.PLS_Terminal model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_Terminal model);
        bool Delete(string TerminalNo);
        TordeNia.ParkLotSystem.Entity.PLS_Terminal GetModel(string TerminalNo);
        IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> GetListOutMap(string mapNo);
        IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> GetListInMap(string mapNo);
        IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
        /// <summary>
        /// The map-terminal check and delete each come with and without a map number.
        /// </summary>
        bool ExistsMapTerminal(string terminalNo);
        bool ExistsMapTerminal(string terminalNo,string mapNo);
        bool AddMapTerminal(TordeNia.ParkLotSystem.Entity.PLS_Terminal model);
        bool UpdateMapTerminal(TordeNia.ParkLotSystem.Entity.PLS_Terminal model);
        bool DeleteMapTerminal(string terminalNo);
        bool DeleteMapTerminal(string terminalNo, string mapNo);
    }
}

