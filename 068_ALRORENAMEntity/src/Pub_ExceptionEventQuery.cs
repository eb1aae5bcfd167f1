/*
 * Holds optional criteria for an exception-event query: a from/to time range, a room ID and an
 * open mode. Each is nullable, so an unset value stays null instead of 0 or DateTime.MinValue.
 */
using System;

namespace ALROREN.AM.Entity
{
   public class Pub_ExceptionEventQuery
    {
        private DateTime? _ioDateTimefrom;
        private DateTime? _ioDateTimeTo;
        private int? _roomId;
        private int? _openMode;

        public DateTime?   IoDateTimefrom {
            get { return _ioDateTimefrom; }
            set { _ioDateTimefrom = value; }
        }

        public DateTime?   IoDateTimeTo {
            get { return _ioDateTimeTo; }
            set { _ioDateTimeTo = value; }
        }

     
        public int? RoomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }

        public int? openMode
        {
            get { return _openMode; }
            set { _openMode = value; }
        }
    }
}
