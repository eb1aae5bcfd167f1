/*
 * Holds one time stage row: a start and end time, a group number, and the raw WeekNos text. It can
 * only be built from an IDataReader. The constructor copies the reader's current row into a
 * Hashtable, and ConvertEntity copies four columns out of it, skipping any that are missing or
 * fail to convert.
 */
using System;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_TimeSectStages
    {
        private DateTime _startTime;
        public virtual DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private DateTime _endTime;
        public virtual DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        private int _groupID;
        public virtual int GroupID
        {
            get { return _groupID; }
            set { _groupID = value; }
        }

        private string _weekNos;
        public virtual string WeekNos
        {
            get { return _weekNos; }
            set { _weekNos = value; }
        }


        #region Model

        /// <summary>
        /// This is the only constructor, so every instance needs a reader already positioned on a
        /// row.
        /// </summary>
        public Acss_TimeSectStages(System.Data.IDataReader dr)
        {
            System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hashtable.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(hashtable);
        }

        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            // Hashtable keys are matched with exact case, so the result must name these columns
            // startTime and endTime. Any other casing leaves both at DateTime.MinValue.
            try { this._startTime = Convert.ToDateTime(dr["startTime"].ToString()); }
            catch { }
            try { this._endTime = Convert.ToDateTime(dr["endTime"].ToString()); }
            catch { }
            try { this._groupID = Convert.ToInt32(dr["GroupID"].ToString()); }
            catch { }
            // WeekNos is kept as raw text; nothing here splits or checks it.
            try { this._weekNos = dr["WeekNos"].ToString(); }
            catch { }
        }
        #endregion Model
    }
}
