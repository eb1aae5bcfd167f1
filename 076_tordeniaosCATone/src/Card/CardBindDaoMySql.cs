/*
 * Supplies the MySQL form of the card-binding save by overriding BindCard from the inherited SQL
 * Server class and reusing its GetFieldValueSql helper to format values. The save is an upsert: an
 * UPDATE keyed on AreaID and CardNo runs first, and an INSERT with the same values runs only when
 * that update touched no rows.
 */
using tordenia.os.Park.Area;
using tordenia.os.Util;
using System;

namespace tordenia.os.CATone.Card
{
    /// <summary>
    /// 表 Cat_CardBind (卡绑定) 数据访问类
    /// </summary>
    public class CardBindDaoMySql : tordenia.os.CATone.Card.CardBindDaoSqlServer
    {
        public override int BindCard(CardBindModel cardBind)
        {
            // The current time is formatted once and reused. On insert, {9} fills both CDateTime
            // and LMDateTime, so both columns get the same value.
            string fValueSql = base.GetFieldValueSql(System.DateTime.Now);
            string fmtSql = "UPDATE Cat_CardBind SET CardType={2},LicensePlate='{3}',UserID={4},CardFuncType={5},AuthType={6},AuthMobile='{7}',AuthPassword='{8}',LMDateTime={9} WHERE AreaID={0} AND CardNo='{1}'";
            // Enum fields are cast to int and written as plain digits. A null plate, mobile or
            // password becomes an empty string first, so those columns receive '' rather than
            // NULL.
            string sql = string.Format(fmtSql, cardBind.AreaId, GetFieldValueSql(cardBind.CardNo),
                                                          ((int)cardBind.CardType).ToString("D"),
                                                          GetFieldValueSql(cardBind.LicensePlate == null ? String.Empty : cardBind.LicensePlate),
                                                          cardBind.UserId,
                                                          ((int)cardBind.CardFuncType).ToString("D"),
                                                          ((int)cardBind.AuthType).ToString("D"),
                                                          GetFieldValueSql(cardBind.AuthMobile == null ? String.Empty : cardBind.AuthMobile),
                                                          GetFieldValueSql(cardBind.AuthPassword == null ? String.Empty : GetFieldValueSql(cardBind.AuthPassword)),
                                                          fValueSql);
            int rowsAffected = DBAccessor.ExecuteNonQuery(sql);

            // Zero affected rows means no row matched this AreaID and CardNo, so a new row is
            // inserted. Example: binding a card in an area for the first time updates 0 rows, and
            // the insert's row count is returned.
            if (rowsAffected == 0)
            {
                fmtSql = "INSERT INTO Cat_CardBind(AreaID,CardNo,CardType,LicensePlate,UserID,CardFuncType,AuthType,AuthMobile,AuthPassword,CDateTime,LMDateTime) VALUES({0}, '{1}', {2}, '{3}', {4}, {5}, {6}, '{7}', '{8}', {9}, {9})";
                sql = string.Format(fmtSql, cardBind.AreaId, GetFieldValueSql(cardBind.CardNo),
                                                          ((int)cardBind.CardType).ToString("D"),
                                                          GetFieldValueSql(cardBind.LicensePlate == null ? String.Empty : cardBind.LicensePlate),
                                                          cardBind.UserId,
                                                          ((int)cardBind.CardFuncType).ToString("D"),
                                                          ((int)cardBind.AuthType).ToString("D"),
                                                          GetFieldValueSql(cardBind.AuthMobile == null ? String.Empty : cardBind.AuthMobile),
                                                          GetFieldValueSql(cardBind.AuthPassword == null ? String.Empty : GetFieldValueSql(cardBind.AuthPassword)),
                                                          fValueSql);
                rowsAffected = DBAccessor.ExecuteNonQuery(sql);
            }
            // Returns the row count of whichever statement ran last.
            return rowsAffected;
        }
    }
}
