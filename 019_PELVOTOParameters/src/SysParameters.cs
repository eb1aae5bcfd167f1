/*
 * Loads the name/value rows for one system type from sys_infoset into a case-insensitive
 * dictionary and exposes them as dynamic members, so reading a member returns its stored string.
 * Setting a member updates that cache, and when an existing key gets a different value it is also
 * recorded in a change set. Save turns the change set into one batch of UPDATE statements sent in
 * a single call. UpdateTariffMenu separately rewrites one menu row in Pub_Role_Resource, choosing
 * between two variants.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Configuration;
using TordeNia.Common.Data;
using System.Linq;
using System.Text;

namespace PELVOTO.Parameters
{
    public class SysParameters : DynamicObject
    {
        static readonly string SQL_TEMPLATE_QUERY = "select * from sys_infoset where systype='{0}'";
        static readonly string SQL_TEMPLATE_UPDATE = "UPDATE sys_infoset Set ItemValue='{0}' WHERE SysType='{1}' and ItemName='{2}';";

        public string SysType { get; private set; }

        /// <summary>
        /// Read from app settings when each instance is created; every database call opens its own
        /// context with it.
        /// </summary>
        string _conn = ConfigurationManager.AppSettings["DBConnection"];
        IDictionary<string, string> _dic = null;
        /// <summary>
        /// Holds only existing keys whose value changed, with the same case-insensitive comparer;
        /// Save writes just these.
        /// </summary>
        IDictionary<string, string> _changed = null;

        public SysParameters(string sysType)
        {
            // get the dictionary have ci property
            SysType = sysType; 

            _dic = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            _changed = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            // Init replaces the dictionary created above, passing the same comparer again.
            Init();
        }

        static string EscapeSql(string value)
        {
            // Doubles each single quote so a value fits inside the quoted template slots, e.g.
            // O'Neil becomes O''Neil; null stays null, which string.Format renders as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        void Init()
        {
            var sql = string.Format(SQL_TEMPLATE_QUERY, EscapeSql(SysType));
            using (var dbContext = new DbContext(_conn))
            {
                var dt = dbContext.Query(sql);
                // Two ItemName rows that differ only in letter case make ToDictionary throw here.
                _dic = dt.ToDictionary(i => (string)i.ItemName, i => (string)i.ItemValue, StringComparer.CurrentCultureIgnoreCase);
            }
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            var key = binder.Name;
            var res = string.Empty;

            // For an unknown name this returns false and result is null, so the dynamic binder
            // raises an error instead of yielding a value.
            var ret = _dic.TryGetValue(key, out res);
            result = res;
            return ret;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            // A null value throws here.
            var strValue = value.ToString(); 
            var key = binder.Name; 
            var backup = string.Empty;

            // A key not loaded from the table is added to the cache below but never to _changed,
            // so Save does not write it; an equal value records nothing.
            if (_dic.TryGetValue(key, out backup))
            {
                if (backup != strValue)
                {
                    _dic[key] = strValue;
                    _changed[key] = strValue;
                }
            }
            _dic[key] = strValue;
            return true;
        }

        public virtual bool Save()
        {
            StringBuilder builder = new StringBuilder();
            // Each UPDATE ends with a semicolon, so the appended statements form one batch;
            // _changed is not cleared, so a later Save sends them again.
            foreach(var kv in _changed)
            {
                var sqlUpdate = string.Format(SQL_TEMPLATE_UPDATE, EscapeSql(kv.Value), EscapeSql(SysType), EscapeSql(kv.Key));
                builder.Append(sqlUpdate);
            }

            // With no changes no connection is opened; the method returns true either way.
            if (builder.Length > 0)
            {
                using (var dbContext = new DbContext(_conn))
                {
                    var num = dbContext.Excute(builder.ToString());
                }
            }
            return true;
        }


        public virtual void UpdateTariffMenu(bool isSeg)
        {
            // Both scripts delete the row with this Code and reinsert it with a fixed identity
            // value while IDENTITY_INSERT is on; they differ only in the display name and the list
            // page URL.
            string sql = @"delete from Pub_Role_Resource where Code='11020300' if(not exists (select * from Pub_Role_Resource where Code='11020300')) begin set IDENTITY_Insert Pub_Role_Resource on INSERT INTO Pub_Role_Resource (AutoID,Code,FullName,URL,PID,PIDS,IsLeaf,Icon16,Icon32,Icon48,OrderNum,IsShowInMenu,IsEnable,CreateTime,OperID,IsToolBar,IsCommon,CommonPIDS,IsModule,OpenWidth,OpenHeight,Remark) VALUES(189,'11020300','时租卡收费设置','/Park/Business/ParkTariff/TariffList.aspx',153,'109,163,53,153',0,'','','/Images/System/64x64/normal/hourcard.png',11020300,1,1,'2023-04-12 9:30:01',3,0,0,'',0,0,600,null) set IDENTITY_Insert Pub_Role_Resource off end ";
            string sqlSeg = @"delete from Pub_Role_Resource where Code='11020300' if(not exists (select * from Pub_Role_Resource where Code='11020300')) begin set IDENTITY_Insert Pub_Role_Resource on INSERT INTO Pub_Role_Resource (AutoID,Code,FullName,URL,PID,PIDS,IsLeaf,Icon16,Icon32,Icon48,OrderNum,IsShowInMenu,IsEnable,CreateTime,OperID,IsToolBar,IsCommon,CommonPIDS,IsModule,OpenWidth,OpenHeight,Remark) VALUES(189,'11020300','时租卡分段收费设置','/Park/Business/ParkTariff/TariffSegList.aspx',153,'109,163,53,153',0,'','','/Images/System/64x64/normal/hourcard.png',11020300,1,1,'2023-04-12 9:30:01',3,0,0,'',0,0,600,null) set IDENTITY_Insert Pub_Role_Resource off end ";

            using (var dbContext = new DbContext(_conn))
            {
                // isSeg picks the segmented variant.
                dbContext.Excute(isSeg ? sqlSeg : sql);
            }
        }
    }
}
