/*
 * Plain data holders for importing car registration data: a table name with its column names and a
 * DataSet, the string fields of one imported row, and a result carrying a success flag, a message
 * and data text. None of them holds logic.
 */
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    /// <summary>
    /// ColumnsName lists the sheet's columns, and Data holds the rows that were read.
    /// </summary>
    public class CarRegistration
    {
        public string TableName = "";
        public IList<CarRegistrationExcelDataColumns>  ColumnsName = new List<CarRegistrationExcelDataColumns>();
        public DataSet Data = new DataSet();
    }

    public class CarRegistrationExcelDataColumns
    {
        public string Name = "";
    }

    public class ParkCarRegistrationResult
    {
        public bool IsSuccess = false;
        public string Msg = "";
        public string Data = "";
    }

    /// <summary>
    /// Every column is kept as text, including Mobile and IdNum.
    /// </summary>
    public class ImportParkCarRegistrationExcelColumns
    {
        public string Plate { get; set; }
        public string Color { get; set; }
        public string Name { get; set; }
        public string Mobile { get; set; }

        public string IdNum { get; set; }
        public string RoomNo { get; set; }

        public string Comment { get; set; }
    }

          
}
