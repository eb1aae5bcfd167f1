/*
 * Event data carrying one settable Name string, given empty or through the constructor.
 */
using System;

namespace TordeNia.Touch.UI
{
	public class PassDataWinFormEventArgs : EventArgs
	{
		private string _name;

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public PassDataWinFormEventArgs()
		{
		}

		public PassDataWinFormEventArgs(string refName)
		{
			this._name = refName;
		}
	}
}
