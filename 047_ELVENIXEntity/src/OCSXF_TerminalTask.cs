/*
 * Serializable record of one task queued for a terminal: its ID, level and type, the target
 * terminal, the employee and card involved, who issued it and when, and fields for the execution
 * outcome, plus spare string, integer, decimal and date slots. Every property only reads and
 * writes its own private field, with no checks or derived values.
 */
#region Using Directives

using System;

#endregion //End Using Directives

namespace ELVENIX.Entity
{
    [Serializable]
    public class  OCSXF_TerminalTask
    {

		/// <summary>
		/// TaskID, Tasklevel and TerMac are plain ints, so an unset one reads as 0, not null.
		/// </summary>
		private int _taskid;
		private int _tasklevel;
		private string _tasktype;
		private int _termac;
		private string _tername;
		private string _empid;
		private string _empname;
		private string _cardfid;
		private string _cardid;
		/// <summary>
		/// OperTime and ExecTime are nullable, so an unset time stays null instead of
		/// DateTime.MinValue.
		/// </summary>
		private DateTime? _opertime;
		private string _operatorid;
		/// <summary>
		/// ExecReturn and ExecRetry start at 0 rather than null, so a new task reads as zero until
		/// they are set, though null can still be assigned.
		/// </summary>
		private int? _execreturn = 0;
		private int? _execretry = 0;
		private DateTime? _exectime;
		private string _computername;
		private int? _lcno;
		private string _comment;
		/// <summary>
		/// str01 through date02 give two spare slots of each type, and nothing here gives them a
		/// meaning.
		/// </summary>
		private string _str01;
		private string _str02;
		private int? _int01;
		private int? _int02;
		private decimal? _dec01;
		private decimal? _dec02;
		private DateTime? _date01;
		private DateTime? _date02;


		public int TaskID
		{
			get{ return _taskid;}
			set{_taskid = value;}
		}

		public int Tasklevel
		{
			get{ return _tasklevel;}
			set{_tasklevel = value;}
		}

		public string TaskType
		{
			get{ return _tasktype;}
			set{_tasktype = value;}
		}

		public int TerMac
		{
			get{ return _termac;}
			set{_termac = value;}
		}

		public string TerName
		{
			get{ return _tername;}
			set{_tername = value;}
		}

		public string EmpID
		{
			get{ return _empid;}
			set{_empid = value;}
		}

		public string EmpName
		{
			get{ return _empname;}
			set{_empname = value;}
		}

		public string CardFID
		{
			get{ return _cardfid;}
			set{_cardfid = value;}
		}

		public string CardID
		{
			get{ return _cardid;}
			set{_cardid = value;}
		}

		public DateTime? OperTime
		{
			get{ return _opertime;}
			set{_opertime = value;}
		}

		public string OperatorID
		{
			get{ return _operatorid;}
			set{_operatorid = value;}
		}

		public int? ExecReturn
		{
			get{ return _execreturn;}
			set{_execreturn = value;}
		}

		public int? ExecRetry
		{
			get{ return _execretry;}
			set{_execretry = value;}
		}

		public DateTime? ExecTime
		{
			get{ return _exectime;}
			set{_exectime = value;}
		}

		public string ComputerName
		{
			get{ return _computername;}
			set{_computername = value;}
		}

		public int? LCNO
		{
			get{ return _lcno;}
			set{_lcno = value;}
		}

		public string comment
		{
			get{ return _comment;}
			set{_comment = value;}
		}

		public string str01
		{
			get{ return _str01;}
			set{_str01 = value;}
		}

		public string str02
		{
			get{ return _str02;}
			set{_str02 = value;}
		}

		public int? int01
		{
			get{ return _int01;}
			set{_int01 = value;}
		}

		public int? int02
		{
			get{ return _int02;}
			set{_int02 = value;}
		}

		public decimal? dec01
		{
			get{ return _dec01;}
			set{_dec01 = value;}
		}

		public decimal? dec02
		{
			get{ return _dec02;}
			set{_dec02 = value;}
		}

		public DateTime? date01
		{
			get{ return _date01;}
			set{_date01 = value;}
		}

		public DateTime? date02
		{
			get{ return _date02;}
			set{_date02 = value;}
		}


    }

}
