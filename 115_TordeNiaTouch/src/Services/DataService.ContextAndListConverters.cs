/*
 * Builds database contexts and plate finders from the stored connection settings, and turns
 * dynamic query rows into model lists. Each list converter copies every row eagerly into a new
 * list by calling a single-row converter, so an empty input gives an empty list.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using TordeNia.Common.Data;
using TordeNia.Touch.Models;
using System.Data.Common;

namespace TordeNia.Touch.Services
{
    public partial class DataService : IDataService
    {
        protected DbContext CreateDbContext()
        {
            // For the SqlClient type the stored connection value goes straight to the context; any
            // other type wraps it in a SqlConnection first.
            if (_type == DbType.SqlClient)
                return new DbContext(_conn);
            else
            {
                var conn = new SqlConnection(_conn);
                return new DbContext(conn);
            }
        }

        protected virtual PlateFinder CreateFinder()
        {
            // Each call builds a fresh context, so finders do not share one.
            return new ComplexPlateFinder(CreateDbContext());
        }

        protected IEnumerable<ParkLot> ConvertToParkLotList(IEnumerable<dynamic> list)
        {
            List<ParkLot> result = new List<ParkLot>();
            foreach (dynamic item in list)
                result.Add(ConvertToParkLot(item));
            return result;
        }

        protected IEnumerable<ParkLot> ConvertToParkLotGroupList(IEnumerable<dynamic> list)
        {
            List<ParkLot> result = new List<ParkLot>();
            foreach (dynamic item in list)
                result.Add(ConvertToParkLotGroup(item));
            return result;
        }

        protected IEnumerable<Model_Park_SelfServiceLog> ConvertToParkLog(IEnumerable<dynamic> list)
        {
            List<Model_Park_SelfServiceLog> result = new List<Model_Park_SelfServiceLog>();
            // Because item is dynamic, the overload called here is chosen at run time from the
            // item's actual type.
            foreach (dynamic item in list)
                result.Add(ConvertToParkLog(item));
            return result;
        }

        private Elevator ConvertToElevator(dynamic dy)
        {
            // Row columns X and Y map to PixelX and PixelY; member lookups on the dynamic row bind
            // at run time.
            return new Elevator
            {
                ElevatorNo = dy.ElevatorNo,
                FullName = dy.FullName,
                ValidFloors = dy.ValidFloors,
                MapNo = dy.MapNo,
                StartOpenTime = dy.StartOpenTime,
                EndOpenTime = dy.EndOpenTime,
                PixelX = dy.X,
                PixelY = dy.Y
            };
        }
    }
}
