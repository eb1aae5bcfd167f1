using Xunit;
using Xunit.Abstractions;
namespace Roles.Tests {
public class DiagTmp {
  readonly ITestOutputHelper o; public DiagTmp(ITestOutputHelper o){this.o=o;}
  [Fact] public void D(){
    o.WriteLine("setting=" + System.Configuration.ConfigurationManager.AppSettings["RoleDAL"]);
    try { var a = System.Reflection.Assembly.Load("TordeNia.CardSystem.Role.DAL"); o.WriteLine("asm " + a); var x = a.CreateInstance("TordeNia.CardSystem.Role.DAL.Pub_HR_Dept"); o.WriteLine("inst " + x);
      TordeNia.CardSystem.Function.DataCache.SetCache("k", x); } catch (System.Exception e) { o.WriteLine(e.ToString()); }
    o.WriteLine("dal=" + TordeNia.CardSystem.Role.Factory.DataAccess.CreatePub_HR_Dept());
  }
}}
