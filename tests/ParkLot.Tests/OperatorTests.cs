using TordeNia.ParkLotSystem.Common;
using Xunit;
using OperatorBll = TordeNia.ParkLotSystem.BLL.Pls_Operator;

namespace ParkLotTests
{
    /// <summary>The operator the file server's close window (052 WinClose) looks up, through the BLL, the factory and 016's DAL.</summary>
    [Collection("ParkLot")]
    public class OperatorTests
    {
        [DbFact]
        public void CloseWindowsLookup_FindsTheOperatorByNumber_WithItsKeptPassword()
        {
            Db.Use();
            // the password as the window compares it: DES under the file server's appSetting key (TordeNia)
            string psw = DESEncrypt.Encrypt("Cl0se", "TordeNia");
            Db.Exec("insert into Pls_Operator(OperNo,OperName,Psw,Status) values ('op7','operator 7',@p0,1)", psw);
            int countAll = 0;

            var found = OperatorBll.Instance().GetList(1, 1, " where OperNo='op7' ", "", ref countAll);

            Assert.Equal(1, countAll);
            Assert.Equal(psw, Assert.Single(found).Psw);
        }
    }
}
