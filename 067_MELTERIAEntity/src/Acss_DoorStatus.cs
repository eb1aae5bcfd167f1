/*
 * Holds the status of one door, identified by ControllerNo and DoorNo, along with an OpenMode and
 * four nullable state values: Connected, OpenedTimeout, Broken and Opened. Each state value is
 * paired with a nullable change time. Every property simply reads or writes its backing field, so
 * nothing is validated and each nullable member stays null until a caller assigns it.
 */
using System;

namespace MELTERIA.Entity
{
	public class Acss_DoorStatus
	{
		#region Model

		private string _controllerno;
		public string ControllerNo
		{
			get { return _controllerno; }
			set { _controllerno = value; }
		}
		private short _doorno;
		public short DoorNo
		{
			get { return _doorno; }
			set { _doorno = value; }
		}

		private short _openmode;
        public short OpenMode
		{
			get { return _openmode; }
			set { _openmode = value; }
		}

		private DateTime? _updatetime;

		public DateTime? UpdateTime
		{
			get { return _updatetime; }
			set { _updatetime = value; }
		}
		/// <summary>
		/// The class does not keep a state value and its ChangeTime in step, so a caller changing
		/// Connected, OpenedTimeout, Broken or Opened must set the matching time itself.
		/// </summary>
		private int? _connected;
		public int? Connected
		{
			get { return _connected; }
			set { _connected = value; }
		}

		private DateTime? _connectedchangetime;
		public DateTime? ConnectedChangeTime
		{
			get { return _connectedchangetime; }
			set { _connectedchangetime = value; }
		}
		private int? _openedtimeout;
		public int? OpenedTimeout
		{
			get { return _openedtimeout; }
			set { _openedtimeout = value; }
		}

		private DateTime? _openedtimeoutchangetime;
		public DateTime? OpenedTimeoutChangeTime
		{
			get { return _openedtimeoutchangetime; }
			set { _openedtimeoutchangetime = value; }
		}
		private int? _broken;
		public int? Broken
		{
			get { return _broken; }
			set { _broken = value; }
		}

		private DateTime? _brokenchangetime;
		public DateTime? BrokenChangeTime
		{
			get { return _brokenchangetime; }
			set { _brokenchangetime = value; }
		}
		private int? _opened;
		public int? Opened
		{
			get { return _opened; }
			set { _opened = value; }
		}

		private DateTime? _openedchangetime;
		public DateTime? OpenedChangeTime
		{
			get { return _openedchangetime; }
			set { _openedchangetime = value; }
		}

		#endregion Model
	}
}
