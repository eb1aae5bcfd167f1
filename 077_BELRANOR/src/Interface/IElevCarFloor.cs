/*
 * Declares read-only lookups over the building hierarchy: names for a cell, build or floor id;
 * FloorDto lists reached from a cell, a floor or a lift; and ItemDto lists of villages and their
 * builds.
 */
using BELRANOR.Dto;
using BELRANOR.Entity;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;

namespace BELRANOR.Interface
{
    public interface IElevCarFloor
    {
        string GetBuildFullName(int cellId);
        string GetBuildName(int buildId);
        string GetFloorName(int floorId);
        IEnumerable<FloorDto> GetFloorsFromCell(int cellId);
        IEnumerable<FloorDto> GetFloorsFromFloor(int floorId);
        IEnumerable<FloorDto> GetFloorsFromElev(int elevId);
        IEnumerable<ItemDto> GetVillages();
        IEnumerable<ItemDto> GetBuildsFromVillage(int villageId);
    }
}

