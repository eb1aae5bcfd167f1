/*
 * Stores personnel rows in Acss_PersonnelInfo through the DBAccessor inherited from DaoBase. Save
 * inserts a row with Status 0 unless a row with the same PersonNo and Opera already has Status 0.
 * UpdateStatus sets one row's Status to 1 by AutoId, after which the same PersonNo and Opera pair
 * can be saved again as a new row.
 */
using System;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zalronia
{
    public class PersonnelBusiness : DaoBase, PersonnelService
    {
        public bool Save(PersonnelInfo info) {
            // Returns false without touching the database when info is null or PersonNo or Opera
            // is empty. Other fields may be null.
            if (info == null || string.IsNullOrEmpty(info.PersonNo) || string.IsNullOrEmpty(info.Opera))
                return false;
            // Nine slots are created, and the indices 0 to 8 below must fill exactly these.
            this.DBAccessor.CreateParameters(9);
            this.DBAccessor.AddParameters(0, "@PersonNo", info.PersonNo);
            this.DBAccessor.AddParameters(1, "@PersonName", info.Name);
            this.DBAccessor.AddParameters(2, "@PersonnelArea", info.PersonnelArea);
            this.DBAccessor.AddParameters(3, "@PersonnelAreaDesc", info.PersonnelAreaDesc);
            this.DBAccessor.AddParameters(4, "@OrganizationUnit", info.OrganizationUnit);
            this.DBAccessor.AddParameters(5, "@OrganizationUnitDesc", info.OrganizationUnitDesc);
            this.DBAccessor.AddParameters(6, "@Opera", info.Opera);
            // CreateDate is the local time passed as text.
            this.DBAccessor.AddParameters(7, "@CreateDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            this.DBAccessor.AddParameters(8, "@Status", 0);
            // Returns true only if a row was inserted. When a matching Status 0 row exists the
            // INSERT is skipped, no row is affected, and the result is false.
            bool result = this.DBAccessor.ExecuteNonQuery(@" if not exists 
        (select 1 from [Acss_PersonnelInfo] where [PersonNo]=@PersonNo and [Opera]=@Opera and Status=@Status) 
        INSERT INTO [dbo].[Acss_PersonnelInfo]
           ([PersonNo]
           ,[PersonName]
           ,[PersonnelArea]
           ,[PersonnelAreaDesc]
           ,[OrganizationUnit]
           ,[OrganizationUnitDesc]
           ,[Opera]
           ,[CreateDate]
           ,[Status])
     VALUES
           (@PersonNo
           ,@PersonName
           ,@PersonnelArea
           ,@PersonnelAreaDesc
           ,@OrganizationUnit
           ,@OrganizationUnitDesc
           ,@Opera
           ,@CreateDate
           ,@Status)") > 0;
            // Clears the parameters so the accessor starts empty for the next command.
            this.DBAccessor.ClearParameters();
            return result;
        }

        public bool UpdateStatus(long autoId) {
            // The long is formatted into a quoted literal. An unknown id updates no row and gives
            // false.
            string sql = string.Format("update Acss_PersonnelInfo set Status=1 where AutoId='{0}'", autoId);
            return this.DBAccessor.ExecuteNonQuery(sql) > 0;
        }
    }
}
