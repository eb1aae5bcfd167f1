using System;

namespace TordeNia.ParkLotSystem.Entity
{
    [Serializable]
    public class PLS_StatusSave
    {
        private System.Int32 _autoid;
        private System.String _interfaceelno;
        private System.String _statusno;
        private System.DateTime _savetime;

        public PLS_StatusSave()
        {
        }
        
        public PLS_StatusSave(System.Data.IDataReader dr)
        {
            // These are unboxing casts: AutoID must be exactly Int32 and SaveTime exactly
            // DateTime. A DBNull in any of the four columns throws InvalidCastException rather
            // than leaving a default.
            this._autoid = (System.Int32)dr["AutoID"];
            this._interfaceelno = (System.String)dr["InterfaceElNo"];
            this._statusno = (System.String)dr["StatusNo"];
            this._savetime = (System.DateTime)dr["SaveTime"];
        }
        
        public PLS_StatusSave(System.Data.DataRow dr)
        {
            // Same column and null rules as the reader constructor.
            this._autoid = (System.Int32)dr["AutoID"];
            this._interfaceelno = (System.String)dr["InterfaceElNo"];
            this._statusno = (System.String)dr["StatusNo"];
            this._savetime = (System.DateTime)dr["SaveTime"];
        }
		
        public System.Int32 AutoID{
					get {return _autoid; }
					set { _autoid = value; }
				}
        
        public System.String InterfaceElNo{
					get {return _interfaceelno; }
					set { _interfaceelno = value; }
				}
        
        public System.String StatusNo{
					get {return _statusno; }
					set { _statusno = value; }
				}
        
        public System.DateTime SaveTime{
					get {return _savetime; }
					set { _savetime = value; }
				}
    }
}
