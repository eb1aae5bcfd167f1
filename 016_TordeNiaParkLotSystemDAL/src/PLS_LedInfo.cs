/*
 * Reads and writes rows of the PLS_LedInfo table and the link tables that tie each LED record to
 * areas (PLS_AreaLed) and parking lots (PLS_ParkLotLed). All database work goes through the static
 * DbHelperSQL helper. Duplicate checks, single-row loads and list loads use SqlParameter arrays.
 * The two-argument Add and Update overloads, the LedNo/LedName updates and the deletes build
 * literal SQL, pass string values through SqlText, and hand ExecuteSqlTran a list of statements
 * that run in list order. Paged reads call the Pageation stored procedure and read the rows from
 * its first result table and the total count from its second.
 */
namespace TordeNia.ParkLotSystem.DAL{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using System.Data.SqlClient;
	using TordeNia.ParkLotSystem.Interface;
	using TordeNia.ParkLotSystem.Entity;

	/// <summary>
	/// 数据访问类:PLS_LedInfo
	/// </summary>
	public class PLS_LedInfo:IPLS_LedInfo
	{
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil. A null input returns null, and C# concatenation turns that into an
            // empty string, so the caller's surrounding quotes produce the empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reports whether another record on the given map already uses LedName. When AutoID is
        /// positive, the row with that AutoID is left out, so a record is not counted as a
        /// duplicate of itself. Each branch builds a parameter array that matches exactly the
        /// placeholders in its SQL.
        /// </summary>
        public bool Exists(string MapNo , string LedName, int AutoID = 0)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_LedInfo");
            strSql.Append(" where ");
            // The map is not a column of PLS_LedInfo, so the LED's NodeNo is matched against every
            // node listed under MapNo in PLS_NodeInfo.
            strSql.Append(" (LedName = @LedName and NodeNo in (select NodeNo from PLS_NodeInfo where MapNo=@MapNo)) ");
            // The AutoID clause and its parameter are added together. Keep them in the same branch
            // so the SQL never names @AutoID without a value for it.
            if( AutoID > 0 )
            {
                strSql.Append(" and AutoID<>@AutoID ");

                SqlParameter[] param = {
                    new SqlParameter("@LedName",SqlDbType.VarChar,50),
                    new SqlParameter("@MapNo",SqlDbType.VarChar,50),
                    new SqlParameter("@AutoID",SqlDbType.Int,4)
                };

			    param[0].Value = LedName ;
                param[1].Value = MapNo;
			    param[2].Value = AutoID;

                return DbHelperSQL.Exists(strSql.ToString(),param);
            }
            else
            {
                SqlParameter[] param = {
                    new SqlParameter("@LedName",SqlDbType.VarChar,50),
                    new SqlParameter("@MapNo",SqlDbType.VarChar,50)
                };

			    param[0].Value = LedName ;
                param[1].Value = MapNo;

                return DbHelperSQL.Exists(strSql.ToString(),param);
            }
        }

        /// <summary>
        /// Same name check as the map-scoped overload, but across the whole table. A positive
        /// AutoID again excludes that row from the count.
        /// </summary>
        public bool Exists(string LedName, int AutoID = 0 )
        {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PLS_LedInfo");
			strSql.Append(" where ");
			strSql.Append(" (LedName = @LedName )");
            if( AutoID > 0 )
            {
                strSql.Append(" and AutoID<>@AutoID ");

                SqlParameter[] param = {
					new SqlParameter("@LedName", SqlDbType.VarChar,50),
                    new SqlParameter("@AutoID",SqlDbType.Int,4)
				};

			    param[0].Value = LedName ;
                param[1].Value = AutoID;

                return DbHelperSQL.Exists(strSql.ToString(),param);
            }
            else
            {
                SqlParameter[] param = {
					new SqlParameter("@LedName", SqlDbType.VarChar,50)
				};

			    param[0].Value = LedName ;

                return DbHelperSQL.Exists(strSql.ToString(),param);
            }
        }

        /// <summary>
        /// True when any row has this LedName or this LedNo, because the two conditions are joined
        /// with OR. Both parameters are always sent, so a value that is left at its default still
        /// takes part in the match.
        /// </summary>
        public bool Exists(string LedName = "", string LedNo = "")
        {
            var strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_LedInfo");
            strSql.Append(" where ");
            strSql.Append(" (LedName = @LedName ) or (LedNo = @LedNo)");

            var param = new[] 
				{
					new SqlParameter("@LedName", SqlDbType.VarChar,50),
					new SqlParameter("@LedNo", SqlDbType.VarChar,50)
				};

            param[0].Value = LedName;
            param[1].Value = LedNo;

            return DbHelperSQL.Exists(strSql.ToString(), param);
        }

        public bool ExistsIP(string LedIP, int AutoID  = 0 )
        {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PLS_LedInfo");
			strSql.Append(" where ");
			strSql.Append(" (LedIP = @LedIP ) ");
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>@AutoID ");
                SqlParameter[] param = {
					new SqlParameter("@LedIP", SqlDbType.VarChar,15),
                    new SqlParameter("@AutoID", SqlDbType.Int,4)			};

                param[0].Value = LedIP;
                param[1].Value = AutoID;

                return DbHelperSQL.Exists(strSql.ToString(), param);
            }
            else
            {
                SqlParameter[] param = {
					new SqlParameter("@LedIP", SqlDbType.VarChar,15)
				};

                param[0].Value = LedIP;

                return DbHelperSQL.Exists(strSql.ToString(), param);
            }
        }

        /// <summary>
        /// 根据LedNo或者LedName获取当前屏幕在节点里面的位置
        /// </summary>
        public static int GetNodePlaceByLedNoOrLedName(string ledName, string ledNo)
        {
            // Reads nodeplace from a row whose name or number matches. When several rows match,
            // GetSingle takes one of them, so the caller should pass identifiers that pick out one
            // record. When GetSingle returns null the method returns 0; otherwise the value goes
            // through Convert.ToInt32.
            var strSql = new StringBuilder();
            strSql.Append("select nodeplace from pls_ledinfo");
            strSql.Append(" where ");
            strSql.Append("ledname = @ledname or ledno = @ledno");

            SqlParameter[] param = {
                                     new SqlParameter("@ledname", SqlDbType.VarChar, 20),
                                     new SqlParameter("@ledno", SqlDbType.VarChar, 20),
                                 };
            param[0].Value = ledName;
            param[1].Value = ledNo;
            var obj = DbHelperSQL.GetSingle(strSql.ToString(), param);
            if (obj == null)
            {
                return 0;
            }
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.PLS_LedInfo model)
		{
			// Inserts one full record and returns its new AutoID. The column list, the VALUES
			// placeholder list and the parameter array all follow the same order. Adding a column
			// means changing all three, plus the index-based assignments below.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PLS_LedInfo(");
			strSql.Append("LedNo,NodeNo,NodePlace,LedName,ArrowAspect,ArrowColor,ArrowAction,LedX,LedY,Angle,LedType,LedCom,ShowInfo,LedReserve,LedAlarm,PID,LedComAddr,LedIP,UserName,PW,Port,ConnectDevType, LedComAddr2 ,ShowType, StopSenonds,MoveSpeed,FirstRowFixShow,SecondRowFixShow, FirstShow1,FirstSpaceTag1,FirstSpaceSelect1 ,FirstShow2, FirstSpaceTag2,FirstSpaceSelect2,FirstShow3, SecondShow1,SecondSpaceTag1,SecondSpaceSelect1 ,SecondShow2,SecondSpaceTag2,SecondSpaceSelect2,SecondShow3,LeftShow,RightShow,ArrowToLeft,IsGroupLed,[Group],[TotalSpace],[IsShowSpace])");
			strSql.Append(" values (");
			strSql.Append("@LedNo,@NodeNo,@NodePlace,@LedName,@ArrowAspect,@ArrowColor,@ArrowAction,@LedX,@LedY,@Angle,@LedType,@LedCom,@ShowInfo,@LedReserve,@LedAlarm,@PID,@LedComAddr,@LedIP,@UserName,@PW,@Port,@ConnectDevType, @LedComAddr2,@ShowType, @StopSenonds,@MoveSpeed,@FirstRowFixShow,@SecondRowFixShow, @FirstShow1,@FirstSpaceTag1,@FirstSpaceSelect1 ,@FirstShow2, @FirstSpaceTag2,@FirstSpaceSelect2,@FirstShow3, @SecondShow1,@SecondSpaceTag1,@SecondSpaceSelect1 ,@SecondShow2,@SecondSpaceTag2,@SecondSpaceSelect2,@SecondShow3,@LeftShow,@RightShow,@ArrowToLeft,@IsGroupLed,@Group,@TotalSpace,@IsShowSpace)");
			// Appending the select in the same batch makes GetSingle return the identity created
			// by this insert instead of a count of affected rows.
			strSql.Append(";select @@IDENTITY");
			// The index of each element here is the index used in the assignments below (0 to 48).
			// Inserting an entry in the middle shifts every later index.
			SqlParameter[] parameters = {
					new SqlParameter("@LedNo", SqlDbType.VarChar,20),
					new SqlParameter("@NodeNo", SqlDbType.VarChar,20),
					new SqlParameter("@NodePlace", SqlDbType.Int,4),
					new SqlParameter("@LedName", SqlDbType.VarChar,50),
					new SqlParameter("@ArrowAspect", SqlDbType.Int,4),
					new SqlParameter("@ArrowColor", SqlDbType.Int,4),
					new SqlParameter("@ArrowAction", SqlDbType.Int,4),
					new SqlParameter("@LedX", SqlDbType.Int,4),
					new SqlParameter("@LedY", SqlDbType.Int,4),
					new SqlParameter("@Angle", SqlDbType.Int,4),
					new SqlParameter("@LedType", SqlDbType.SmallInt,2),
					new SqlParameter("@LedCom", SqlDbType.SmallInt,2),
					new SqlParameter("@ShowInfo", SqlDbType.VarChar,256),
					new SqlParameter("@LedReserve", SqlDbType.SmallInt,2),
					new SqlParameter("@LedAlarm", SqlDbType.Int,4),
					new SqlParameter("@PID", SqlDbType.Int,4),
					new SqlParameter("@LedComAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@LedIP", SqlDbType.VarChar,15),
					new SqlParameter("@UserName", SqlDbType.VarChar,32),
					new SqlParameter("@PW", SqlDbType.VarChar,16),
					new SqlParameter("@Port", SqlDbType.Int,4),
			        new SqlParameter("@ConnectDevType", SqlDbType.SmallInt),
                    new SqlParameter("@LedComAddr2", SqlDbType.Int,4),
                    new SqlParameter("@ShowType", SqlDbType.Int,4),
                    new SqlParameter("@StopSenonds", SqlDbType.Int,4),
                    new SqlParameter("@MoveSpeed", SqlDbType.Int,4),
                    new SqlParameter("@FirstRowFixShow", SqlDbType.VarChar,200),
                    new SqlParameter("@SecondRowFixShow", SqlDbType.VarChar,200),
                    new SqlParameter("@FirstShow1", SqlDbType.VarChar,200),
                    new SqlParameter("@FirstSpaceTag1", SqlDbType.VarChar,100),
                    new SqlParameter("@FirstSpaceSelect1", SqlDbType.Int,4),
                    new SqlParameter("@FirstShow2", SqlDbType.VarChar,200),
                    new SqlParameter("@FirstSpaceTag2", SqlDbType.VarChar,100),
                    new SqlParameter("@FirstSpaceSelect2", SqlDbType.Int,4),
                    new SqlParameter("@FirstShow3", SqlDbType.VarChar,200),
                    new SqlParameter("@SecondShow1", SqlDbType.VarChar,200),
                    new SqlParameter("@SecondSpaceTag1", SqlDbType.VarChar,100),
                    new SqlParameter("@SecondSpaceSelect1", SqlDbType.Int,4),
                    new SqlParameter("@SecondShow2", SqlDbType.VarChar,200),
                    new SqlParameter("@SecondSpaceTag2", SqlDbType.VarChar,100),
                    new SqlParameter("@SecondSpaceSelect2", SqlDbType.Int,4),
                    new SqlParameter("@SecondShow3", SqlDbType.VarChar,200),
                    new SqlParameter("@LeftShow", SqlDbType.VarChar,200),
                    new SqlParameter("@RightShow", SqlDbType.VarChar,200),
                    new SqlParameter("@ArrowToLeft", SqlDbType.Int,4),
                    new SqlParameter("@IsGroupled", SqlDbType.VarChar,5),
                    new SqlParameter("@Group", SqlDbType.VarChar,200),
                    new SqlParameter("@TotalSpace", SqlDbType.Int,4),
                    new SqlParameter("@IsShowSpace", SqlDbType.Int,4),
                    };
			parameters[0].Value = model.LedNo;
			parameters[1].Value = model.NodeNo;
			parameters[2].Value = model.NodePlace;
			parameters[3].Value = model.LedName;
			parameters[4].Value = model.ArrowAspect;
			parameters[5].Value = model.ArrowColor;
			parameters[6].Value = model.ArrowAction;
			parameters[7].Value = model.LedX;
			parameters[8].Value = model.LedY;
			parameters[9].Value = model.Angle;
			parameters[10].Value = model.LedType;
			parameters[11].Value = model.LedCom;
			parameters[12].Value = model.ShowInfo;
			parameters[13].Value = model.LedReserve;
			parameters[14].Value = model.LedAlarm;
			parameters[15].Value = model.PID;
			parameters[16].Value = model.LedComAddr;
			parameters[17].Value = model.LedIP;
			parameters[18].Value = model.UserName;
			parameters[19].Value = model.PW;
			parameters[20].Value = model.Port;
            parameters[21].Value = model.ConnectDevType;
            // The model property LedCommAddr2 fills the LedComAddr2 column.
            parameters[22].Value = model.LedCommAddr2;
            parameters[23].Value = model.ShowType;
            parameters[24].Value = model.StopSenonds;
            parameters[25].Value = model.MoveSpeed;
            parameters[26].Value = model.FirstRowFixShow;
            parameters[27].Value = model.SecondRowFixShow;
            parameters[28].Value = model.FirstShow1;
            parameters[29].Value = model.FirstSpaceTag1;
            parameters[30].Value = model.FirstSpaceSelect1;
            parameters[31].Value = model.FirstShow2;
            parameters[32].Value = model.FirstSpaceTag2;
            parameters[33].Value = model.FirstSpaceSelect2;
            parameters[34].Value = model.FirstShow3;
            parameters[35].Value = model.SecondShow1;
            parameters[36].Value = model.SecondSpaceTag1;
            parameters[37].Value = model.SecondSpaceSelect1;
            parameters[38].Value = model.SecondShow2;
            parameters[39].Value = model.SecondSpaceTag2;
            parameters[40].Value = model.SecondSpaceSelect2;
            parameters[41].Value = model.SecondShow3;
            parameters[42].Value = model.LeftShow;
            parameters[43].Value = model.RightShow;
            parameters[44].Value = model.ArrowToLeft;
            parameters[45].Value = model.IsGroupLed.ToString();

            //led分组
            var groupStr = "";
            // Group names are joined with a trailing separator. For example, groups A and B give
            // "A|B|". A null or empty Groups list stores an empty string, and the parameter length
            // caps the joined text at 200 characters.
            if (model.Groups != null && model.Groups.Count > 0)
            {
                foreach (var g in model.Groups)
                {
                    groupStr += g;
                    groupStr += "|";
                }
            }
            parameters[46].Value = groupStr;

            //led总长度
            parameters[47].Value = model.TotalSpace;
            //是否显示剩余车位
            parameters[48].Value = model.IsShowSpace;

            // @@IDENTITY comes back as a numeric value, which Convert.ToInt32 narrows to the int
            // AutoID. A null result is reported as 0.
            Object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.PLS_LedInfo model,Entity.PLS_AreaInfo modelArea)
        {
            // Inserts a reduced record (12 columns) and links it to an area in one batch. The LED
            // insert runs first and the PLS_AreaLed link second, both keyed by the same
            // model.LedNo. The method returns whatever ExecuteSqlTran reports.
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_LedInfo(");
            strSql.Append("LedNo,NodeNo,NodePlace,LedName,ArrowAspect,ArrowColor,ArrowAction,LedX,LedY,Angle,LedAlarm,PID");
            strSql.Append(") values (");
            // Text columns are quoted after SqlText escaping. Numeric properties are concatenated
            // unquoted, so they must render as plain SQL numbers.
            strSql.Append(
                "'" + SqlText(model.LedNo) + "'," +
                "'" + SqlText(model.NodeNo) + "'," +
                model.NodePlace.ToString() + "," +
                "'" + SqlText(model.LedName) + "'," +
                model.ArrowAspect.ToString() + "," +
                model.ArrowColor.ToString() + "," +
                model.ArrowAction.ToString() + "," +
                model.LedX + "," +
                model.LedY + "," +
                model.Angle + "," +
                model.LedAlarm + "," +
                model.PID + 
                ") ");
            list.Add(strSql.ToString());


            strSql = new StringBuilder();
            strSql.Append("insert into PLS_AreaLed(");
            strSql.Append("AreaNo,LedNo");
            strSql.Append(") values (");
            strSql.Append("'" + SqlText(modelArea.AreaNo) + "'," +
                "'" + SqlText(model.LedNo) + "'" +
                ") ");
            list.Add(strSql.ToString());

            return DbHelperSQL.ExecuteSqlTran(list);

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.PLS_LedInfo model)
		{
			// Overwrites every column of the row with model.AutoID. A second statement in the same
			// batch then copies the new NodeNo and NodePlace to every row whose PID equals this
			// AutoID, so those rows follow this record when it moves.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PLS_LedInfo set ");
			strSql.Append("LedNo=@LedNo,");
			strSql.Append("NodeNo=@NodeNo,");
			strSql.Append("NodePlace=@NodePlace,");
			strSql.Append("LedName=@LedName,");
			strSql.Append("ArrowAspect=@ArrowAspect,");
			strSql.Append("ArrowColor=@ArrowColor,");
			strSql.Append("ArrowAction=@ArrowAction,");
			strSql.Append("LedX=@LedX,");
			strSql.Append("LedY=@LedY,");
			strSql.Append("Angle=@Angle,");
			strSql.Append("LedType=@LedType,");
			strSql.Append("LedCom=@LedCom,");
			strSql.Append("ShowInfo=@ShowInfo,");
			strSql.Append("LedReserve=@LedReserve,");
			strSql.Append("LedAlarm=@LedAlarm,");
			strSql.Append("PID=@PID,");
			strSql.Append("LedComAddr=@LedComAddr,");
			strSql.Append("LedIP=@LedIP,");
			strSql.Append("UserName=@UserName,");
			strSql.Append("PW=@PW,");
			strSql.Append("Port=@Port,");
            strSql.Append("ConnectDevType=@ConnectDevType,");
            strSql.Append("ShowType=@ShowType,");
            strSql.Append("LedComAddr2=@LedComAddr2,");
            strSql.Append("StopSenonds=@StopSenonds,");
            strSql.Append("MoveSpeed=@MoveSpeed,");
            strSql.Append("FirstRowFixShow=@FirstRowFixShow,");
            strSql.Append("SecondRowFixShow=@SecondRowFixShow,");
            strSql.Append("FirstShow1=@FirstShow1,");
            strSql.Append("FirstSpaceTag1=@FirstSpaceTag1,");
            strSql.Append("FirstSpaceSelect1=@FirstSpaceSelect1,");
            strSql.Append("FirstShow2=@FirstShow2,");
            strSql.Append("FirstSpaceTag2=@FirstSpaceTag2,");
            strSql.Append("FirstSpaceSelect2=@FirstSpaceSelect2,");
            strSql.Append("FirstShow3=@FirstShow3,");
            strSql.Append("SecondShow1=@SecondShow1,");
            strSql.Append("SecondSpaceTag1=@SecondSpaceTag1,");
            strSql.Append("SecondSpaceSelect1=@SecondSpaceSelect1,");
            strSql.Append("SecondShow2=@SecondShow2,");
            strSql.Append("SecondSpaceTag2=@SecondSpaceTag2,");
            strSql.Append("SecondSpaceSelect2=@SecondSpaceSelect2,");
            strSql.Append("SecondShow3=@SecondShow3, ");
            strSql.Append("LeftShow=@LeftShow, ");
            strSql.Append("RightShow=@RightShow, ");
            strSql.Append("ArrowToLeft=@ArrowToLeft, ");
            strSql.Append("IsGroupLed=@IsGroupLed, ");
            strSql.Append("[Group]=@Group, ");
            strSql.Append("[TotalSpace]=@TotalSpace, ");
            strSql.Append("[IsShowSpace]=@IsShowSpace ");
            strSql.Append(" where AutoID=@AutoID");
            // The second statement reuses @NodeNo, @NodePlace and @AutoID from the first, so a
            // single parameter array serves both statements.
            strSql.Append(";update  PLS_LedInfo set  NodeNo = @NodeNo , NodePlace = @NodePlace   where PID=@AutoID");
            // This array is not in the same order as the one in Add: @AutoID sits at index 22 and
            // @ShowType is last, at 49. The assignments below follow this order, so check indexes
            // here rather than copying them from Add.
            SqlParameter[] parameters = {
					new SqlParameter("@LedNo", SqlDbType.VarChar,20),
					new SqlParameter("@NodeNo", SqlDbType.VarChar,20),
					new SqlParameter("@NodePlace", SqlDbType.Int,4),
					new SqlParameter("@LedName", SqlDbType.VarChar,50),
					new SqlParameter("@ArrowAspect", SqlDbType.Int,4),
					new SqlParameter("@ArrowColor", SqlDbType.Int,4),
					new SqlParameter("@ArrowAction", SqlDbType.Int,4),
					new SqlParameter("@LedX", SqlDbType.Int,4),
					new SqlParameter("@LedY", SqlDbType.Int,4),
					new SqlParameter("@Angle", SqlDbType.Int,4),
					new SqlParameter("@LedType", SqlDbType.SmallInt,2),
					new SqlParameter("@LedCom", SqlDbType.SmallInt,2),
					new SqlParameter("@ShowInfo", SqlDbType.VarChar,256),
					new SqlParameter("@LedReserve", SqlDbType.SmallInt,2),
					new SqlParameter("@LedAlarm", SqlDbType.Int,4),
					new SqlParameter("@PID", SqlDbType.Int,4),
					new SqlParameter("@LedComAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@LedIP", SqlDbType.VarChar,15),
					new SqlParameter("@UserName", SqlDbType.VarChar,32),
					new SqlParameter("@PW", SqlDbType.VarChar,16),
					new SqlParameter("@Port", SqlDbType.Int,4),
			        new SqlParameter("@ConnectDevType", SqlDbType.SmallInt),
                    new SqlParameter("@AutoID", SqlDbType.Int,4),
                    new SqlParameter("@LedComAddr2", SqlDbType.Int,4),
                    new SqlParameter("@StopSenonds", SqlDbType.Int,4),
                    new SqlParameter("@MoveSpeed", SqlDbType.Int,4),
                    new SqlParameter("@FirstRowFixShow", SqlDbType.VarChar,200),
                    new SqlParameter("@SecondRowFixShow", SqlDbType.VarChar,200),
                    new SqlParameter("@FirstShow1", SqlDbType.VarChar,200),
                    new SqlParameter("@FirstSpaceTag1", SqlDbType.VarChar,100),
                    new SqlParameter("@FirstSpaceSelect1", SqlDbType.Int,4),
                    new SqlParameter("@FirstShow2", SqlDbType.VarChar,200),
                    new SqlParameter("@FirstSpaceTag2", SqlDbType.VarChar,100),
                    new SqlParameter("@FirstSpaceSelect2", SqlDbType.Int,4),
                    new SqlParameter("@FirstShow3", SqlDbType.VarChar,200),
                    new SqlParameter("@SecondShow1", SqlDbType.VarChar,200),
                    new SqlParameter("@SecondSpaceTag1", SqlDbType.VarChar,100),
                    new SqlParameter("@SecondSpaceSelect1", SqlDbType.Int,4),
                    new SqlParameter("@SecondShow2", SqlDbType.VarChar,200),
                    new SqlParameter("@SecondSpaceTag2", SqlDbType.VarChar,100),
                    new SqlParameter("@SecondSpaceSelect2", SqlDbType.Int,4),
                    new SqlParameter("@SecondShow3", SqlDbType.VarChar,200),
                    new SqlParameter("@LeftShow", SqlDbType.VarChar,200),
                    new SqlParameter("@RightShow", SqlDbType.VarChar,200),
                    new SqlParameter("@ArrowToLeft", SqlDbType.Int,4),
                    new SqlParameter("@IsGroupLed", SqlDbType.VarChar,5),
                    new SqlParameter("@Group", SqlDbType.VarChar,200),
                    new SqlParameter("@TotalSpace", SqlDbType.Int,4),
                    new SqlParameter("@IsShowSpace", SqlDbType.Int,4),
                    new SqlParameter("@ShowType", SqlDbType.Int,4),
                    };
	
			parameters[0].Value = model.LedNo;
			parameters[1].Value = model.NodeNo;
			parameters[2].Value = model.NodePlace;
			parameters[3].Value = model.LedName;
			parameters[4].Value = model.ArrowAspect;
			parameters[5].Value = model.ArrowColor;
			parameters[6].Value = model.ArrowAction;
			parameters[7].Value = model.LedX;
			parameters[8].Value = model.LedY;
			parameters[9].Value = model.Angle;
			parameters[10].Value = model.LedType;
			parameters[11].Value = model.LedCom;
			parameters[12].Value = model.ShowInfo;
			parameters[13].Value = model.LedReserve;
			parameters[14].Value = model.LedAlarm;
			parameters[15].Value = model.PID;
			parameters[16].Value = model.LedComAddr;
			parameters[17].Value = model.LedIP;
			parameters[18].Value = model.UserName;
			parameters[19].Value = model.PW;
			parameters[20].Value = model.Port;
			parameters[21].Value = model.ConnectDevType;
			parameters[22].Value = model.AutoID;
            parameters[23].Value = model.LedCommAddr2;
            parameters[24].Value = model.StopSenonds;
            parameters[25].Value = model.MoveSpeed;
            parameters[26].Value = model.FirstRowFixShow;
            parameters[27].Value = model.SecondRowFixShow;
            parameters[28].Value = model.FirstShow1;
            parameters[29].Value = model.FirstSpaceTag1;
            parameters[30].Value = model.FirstSpaceSelect1;
            parameters[31].Value = model.FirstShow2;
            parameters[32].Value = model.FirstSpaceTag2;
            parameters[33].Value = model.FirstSpaceSelect2;
            parameters[34].Value = model.FirstShow3;
            parameters[35].Value = model.SecondShow1;
            parameters[36].Value = model.SecondSpaceTag1;
            parameters[37].Value = model.SecondSpaceSelect1;
            parameters[38].Value = model.SecondShow2;
            parameters[39].Value = model.SecondSpaceTag2;
            parameters[40].Value = model.SecondSpaceSelect2;
            parameters[41].Value = model.SecondShow3;
            parameters[42].Value = model.LeftShow;
            parameters[43].Value = model.RightShow;
            parameters[44].Value = model.ArrowToLeft;
            parameters[45].Value = model.IsGroupLed.ToString();

            //led分组
            var groupStr = "";
            if (model.Groups != null && model.Groups.Count > 0)
            {
                foreach (var g in model.Groups)
                {
                    groupStr += g;
                    groupStr += "|";
                }
            }
            parameters[46].Value = groupStr;

            //led总长度
            parameters[47].Value = model.TotalSpace;
            //是否显示剩余车位
            parameters[48].Value = model.IsShowSpace;

            parameters[49].Value = model.ShowType;

			// ExecuteSql runs both statements as one command. The method returns true only when
			// the reported affected-row count is above zero.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        /// <summary>
        /// Updates the core columns of the row with model.AutoID using literal SQL. When entityArea
        /// is given, its area link is also replaced. Only the listed columns change; the display
        /// and network columns keep their stored values.
        /// </summary>
        public bool Update(Entity.PLS_LedInfo model,Entity.PLS_AreaInfo entityArea)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_LedInfo set ");
            strSql.Append(" LedNo = '" + SqlText(model.LedNo) + "' , ");
            strSql.Append(" NodeNo = '" + SqlText(model.NodeNo) + "' , ");
            strSql.Append(" NodePlace = " + model.NodePlace.ToString() + " , ");
            strSql.Append(" LedName = '" + SqlText(model.LedName) + "' ,");
            strSql.Append("ArrowAspect=" + model.ArrowAspect.ToString() + ",");
            strSql.Append("ArrowAction=" + model.ArrowAction.ToString() + ",");
            strSql.Append("ArrowColor=" + model.ArrowColor.ToString() + ",");
            strSql.Append("LedX=" + model.LedX.ToString() + ",");
            strSql.Append("LedY=" + model.LedY.ToString() + ",");
            strSql.Append("Angle=" + model.Angle.ToString() + ",");
            strSql.Append("LedAlarm=" + model.LedAlarm.ToString() + ",");
            strSql.Append("PID=" + model.PID.ToString() + ",");
            strSql.Append("ConnectDevType=" + model.ConnectDevType.ToString());
            strSql.Append(" where AutoID=" + model.AutoID);
            list.Add(strSql.ToString());
            if (entityArea != null)
            {
                // The delete is put first in the list because its subquery finds the LedNo still
                // stored under this AutoID. If it ran after the update, it would look up the new
                // LedNo and leave the old link row behind.
                list.Insert(0, "delete from PLS_AreaLed where LedNo in(select LedNo from PLS_LedInfo where AutoID=" + model.AutoID + ")");
                // The new link uses the LedNo from the model, which is the value the update at the
                // front of the batch has just written.
                list.Add("insert into PLS_AreaLed(AreaNo,LedNo) values ('" + SqlText(entityArea.AreaNo) + "','" + SqlText(model.LedNo) + "')");
            }

            // ExecuteSqlTran's result decides success, and any value above zero counts as true.
            int i =  DbHelperSQL.ExecuteSqlTran(list);
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 通过屏编号或者屏名称更新屏幕箭头方向，车号，车左，车右的设置
        /// </summary>
        public bool UpdateByLedNoOrLedName(int arrowAspect, int arrowToLeft, string leftShow, string rightShow,
                                           string ledName = "", string ledNo = "")
        {
            var list = new System.Collections.Generic.List<string>();
            var strSql = new StringBuilder();
            strSql.Append("update PLS_LedInfo set ");
            strSql.Append(" arrowAspect = " + arrowAspect + " , ");
            strSql.Append(" arrowToLeft = " + arrowToLeft + " , ");
            strSql.Append(" leftShow = '" + SqlText(leftShow) + "' , ");
            strSql.Append(" rightShow = '" + SqlText(rightShow) + "' ");
            strSql.Append(" where LedName='" + SqlText(ledName) + "' ");
            strSql.Append(" or LedNo='" + SqlText(ledNo) + "'");
            list.Add(strSql.ToString());

            // The single statement is still sent through ExecuteSqlTran, and a result above zero
            // counts as success.
            var i = DbHelperSQL.ExecuteSqlTran(list);
            return i > 0;
        }

        /// <summary>
        /// 通过屏编号更新箭头方向，车号
        /// </summary>
        public bool UpdateByLedNo(string ledno, int arrowAspect, int arrowColor, int arrowAction, int remain)
        {
            var list = new System.Collections.Generic.List<string>();
            var strSql = new StringBuilder();
            strSql.Append("update PLS_LedInfo set ");
            strSql.Append(" ArrowAspect = " + arrowAspect + " , ");
            strSql.Append(" ArrowColor = " + arrowColor + " , ");
            strSql.Append(" ArrowAction = '" + arrowAction + "' , ");
            strSql.Append(" RemainCarNum = '" + remain + "' ");
            strSql.Append(" where LedNo='" + SqlText(ledno) + "'");
            list.Add(strSql.ToString());

            var i = DbHelperSQL.ExecuteSqlTran(list);
            return i > 0;
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AutoID)
		{
			// Deletes the LED with this AutoID together with its parking-lot links. The link
			// delete is queued first because its subquery reads LedNo from the PLS_LedInfo row,
			// which must still exist when that statement runs.
			StringBuilder strSql=new StringBuilder();
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            list.Add("delete from  PLS_ParkLotLed   where LedNo in(select LedNo from PLS_LedInfo where  AutoID=" + AutoID.ToString() + " )");
            strSql.Append("delete from PLS_LedInfo ");
			strSql.Append(" where AutoID=" + AutoID.ToString() );
            list.Add(strSql.ToString());
			
			int rows =  DbHelperSQL.ExecuteSqlTran(list);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string LedNo)
        {
             // Same two-step delete keyed directly by LedNo: the parking-lot links go first, then
             // the LED row. Calling ToString on a null LedNo throws NullReferenceException before
             // any SQL runs.
             StringBuilder strSql = new StringBuilder();
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            list.Add("delete from  PLS_ParkLotLed   where  LedNo='" + SqlText(LedNo.ToString()) + "' ");
            strSql.Append("delete from PLS_LedInfo ");
            strSql.Append(" where LedNo='" + SqlText(LedNo.ToString()) + "'");
            list.Add(strSql.ToString());
            int rows = DbHelperSQL.ExecuteSqlTran(list);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Entity.PLS_LedInfo GetModel(int AutoID)
		{	
			// With a positive AutoID this loads that exact row. With zero or a negative value it
			// instead returns the row with the greatest LedNo. LedNo is text, so the comparison is
			// by character: "9" sorts above "10".
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from PLS_LedInfo ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;
            if (AutoID > 0)
            {
                using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
                {
                    if (dr.Read())
                    {
                        return new Entity.PLS_LedInfo(dr);
                    }
                }
            }
            else
            {
                using (SqlDataReader dr = DbHelperSQL.ExecuteReader("select top 1 *  from PLS_LedInfo   order by LedNo desc", null))
                {
                    if (dr.Read())
                    {
                        return new Entity.PLS_LedInfo(dr);
                    }
                }
            }
			// Reached when the chosen query returns no row.
			return null;
		}
        /// <summary>
        /// Loads the first row whose LedNo or LedName matches. No ORDER BY is given, so when both
        /// arguments match different rows, which one is returned is not fixed.
        /// </summary>
        public Entity.PLS_LedInfo GetModel(string LedNo = "",string ledName = "")
        {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from PLS_LedInfo ");
			strSql.Append(" where LedNo=@LedNo");
            strSql.Append(" or LedName=@LedName");
			SqlParameter[] parameters = {
					new SqlParameter("@LedNo", SqlDbType.VarChar,20),
                    new SqlParameter("@LedName", SqlDbType.VarChar,50)
                    };
            parameters[0].Value = LedNo;
            parameters[1].Value = ledName;
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dr.Read())
				{
					return new Entity.PLS_LedInfo(dr);
				}
			}
			return null;
        }
        /// <summary>
        /// Finds the LED at a given position on a node. Only the first matching row is turned into
        /// an entity, and null is returned when nothing matches.
        /// </summary>
        public Entity.PLS_LedInfo GetModel(string NodeNo, int NodePlace )
        {	
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append("  from PLS_LedInfo ");
            strSql.Append(" where NodeNo=@NodeNo and NodePlace=@NodePlace");
			SqlParameter[] parameters = {
					new SqlParameter("@NodeNo", SqlDbType.VarChar,20),
					new SqlParameter("@NodePlace", SqlDbType.Int,4)			};
			parameters[0].Value = NodeNo;
			parameters[1].Value = NodePlace;
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dr.Read())
				{
					return new Entity.PLS_LedInfo(dr);
				}
			}
			return null;
        }
		

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<Entity.PLS_LedInfo> GetList()
		{
			// Loads every LED row with no filter and no ordering. The result is an empty list,
			// never null, when the table is empty.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select  * from  PLS_LedInfo ");

            IList<Entity.PLS_LedInfo> list = new List<Entity.PLS_LedInfo>();
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    list.Add(new Entity.PLS_LedInfo(dr));
                }
            }
            return list;
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_LedInfo> GetListByNodeNo(string NodeNo)
        {

            // Null is replaced by an empty string because ADO.NET does not send a SqlParameter
            // whose Value is null. A null argument therefore matches only rows whose NodeNo is
            // empty, instead of raising a missing-parameter error.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select PLS_LedInfo.* from PLS_LedInfo  where NodeNo=@NodeNo  ");
            SqlParameter[] parameters = {
					new SqlParameter("@NodeNo", SqlDbType.VarChar)	};
            parameters[0].Value = NodeNo ?? "";
            IList<Entity.PLS_LedInfo> list = new List<Entity.PLS_LedInfo>();
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (dr.Read())
                {
                    list.Add(new Entity.PLS_LedInfo(dr));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_LedInfo> GetListByMapNo(string MapNo)
        {

            StringBuilder strSql = new StringBuilder();
            // Keeps LEDs of the listed LedType values whose NodeNo is either a node on this map or
            // a DevNo of a detection device on this map. UNION ALL merges both key sets into one
            // IN list.
            strSql.Append(@"select PLS_LedInfo.* from PLS_LedInfo where (LedType in (0,5,6)) 
                and NodeNo in (select NodeNo from PLS_NodeInfo where MapNo=@MapNo union all select DevNo from PLS_ParkLotDetectionDev where MapNo=@MapNo)  ");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar)	};
            parameters[0].Value = MapNo ?? "";
            IList<Entity.PLS_LedInfo> list = new List<Entity.PLS_LedInfo>();
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (dr.Read())
                {
                    list.Add(new Entity.PLS_LedInfo(dr));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_LedInfo> GetListByAreaNo(string AreaNo)
        {

            StringBuilder strSql = new StringBuilder();
            // Goes through the PLS_AreaLed link table, so only LEDs linked to this area by LedNo
            // are returned. A null AreaNo is sent as an empty string.
            strSql.Append("select PLS_LedInfo.* from PLS_LedInfo  where LedNo in(select LedNo from PLS_AreaLed where AreaNo=@AreaNo)  ");
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar)	};
            parameters[0].Value = AreaNo ?? "";
            IList<Entity.PLS_LedInfo> list = new List<Entity.PLS_LedInfo>();
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (dr.Read())
                {
                    list.Add(new Entity.PLS_LedInfo(dr));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_LedInfo> GetListByParkLotNo(string ParkLotNo)
        {

            StringBuilder strSql = new StringBuilder();
            // Same pattern through PLS_ParkLotLed. LEDs never linked to the lot are left out, and
            // a null ParkLotNo becomes an empty string.
            strSql.Append("select PLS_LedInfo.* from PLS_LedInfo  where LedNo in(select LedNo from PLS_ParkLotLed where ParkLotNo=@ParkLotNo)  ");
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar)	};
            parameters[0].Value = ParkLotNo ?? "";
            IList<Entity.PLS_LedInfo> list = new List<Entity.PLS_LedInfo>();
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (dr.Read())
                {
                    list.Add(new Entity.PLS_LedInfo(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.PLS_LedInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The procedure always receives a WHERE clause. An empty filter becomes the
            // always-true 2>1, which matches every row. A non-empty filter is a bare condition
            // that gets the keyword prefixed here.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            else
            {
                Where = " where " + Where;
            }
            // Pageation receives the page size, the page index, the condition, the table name, the
            // select list "*", the ordering and AutoID as the key column, in that parameter order.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000), 
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000), 
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000), 
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			parameters[3].Value = "PLS_LedInfo";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";
			DataSet ds = DbHelperSQL.RunProcedure("Pageation",parameters,"ds");
            IList<Entity.PLS_LedInfo> list = new List<Entity.PLS_LedInfo>();
            if (ds != null)
            {
                // Rows of the requested page come from the first result table, and the total match
                // count comes from the first cell of the second table. When ds is null,
                // RecordCount keeps whatever value the caller passed in.
                if (ds.Tables[0] != null)
                {
                    list = Entity.PLS_LedInfo.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<VM_LedInfo> GetListVM(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Pages over the VM_LedInfo source instead of the table. Unlike GetList, a non-empty
            // Where is passed on unchanged, so callers must include the where keyword themselves.
            // Only an empty filter is replaced by " where 2>1 ".
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000), 
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000), 
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000), 
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VM_LedInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<VM_LedInfo> list = new List<VM_LedInfo>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = VM_LedInfo.GetList(ds.Tables[0]);
                }
                // The total count is parsed from text with Convert.ToInt32 and written back
                // through the ref parameter for the caller's pager.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
	}
}
