/*
 * Stores and loads one parking-booking configuration row per area in the Cat_ParkBookingConfig
 * table by building SQL text and passing it to the DBAccessor inherited from DaoBase. Writes go
 * through GetInsertSql and GetUpdateSql, which turn a BookingConfigModel into column values.
 * UpdateParkBookingConfig sends both statements inside one IF EXISTS batch, so it inserts or
 * updates depending on whether the area already has a row. Reads run SQL_GET filtered by area, and
 * each returned row is turned back into a model by ProcessResultSet, which this class supplies to
 * the accessor as its row processor.
 */
namespace tordenia.os.CATone.Area
{
    using tordenia.os.Park.Booking;
    using tordenia.os.Util;
    using System;
    using System.Data;
    using System.Text;

    public class ParkBookingConfigDaoSqlServer : DaoBase, ParkBookingConfigDao, DBResultSetProcessor
    {
        /// <summary>
        /// Carries no WHERE clause, so each caller appends its own filter; the column list matches
        /// the names ProcessResultSet reads.
        /// </summary>
        private const string SQL_GET = "\r\n            SELECT AreaID,ParkBookingDays,NeedOtherApprove,OtherApprovedAddress\r\n                   ,NeedAdminApprove,AdminCatoneNo,AdminTel,EnableSMS\r\n                   ,CarType\r\n                   ,InputBookingPerson,InputBookingPersonTel,InputCertificateNo,CertificateType,InputPersonPhoto,VisitReason\r\n                   ,PersonPhotoType,CUserID,CDateTime,LMUserID,LMDateTime\r\n              FROM Cat_ParkBookingConfig";
        /// <summary>
        /// The {0} placeholder receives the comma-separated value list from GetInsertSql, whose
        /// values must follow this column order exactly, twenty in all.
        /// </summary>
        private const string SQL_INSERT = "\r\n            INSERT INTO Cat_ParkBookingConfig(AreaID,ParkBookingDays,NeedOtherApprove,OtherApprovedAddress\r\n                        ,NeedAdminApprove,AdminCatoneNo,AdminTel,EnableSMS\r\n                        ,CarType\r\n                        ,InputBookingPerson,InputBookingPersonTel,InputCertificateNo,CertificateType,InputPersonPhoto,VisitReason\r\n                        ,PersonPhotoType,CUserID,CDateTime,LMUserID,LMDateTime)\r\n            VALUES({0});";

        /// <summary>
        /// Defaults the unset dates and then runs the insert; the caller's model is changed in
        /// place, so after the call its dates hold the values that were written.
        /// </summary>
        public int AddParkBookingConfig(BookingConfigModel bookingConfig)
        {
            // One timestamp is taken so that a new row with neither date set gets an equal create
            // and update time.
            DateTime now = DateTime.Now;
            if (DateUtil.IsEmpty(bookingConfig.CreateDate))
            {
                bookingConfig.CreateDate = now;
            }
            if (DateUtil.IsEmpty(bookingConfig.UpdateDate))
            {
                bookingConfig.UpdateDate = now;
            }
            return base.DBAccessor.ExecuteNonQuery(this.GetInsertSql(bookingConfig));
        }

        /// <summary>
        /// Removes the configuration of one area; areaId is an int, so only digits enter the
        /// statement text.
        /// </summary>
        public int DeleteParkBookingConfig(int areaId)
        {
            string sql = $"DELETE FROM Cat_ParkBookingConfig WHERE areaId = {areaId};";
            return base.DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Returns the first mapped row for the area, or null when the query gives back null or an
        /// empty collection.
        /// </summary>
        public BookingConfigModel GetParkBookingConfig(int areaId)
        {
            string sql = $"{SQL_GET} WHERE areaId = {areaId}";
            // Passing this makes the accessor call ProcessResultSet for each row.
            var collection = base.DBAccessor.Query<BookingConfigModel>(sql, this, 0);
            return ((collection != null) && (collection.Count != 0)) ? collection[0] : null;
        }

        /// <summary>
        /// Builds the VALUES list in the column order of SQL_INSERT. For example, AreaID 5 and
        /// ParkBookingDays 7 start the list as "5,7,". Numeric fields are appended as they are, and
        /// flags and dates go through GetFieldValueSql.
        /// </summary>
        protected string GetInsertSql(BookingConfigModel bookingConfig)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("").Append(bookingConfig.AreaID).Append(",");
            builder.Append("").Append(bookingConfig.ParkBookingDays).Append(",");
            builder.Append("").Append(this.GetFieldValueSql(bookingConfig.NeedOtherApprove)).Append(",");
            // Optional text columns become SQL null when the string is null or empty, and
            // otherwise are wrapped in single quotes here around the helper's output. An empty
            // string is therefore stored as null, not as ''.
            if (string.IsNullOrEmpty(bookingConfig.OtherApprovedAddress))
            {
                builder.Append("null,");
            }
            else
            {
                builder.Append("'").Append(this.GetFieldValueSql(bookingConfig.OtherApprovedAddress)).Append("',");
            }
            builder.Append("").Append(this.GetFieldValueSql(bookingConfig.NeedAdminApprove)).Append(",");
            if (string.IsNullOrEmpty(bookingConfig.AdminCatoneNo))
            {
                builder.Append("null,");
            }
            else
            {
                builder.Append("'").Append(this.GetFieldValueSql(bookingConfig.AdminCatoneNo)).Append("',");
            }
            if (string.IsNullOrEmpty(bookingConfig.AdminTel))
            {
                builder.Append("null,");
            }
            else
            {
                builder.Append("'").Append(this.GetFieldValueSql(bookingConfig.AdminTel)).Append("',");
            }
            builder.Append("").Append(this.GetFieldValueSql(bookingConfig.EnableSMS)).Append(",");
            builder.Append("").Append(bookingConfig.CarType).Append(",");
            builder.Append("").Append(this.GetFieldValueSql(bookingConfig.InputBookingPerson)).Append(",");
            builder.Append("").Append(this.GetFieldValueSql(bookingConfig.InputBookingPersonTel)).Append(",");
            builder.Append("").Append(this.GetFieldValueSql(bookingConfig.InputCertificateNo)).Append(",");
            if (string.IsNullOrEmpty(bookingConfig.CertificateType))
            {
                builder.Append("null,");
            }
            else
            {
                builder.Append("'").Append(this.GetFieldValueSql(bookingConfig.CertificateType)).Append("',");
            }
            builder.Append("").Append(this.GetFieldValueSql(bookingConfig.InputPersonPhoto)).Append(",");
            builder.Append("").Append(this.GetFieldValueSql(bookingConfig.VisitReason)).Append(",");
            if (string.IsNullOrEmpty(bookingConfig.PersonPhotoType))
            {
                builder.Append("null,");
            }
            else
            {
                builder.Append("'").Append(this.GetFieldValueSql(bookingConfig.PersonPhotoType)).Append("',");
            }
            // CreateOperID and UpdateOperID fill the CUserID and LMUserID columns of the insert
            // list.
            builder.Append("").Append(bookingConfig.CreateOperID).Append(",");
            builder.Append(this.GetFieldValueSql(bookingConfig.CreateDate)).Append(",");
            builder.Append("").Append(bookingConfig.UpdateOperID).Append(",");
            // The last value has no trailing comma, so the list closes cleanly inside VALUES(...).
            builder.Append(this.GetFieldValueSql(bookingConfig.UpdateDate)).Append("");
            return string.Format(SQL_INSERT, builder.ToString());
        }

        /// <summary>
        /// Builds an UPDATE for the row of bookingConfig.AreaID. Columns are named, so their order
        /// here need not match the insert. CUserID and CDateTime are left out, so an existing row
        /// keeps its creation user and time.
        /// </summary>
        protected string GetUpdateSql(BookingConfigModel bookingConfig)
        {
            StringBuilder builder = new StringBuilder("UPDATE Cat_ParkBookingConfig SET ");
            builder.Append("ParkBookingDays=").Append(bookingConfig.ParkBookingDays).Append(",");
            builder.Append("NeedOtherApprove=").Append(this.GetFieldValueSql(bookingConfig.NeedOtherApprove)).Append(",");
            // Uses the same empty-to-null rule as the insert, so both branches of the upsert store
            // a blank string the same way.
            if (string.IsNullOrEmpty(bookingConfig.OtherApprovedAddress))
            {
                builder.Append("OtherApprovedAddress=null,");
            }
            else
            {
                builder.Append("OtherApprovedAddress='").Append(this.GetFieldValueSql(bookingConfig.OtherApprovedAddress)).Append("',");
            }
            builder.Append("NeedAdminApprove=").Append(this.GetFieldValueSql(bookingConfig.NeedAdminApprove)).Append(",");
            if (string.IsNullOrEmpty(bookingConfig.AdminCatoneNo))
            {
                builder.Append("AdminCatoneNo=null,");
            }
            else
            {
                builder.Append("AdminCatoneNo='").Append(this.GetFieldValueSql(bookingConfig.AdminCatoneNo)).Append("',");
            }
            if (string.IsNullOrEmpty(bookingConfig.AdminTel))
            {
                builder.Append("AdminTel=null,");
            }
            else
            {
                builder.Append("AdminTel='").Append(this.GetFieldValueSql(bookingConfig.AdminTel)).Append("',");
            }
            builder.Append("EnableSMS=").Append(this.GetFieldValueSql(bookingConfig.EnableSMS)).Append(",");
            builder.Append("CarType=").Append(bookingConfig.CarType).Append(",");
            builder.Append("InputBookingPerson=").Append(this.GetFieldValueSql(bookingConfig.InputBookingPerson)).Append(",");
            builder.Append("InputBookingPersonTel=").Append(this.GetFieldValueSql(bookingConfig.InputBookingPersonTel)).Append(",");
            builder.Append("InputCertificateNo=").Append(this.GetFieldValueSql(bookingConfig.InputCertificateNo)).Append(",");
            builder.Append("VisitReason=").Append(this.GetFieldValueSql(bookingConfig.VisitReason)).Append(",");
            if (string.IsNullOrEmpty(bookingConfig.CertificateType))
            {
                builder.Append("CertificateType=null,");
            }
            else
            {
                builder.Append("CertificateType='").Append(this.GetFieldValueSql(bookingConfig.CertificateType)).Append("',");
            }
            builder.Append("InputPersonPhoto=").Append(this.GetFieldValueSql(bookingConfig.InputPersonPhoto)).Append(",");
            if (string.IsNullOrEmpty(bookingConfig.PersonPhotoType))
            {
                builder.Append("PersonPhotoType=null,");
            }
            else
            {
                builder.Append("PersonPhotoType='").Append(this.GetFieldValueSql(bookingConfig.PersonPhotoType)).Append("',");
            }
            builder.Append("LMUserID=").Append(bookingConfig.UpdateOperID).Append(",");
            // The last assignment has no trailing comma, so the WHERE clause can follow directly.
            builder.Append("LMDateTime=").Append(this.GetFieldValueSql(bookingConfig.UpdateDate)).Append("");
            builder.Append($" WHERE AreaID={bookingConfig.AreaID}");
            return builder.ToString();
        }

        /// <summary>
        /// Maps one result row to a new model. Each nullable column is read only when it is not
        /// DBNull, so a null column leaves the model's default value in place. AreaID is read
        /// without a check.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            BookingConfigModel model = new BookingConfigModel();
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            if (row["ParkBookingDays"] != DBNull.Value)
            {
                model.ParkBookingDays = Convert.ToInt32(row["ParkBookingDays"]);
            }
            if (row["NeedOtherApprove"] != DBNull.Value)
            {
                model.NeedOtherApprove = Convert.ToBoolean(row["NeedOtherApprove"]);
            }
            if (row["OtherApprovedAddress"] != DBNull.Value)
            {
                model.OtherApprovedAddress = Convert.ToString(row["OtherApprovedAddress"]);
            }
            if (row["NeedAdminApprove"] != DBNull.Value)
            {
                model.NeedAdminApprove = Convert.ToBoolean(row["NeedAdminApprove"]);
            }
            if (row["AdminCatoneNo"] != DBNull.Value)
            {
                model.AdminCatoneNo = Convert.ToString(row["AdminCatoneNo"]);
            }
            if (row["AdminTel"] != DBNull.Value)
            {
                model.AdminTel = Convert.ToString(row["AdminTel"]);
            }
            if (row["EnableSMS"] != DBNull.Value)
            {
                model.EnableSMS = Convert.ToBoolean(row["EnableSMS"]);
            }
            if (row["CarType"] != DBNull.Value)
            {
                model.CarType = Convert.ToInt32(row["CarType"]);
            }
            if (row["InputBookingPerson"] != DBNull.Value)
            {
                model.InputBookingPerson = Convert.ToBoolean(row["InputBookingPerson"]);
            }
            if (row["InputBookingPersonTel"] != DBNull.Value)
            {
                model.InputBookingPersonTel = Convert.ToBoolean(row["InputBookingPersonTel"]);
            }
            if (row["InputCertificateNo"] != DBNull.Value)
            {
                model.InputCertificateNo = Convert.ToBoolean(row["InputCertificateNo"]);
            }
            // CertificateType is read without a DBNull check. Convert.ToString turns DBNull into
            // an empty string, and the writers store an empty string as null again, so the value
            // survives a round trip.
            model.CertificateType = Convert.ToString(row["CertificateType"]);
            if (row["InputPersonPhoto"] != DBNull.Value)
            {
                model.InputPersonPhoto = Convert.ToBoolean(row["InputPersonPhoto"]);
            }
            if (row["VisitReason"] != DBNull.Value)
            {
                model.VisitReason = Convert.ToBoolean(row["VisitReason"]);
            }
            // PersonPhotoType follows the same rule as CertificateType: a null column comes back
            // as an empty string.
            model.PersonPhotoType = Convert.ToString(row["PersonPhotoType"]);
            if (row["CUserID"] != DBNull.Value)
            {
                model.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (row["CDateTime"] != DBNull.Value)
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (row["LMUserID"] != DBNull.Value)
            {
                model.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            }
            if (row["LMDateTime"] != DBNull.Value)
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            return model;
        }

        /// <summary>
        /// Saves one area's configuration as an insert or an update in a single batch. It is
        /// virtual, so a subclass can replace this behaviour.
        /// </summary>
        public virtual int UpdateParkBookingConfig(BookingConfigModel bookingConfig)
        {
            DateTime now = DateTime.Now;
            // CreateDate is defaulted here even for an update, because the insert branch of the
            // batch may be the one that runs and needs CDateTime.
            if (DateUtil.IsEmpty(bookingConfig.CreateDate))
            {
                bookingConfig.CreateDate = now;
            }
            if (DateUtil.IsEmpty(bookingConfig.UpdateDate))
            {
                bookingConfig.UpdateDate = now;
            }
            // Both statements are built before the database decides which one to run, so a model
            // that cannot be formatted fails here before anything is sent.
            string insertSql = this.GetInsertSql(bookingConfig);
            string updateSql = this.GetUpdateSql(bookingConfig);
            // The existence test and the chosen statement are sent to the server together, in one
            // ExecuteNonQuery call.
            string sql = $"IF EXISTS(SELECT AreaID FROM Cat_ParkBookingConfig WHERE AreaID={bookingConfig.AreaID}) {updateSql} else {insertSql}";
            return base.DBAccessor.ExecuteNonQuery(sql);
        }
    }
}
