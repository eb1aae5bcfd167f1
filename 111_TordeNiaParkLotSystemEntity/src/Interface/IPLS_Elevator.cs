/*
 * Data access contract covering two row sets: elevators keyed by the caller's elevatorNo string,
 * and their placements on maps, handled by the Map-named members, which also take a mapNo. Add
 * returns bool, not a generated id.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_Elevator
    {
        bool Exists(string elevatorNo);
        bool Exists(string elevatorNo, string fullName);
        /// <summary>
        /// Checks a name alone, without an elevator number.
        /// </summary>
        bool ExistsName(string fullName);
        bool Add(Entity.PLS_Elevator model);
        bool Update(Entity.PLS_Elevator model);
        bool Delete(string elevatorNo);
        Entity.PLS_Elevator GetModel(string elevatorNo);
        Entity.PLS_Elevator GetMapElevator(string elevatorNo, string mapNo);
        IList<Entity.PLS_Elevator> GetList();
        /// <summary>
        /// The out and in list variants both take a mapNo and return elevator entities.
        /// </summary>
        IList<Entity.PLS_Elevator> GetListOutMap(string mapNo);
        IList<Entity.PLS_Elevator> GetListInMap(string mapNo);
        IList<Entity.PLS_Elevator> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
        bool ExistsMapElevator(string elevatorNo);
        bool ExistsMapElevator(string elevatorNo, string mapNo);
        /// <summary>
        /// Checks a button name for one elevator on one map.
        /// </summary>
        bool ExistsMapElevatorButtonName(string elevatorNo, string buttonName, string mapNo);
        bool AddMapElevator(Entity.PLS_Elevator model);
        bool UpdateMapElevator(Entity.PLS_Elevator model);
        /// <summary>
        /// The one-argument form takes only elevatorNo; the two-argument form below also takes a
        /// mapNo.
        /// </summary>
        bool DeleteMapElevator(string elevatorNo);
        bool DeleteMapElevator(string elevatorNo, string mapNo);
    }
}

