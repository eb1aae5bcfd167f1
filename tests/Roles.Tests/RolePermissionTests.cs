/*
 * Checks the operator, role and resource links that the site's permission checks read. One test
 * writes roles, resources, links and operators through DbContext, then loads operators by name
 * through the operator BLL and compares the role and resource codes each carries. The other runs a
 * DefaultHandler subclass whose two actions carry different Authorize codes. The request names the
 * action and carries a cookie holding the operator's name, and the response status code shows
 * whether the action ran. Both use the shared SqlServer collection database, so every name carries
 * a random tag.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using TordeNia.Common.Data;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using Xunit;
using OperatorBll = TordeNia.CardSystem.Role.BLL.Pub_Operator;

namespace Roles.Tests
{
    /// <summary>Roles and permissions as the site's pages check them: the operator comes with its role and the role's resources.</summary>
    [Collection("SqlServer")]
    public class RolePermissionTests
    {
        /// <summary>
        /// The collection's shared database; rows written here stay for later tests.
        /// </summary>
        readonly SqlServerFixture db;
        public RolePermissionTests(SqlServerFixture fixture) { db = fixture; }

        [Fact]
        public void AnOperatorIsLoadedWithItsRolesResources_AndAnOperatorWithoutRoleGetsNone()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            // The rows are written and the context disposed before the BLL reads them through its
            // own connection.
            using (var ctx = new DbContext(db.ConnectionString))
            {
                ctx.Excute("insert into Pub_Role_Info(FullName, CreateTime) values('clerk" + tag + "', '2024-01-02')");
                // The role's identity is read back by its unique name, so the operator and link
                // rows can point at it.
                int role = Convert.ToInt32(ctx.Query("select AutoID from Pub_Role_Info where FullName='clerk" + tag + "'").Single().AutoID);
                ctx.Excute("insert into Pub_Role_Resource(Code, FullName) values('DICT" + tag + "', 'Dictionaries')");
                // A second resource is created but never linked, so it must not show up in the
                // clerk's purview.
                ctx.Excute("insert into Pub_Role_Resource(Code, FullName) values('OPER" + tag + "', 'Operators')");
                int dict = Convert.ToInt32(ctx.Query("select AutoID from Pub_Role_Resource where Code='DICT" + tag + "'").Single().AutoID);
                ctx.Excute("insert into Pub_Role_Resource_Relation(RoleID, ResourceID) values(" + role + ", " + dict + ")");
                ctx.Excute("insert into Pub_Operator(UserNo, OperNo, OperName, Psw, Remark, CardID, LastLoginIP, LoginRoleID) values('', 'a', 'a" + tag + "', '', '', '', '', " + role + ")");
                // LoginRoleID 0 refers to no role.
                ctx.Excute("insert into Pub_Operator(UserNo, OperNo, OperName, Psw, Remark, CardID, LastLoginIP, LoginRoleID) values('', 'b', 'b" + tag + "', '', '', '', '', 0)");
            }

            var clerk = OperatorBll.Instance().GetModelRoleByName("a" + tag);
            var nobody = OperatorBll.Instance().GetModelRoleByName("b" + tag);

            Assert.Equal("clerk" + tag, clerk.role.FullName);
            // Exactly one code: the linked resource and not the unlinked one.
            Assert.Equal(new[] { "DICT" + tag }, clerk.role.purview.Select(p => p.Role_Resource.Code).ToArray());
            // An operator without a role still gets a role object, with an empty purview.
            Assert.Empty(nobody.role.purview);
            // An unknown name gives null rather than an empty operator.
            Assert.Null(OperatorBll.Instance().GetModelRoleByName("nobody" + tag));
        }

        class RightsHandler : DefaultHandler
        {
            /// <summary>
            /// The handler's connection comes from the test rather than from configuration.
            /// </summary>
            public RightsHandler(string connection) { conn = connection; }
            /// <summary>
            /// The Authorize code is matched against a resource Code; GIVEN is linked to the role
            /// below and WITHHELD never is.
            /// </summary>
            [Authorize("GIVEN")] public ActionResult Given() { return new JsonResult { Data = 1 }; }
            [Authorize("WITHHELD")] public ActionResult Withheld() { return new JsonResult { Data = 2 }; }
        }

        [Fact]
        public void AHandlerRunsAnActionMarkedWithARight_OnlyForAnOperatorWhoseRoleHasIt()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            using (var ctx = new DbContext(db.ConnectionString))
            {
                ctx.Excute("insert into Pub_Role_Info(FullName, IsEnable, CreateTime) values('clerk" + tag + "', 1, '2024-01-02')");
                int role = Convert.ToInt32(ctx.Query("select AutoID from Pub_Role_Info where FullName='clerk" + tag + "'").Single().AutoID);
                ctx.Excute("insert into Pub_Role_Resource(Code, FullName) values('GIVEN', 'Given')");
                // The GIVEN code is fixed, so every run adds another such resource; max(AutoID)
                // picks the one just inserted.
                ctx.Excute("insert into Pub_Role_Resource_Relation(RoleID, ResourceID) values(" + role + ", (select max(AutoID) from Pub_Role_Resource where Code='GIVEN'))");
                ctx.Excute("insert into Pub_Operator(UserNo, OperNo, OperName, Psw, Remark, CardID, LastLoginIP, LoginRoleID) values('', 'c" + tag + "', 'c" + tag + "', '', '', '', '', " + role + ")");
            }
            Func<string, int> run = action =>
            {
                // The action is in both the query string and the form.
                var request = new HttpRequest("r.ashx", "http://localhost/r.ashx?action=" + action, "action=" + action);
                // The cookie names the operator that the handler checks the right against.
                request.Cookies.Add(new HttpCookie("tordeniainfo", "c" + tag));
                var context = new HttpContext(request, new HttpResponse(new StringWriter()));
                new RightsHandler(db.ConnectionString).ProcessRequest(context);
                return context.Response.StatusCode;
            };

            Assert.Equal(200, run("Given"));
            // A right the role lacks leaves the response at 508 instead of 200.
            Assert.Equal(508, run("Withheld"));
        }
    }
}
