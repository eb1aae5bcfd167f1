/*
 * Drives the management site's service pages the way a browser request would, without a web
 * server. Call builds a request from a method name and name/value pairs and creates the page
 * without running its constructor. It then points the page's context fields at that request, sets
 * the logged-on admin as the page's operator, invokes the named method by reflection and returns
 * what the method wrote. ManageDbFixture gives the class its own database holding an admin role
 * and operator. The constructor and Dispose swap DbHelperMSSQL's static connection string to that
 * database and back. Most tests save a row, search for it, read its id back with SQL, save again
 * with that id to update it, read it, remove it and check the count is zero.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Role.WebUI.WebManage.service;
using Tests.Shared;
using Xunit;
using OperatorBll = TordeNia.CardSystem.Role.BLL.Pub_Operator;

namespace Roles.Tests
{
    /// <summary>The CardSystem database as the management site has it (every script naming it), with an "admin" role
    /// (role 1, the built-in one) and an operator in it.</summary>
    public sealed class ManageDbFixture : IDisposable
    {
        /// <summary>
        /// A fresh database for this test class; the schemas argument points it at the scripts
        /// under the SqlServerStandIn root.
        /// </summary>
        public SqlServerStandIn Db { get; } = new SqlServerStandIn("CardSystem", "--schemas-under \"" + SqlServerStandIn.Root + "\"");
        /// <summary>
        /// Six hex characters from a new GUID keep the operator's name unique to this fixture.
        /// </summary>
        public string Admin { get; } = "adm" + Guid.NewGuid().ToString("N").Substring(0, 6);

        public ManageDbFixture()
        {
            // The role is inserted before the operator, whose LoginRoleID of 1 refers to it.
            Db.Scalar("insert into Pub_Role_Info(FullName, IsEnable, Remark, CreateTime, OperID) values('admin', 1, '', @p0, 0)", DateTime.Now);
            // The operator uses its random name as both OperNo and OperName, so Call can load it
            // by name.
            Db.Scalar("insert into Pub_Operator(UserNo, OperNo, OperName, Psw, Remark, CardID, LastLoginIP, LoginRoleID) values('', @p0, @p0, '', '', '', '', 1)", Admin);
        }

        /// <summary>
        /// Disposing the database object ends the class's database with the class.
        /// </summary>
        public void Dispose() { Db.Dispose(); }
    }

    /// <summary>
    /// The management site's saves, searches, edits and deletes (034's WebManage/service pages), run behind the dongle
    /// check the pages' Page_Load passes first: each page's own method, with the request its form posts and the operator
    /// the logon loads, through the role BLL and DAL to the procedures of 079/db.
    /// </summary>
    [Collection("SqlServer")]
    public class ManageEditTests : IClassFixture<ManageDbFixture>, IDisposable
    {
        /// <summary>
        /// Shared by every test in the class; rows one test writes stay for the others, so each
        /// test tags its own rows.
        /// </summary>
        readonly ManageDbFixture db;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the connection string
        /// in force before the class's database replaces it.
        /// </summary>
        readonly string saved = DbHelperMSSQL.connectionString;

        public ManageEditTests(SqlServerFixture settings, ManageDbFixture fixture)
        {
            db = fixture;
            // The DAL reads this static string. Test parallelization is switched off for the
            // assembly, so only one test runs against it at a time.
            DbHelperMSSQL.connectionString = db.Db.ConnectionString;
        }

        public void Dispose()
        {
            // Puts back the string captured at construction for classes that run later.
            DbHelperMSSQL.connectionString = saved;
            // Clears the request Call set, so no later code finds this test's context.
            HttpContext.Current = null;
        }

        /// <summary>Runs the page's method as its Page_Load does for ?method=..., for the logged-on admin; answers what it wrote.</summary>
        string Call<T>(string method, params string[] pairs) where T : BasePage
        {
            // Pairs alternate name and value. Only values are URL-encoded, and an odd count
            // indexes past the end. For example, ("id", "5") with method GetOperatorInfo gives
            // "method=GetOperatorInfo&id=5".
            var query = new System.Text.StringBuilder("method=" + method);
            for (int i = 0; i < pairs.Length; i += 2)
                query.Append('&').Append(pairs[i]).Append('=').Append(HttpUtility.UrlEncode(pairs[i + 1]));
            // Everything the page writes to the response goes into this writer, which becomes
            // Call's answer.
            var writer = new StringWriter();
            // The URL path uses the page class's name, for example
            // .../WebManage/service/Operator.aspx for Call<Operator>.
            var context = new HttpContext(new HttpRequest("", "http://localhost/WebManage/service/" + typeof(T).Name + ".aspx", query.ToString()), new HttpResponse(writer));
            // Set for page and library code that reaches the request through HttpContext.Current
            // rather than through the page.
            HttpContext.Current = context;
            // made as the runtime makes a page, without the web configuration Mono's Page constructor reads from a hosted application
            var page = (T)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(T));
            // GetFields with NonPublic returns only the fields declared on each type, not private
            // fields of its bases. The loop therefore walks Page and each of its bases, filling
            // every field of a context, request or response type. Fields declared on T's own
            // classes below Page are not touched.
            for (var type = typeof(Page); type != null; type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                    if (f.FieldType == typeof(HttpContext)) f.SetValue(page, context);
                    else if (f.FieldType == typeof(HttpRequest)) f.SetValue(page, context.Request);
                    else if (f.FieldType == typeof(HttpResponse)) f.SetValue(page, context.Response);
            // Gives the page the admin operator with its role, as the logon would load it.
            page.pageMember = OperatorBll.Instance().GetModelRoleByName(db.Admin);
            // GetMethod finds only a public method of that exact name. An exception thrown inside
            // arrives wrapped in TargetInvocationException, which the non-numeric resource test
            // expects.
            typeof(T).GetMethod(method).Invoke(page, null);
            return writer.ToString();
        }

        /// <summary>
        /// Used both to count rows and to read a single id back, since either way the scalar is
        /// converted to long.
        /// </summary>
        long Count(string sql, params object[] values) => Convert.ToInt64(db.Db.Scalar(sql, values));

        [Fact]
        public void Operators_AreAddedFoundChangedAndRemoved_ThroughTheOperatorPage()
        {
            string name = "op" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // A template: REMARK is swapped for the remark, and the closing "ID}" becomes either
            // "}" for a new operator or an OperID member plus "}" to update one.
            string form = "{\"UserNo\":\"\",\"OperNo\":\"" + name + "\",\"OperName\":\"" + name + "\",\"Psw\":\"s3cret\",\"Status\":\"1\",\"LoginRoleID\":\"1\","
                + "\"LoginMode\":\"0\",\"Remark\":\"REMARK\",\"CardID\":\"\",\"CheckSelfCharge\":\"false\",\"NotAllowViewVip\":\"false\",\"OperMaxOpenCard\":\"5\","
                + "\"OnlySelfOperateCard\":\"false\",\"CompanyIDStr\":\"\",\"AcceptEmail\":\"false\",\"EmailAddress\":\"\",\"QueryAuthority\":\"\"ID}";
            // The whole answer must be exactly "success".
            Assert.Equal("success", Call<Operator>("SaveOperator", "data", "[" + form.Replace("REMARK", "first").Replace("ID}", "}") + "]"));
            string found = Call<Operator>("SearchOperator", "key", name, "pageIndex", "0", "pageSize", "10");
            Assert.Contains("\"OperName\":\"" + name + "\"", found);
            // The search answer carries the operator's role name as well as its own fields.
            Assert.Contains("\"FullName\":\"admin\"", found);

            // The new operator's id is read from the table, since the save answers only "success".
            long id = Count("select OperID from Pub_Operator where OperName=@p0", name);
            // Sending OperID turns the same save into an update of that row.
            Assert.Equal("success", Call<Operator>("SaveOperator", "data", "[" + form.Replace("REMARK", "second").Replace("ID}", ",\"OperID\":\"" + id + "\"}") + "]"));
            string info = Call<Operator>("GetOperatorInfo", "id", id.ToString());
            Assert.Contains("\"Remark\":\"second\"", info);
            // The password comes back as it was posted.
            Assert.Contains("\"Psw\":\"s3cret\"", info);

            Call<Operator>("RemoveOperator", "id", id.ToString());
            // The operator row is gone, not just marked.
            Assert.Equal(0, Count("select count(*) from Pub_Operator where OperName=@p0", name));
        }

        [Fact]
        public void RolesAndTheirResources_AreSavedFoundChangedAndRemoved_AndRestoringKeepsOnlyTheBuiltInRole()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            // Stripping every "success" and expecting an empty string means the answer may hold
            // nothing else.
            Assert.Equal("", Call<RoleInfo>("SaveRoleInfo", "data", "[{\"FullName\":\"R" + tag + "\",\"IsEnable\":\"true\",\"Remark\":\"one\"}]").Replace("success", ""));
            Assert.Contains("\"FullName\":\"R" + tag + "\"", Call<RoleInfo>("SearchRoleInfo", "key", "R" + tag, "pageIndex", "0", "pageSize", "10"));
            long role = Count("select AutoID from Pub_Role_Info where FullName=@p0", "R" + tag);
            // With AutoID present the save updates the role, here disabling it and changing its
            // remark.
            Call<RoleInfo>("SaveRoleInfo", "data", "[{\"AutoID\":\"" + role + "\",\"FullName\":\"R" + tag + "\",\"IsEnable\":\"false\",\"Remark\":\"two\"}]");
            Assert.Contains("\"Remark\":\"two\"", Call<RoleInfo>("GetRoleInfoInfo", "id", role.ToString()));

            // Same template scheme as the operator form: "ID}" closes the object with or without
            // an AutoID.
            string resource = "{\"Code\":\"C" + tag + "\",\"FullName\":\"Res" + tag + "\",\"IsLeaf\":\"true\",\"PID\":\"0\",\"URL\":\"/x.aspx\",\"Icon16\":\"\",\"Icon32\":\"\",\"Icon48\":\"\","
                + "\"IsModule\":\"false\",\"OpenWidth\":\"0\",\"OpenHeight\":\"0\",\"OrderNum\":\"1\",\"IsShowInMenu\":\"true\",\"IsToolBar\":\"false\",\"IsCommon\":\"false\",\"IsEnable\":\"true\"ID}";
            Call<RoleResource>("SaveRoleResource", "data", "[" + resource.Replace("ID}", "}") + "]");
            long res = Count("select AutoID from Pub_Role_Resource where Code=@p0", "C" + tag);
            Assert.Contains("\"Code\":\"C" + tag + "\"", Call<RoleResource>("SearchRoleResource", "key", "Res" + tag, "pageIndex", "0", "pageSize", "10"));
            // The update changes only the URL and carries the resource's AutoID.
            Call<RoleResource>("SaveRoleResource", "data", "[" + resource.Replace("\"/x.aspx\"", "\"/y.aspx\"").Replace("ID}", ",\"AutoID\":\"" + res + "\"}") + "]");
            Assert.Contains("/y.aspx", Call<RoleResource>("GetRoleResourceInfo", "id", res.ToString()));
            // 045's services find a resource by its code
            Assert.Equal(res, TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel("C" + tag).AutoID);

            // This page takes plain form fields rather than JSON: the role id and a
            // comma-separated list of resource ids.
            Call<RoleResourceRelation>("SaveRoleResourceRelation", "RoleID", role.ToString(), "ResourceIDS", res.ToString());
            Assert.Equal(1, Count("select count(*) from Pub_Role_Resource_Relation where RoleID=@p0 and ResourceID=@p1", role, res));

            // Takes no parameters. The asserts below expect the new role and its resource links to
            // be gone while role 1 keeps its name.
            Call<RoleInfo>("RestoreRoleInfo");
            Assert.Equal(0, Count("select count(*) from Pub_Role_Info where AutoID=@p0", role));
            Assert.Equal(0, Count("select count(*) from Pub_Role_Resource_Relation where RoleID=@p0", role));
            Assert.Equal("admin", db.Db.Scalar("select FullName from Pub_Role_Info where AutoID=1"));

            // The resource outlives the role restore and is removed on its own afterwards.
            Call<RoleResource>("RemoveRoleResource", "id", res.ToString());
            Assert.Equal(0, Count("select count(*) from Pub_Role_Resource where AutoID=@p0", res));
        }

        [Fact]
        public void RoleResourceRelation_ANonNumericResourceId_IsNotReportedSaved_WhileSavingTheSameResourcesAgainIs()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            // A role and a resource are made through their pages only to give the relation
            // something to link.
            Call<RoleInfo>("SaveRoleInfo", "data", "[{\"FullName\":\"Q" + tag + "\",\"IsEnable\":\"true\",\"Remark\":\"\"}]");
            long role = Count("select AutoID from Pub_Role_Info where FullName=@p0", "Q" + tag);
            Call<RoleResource>("SaveRoleResource", "data", "[{\"Code\":\"Q" + tag + "\",\"FullName\":\"Q" + tag + "\",\"IsLeaf\":\"true\",\"PID\":\"0\",\"URL\":\"/q.aspx\",\"Icon16\":\"\",\"Icon32\":\"\",\"Icon48\":\"\","
                + "\"IsModule\":\"false\",\"OpenWidth\":\"0\",\"OpenHeight\":\"0\",\"OrderNum\":\"1\",\"IsShowInMenu\":\"true\",\"IsToolBar\":\"false\",\"IsCommon\":\"false\",\"IsEnable\":\"true\"}]");
            long res = Count("select AutoID from Pub_Role_Resource where Code=@p0", "Q" + tag);

            // The relation page answers with a fixed save message instead of "success".
            Assert.Equal("保存成功!", Call<RoleResourceRelation>("SaveRoleResourceRelation", "RoleID", role.ToString(), "ResourceIDS", res.ToString()));
            // Saving the identical link again gets the same answer rather than failing as a
            // duplicate.
            Assert.Equal("保存成功!", Call<RoleResourceRelation>("SaveRoleResourceRelation", "RoleID", role.ToString(), "ResourceIDS", res.ToString()));
            // a resource id that is no number stops the save with its error, instead of answering success
            Assert.Throws<TargetInvocationException>(() => Call<RoleResourceRelation>("SaveRoleResourceRelation", "RoleID", role.ToString(), "ResourceIDS", res + ",x"));

            // Cleans up the role and resource made above, since the class's database is shared by
            // its tests.
            Call<RoleInfo>("RemoveRoleInfo", "id", role.ToString());
            Call<RoleResource>("RemoveRoleResource", "id", res.ToString());
        }

        [Fact]
        public void DepartmentsDutiesPostsIdentityTypesBanksAndUptowns_AreSavedFoundChangedAndRemoved_ThroughTheirPages()
        {
            // Each line runs the full save, search, update, read and remove cycle for one page.
            // The arguments are the method-name stem, the table, its key column and a text column,
            // spelled as each page and table spells them.
            Family<PubHrDept>("PubHRDept", "Pub_HR_Dept", "DeptID", "DeptName");
            Family<PubHrDuty>("PubHRDuty", "Pub_HR_Duty", "DutyID", "DutyName");
            Family<PubHrPost>("PubHRPost", "Pub_HR_Post", "PostID", "PostName");
            Family<PubHRIdentityTypeInfo>("PubHRIdentityType", "Pub_HR_IdentityType", "ITID", "ITName");
            Family<PubBank>("PubBank", "Pub_Bank", "BankID", "BankName");
            Family<PubHrUptown>("PubHRUptown", "Pub_Hr_Uptown", "UptownID", "UpTown");
        }

        /// <summary>
        /// name forms the four method names, Save+name, Search+name, Get+name+Info and Remove+name.
        /// table, key and field are used only in the SQL checks.
        /// </summary>
        void Family<T>(string name, string table, string key, string field) where T : BasePage
        {
            string tag = "n" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // a page answers "success", or (the uptowns) the saved row
            string added = Call<T>("Save" + name, "data", "[{\"" + field + "\":\"" + tag + "\"}]");
            Assert.True(added == "success" || added.StartsWith("{\"" + key + "\""), added);
            Assert.Contains("\"" + field + "\":\"" + tag + "\"", Call<T>("Search" + name, "key", tag, "pageIndex", "0", "pageSize", "10"));
            // The id is found by the tagged text, which no other row carries.
            long id = Count("select " + key + " from " + table + " where " + field + "=@p0", tag);
            // Posting the key turns the save into an update, and the text gains an "x" so the read
            // below can tell the new value from the old.
            string changed = Call<T>("Save" + name, "data", "[{\"" + key + "\":\"" + id + "\",\"" + field + "\":\"" + tag + "x\"}]");
            Assert.True(changed == "success" || changed.StartsWith("{\"" + key + "\""), changed);
            Assert.Contains(tag + "x", Call<T>("Get" + name + "Info", "id", id.ToString()));
            Call<T>("Remove" + name, "id", id.ToString());
            // Zero rows with that key shows the remove deleted the row outright.
            Assert.Equal(0, Count("select count(*) from " + table + " where " + key + "=@p0", id));
        }
    
        [Fact]
        public void ACellOfABuilding_IsSavedFoundChangedAndRemoved_AndItsFloorsAreRenamed()
        {
            string tag = "c" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // SCOPE_IDENTITY returns the new building's id, which the cell is then attached to.
            long build = Convert.ToInt64(db.Db.Scalar("insert into Pub_Hr_Building(UptownID, BuildNo, Building) values(1, 1, @p0); select SCOPE_IDENTITY()", tag));
            // Same "ID}" scheme as the other templates; Floors starts at 2.
            string cell = "{\"BuildID\":\"" + build + "\",\"CellNo\":\"1\",\"Cells\":\"" + tag + "\",\"Floors\":\"2\"ID}";
            // The cell save answers the saved cell itself, so its text is checked for the name.
            Assert.Contains("\"Cells\":\"" + tag + "\"", Call<PubHrCell>("SavePubHRCell", "data", "[" + cell.Replace("ID}", "}") + "]"));
            // The cell search key is the building id, not the cell name.
            Assert.Contains("\"Cells\":\"" + tag + "\"", Call<PubHrCell>("SearchPubHRCell", "key", build.ToString(), "pageIndex", "0", "pageSize", "10"));
            long id = Count("select CellID from Pub_Hr_Cell where Cells=@p0", tag);
            // Replacing "2" with "3" changes only Floors, the one value quoted that way, and the
            // CellID makes it an update.
            Call<PubHrCell>("SavePubHRCell", "data", "[" + cell.Replace("\"2\"", "\"3\"").Replace("ID}", ",\"CellID\":\"" + id + "\"}") + "]");
            // The info answer writes Floors as a bare number.
            Assert.Contains("\"Floors\":3", Call<PubHrCell>("GetPubHRCellInfo", "id", id.ToString()));

            // the cell's floors, as the estate holds them, get the names the floor page posts
            db.Db.Scalar("insert into Pub_Hr_FloorSet(CellID, FloorNo, FloorName) values(@p0, 1, '1F')", id);
            db.Db.Scalar("insert into Pub_Hr_FloorSet(CellID, FloorNo, FloorName) values(@p0, 2, '2F')", id);
            // Floors are posted as numbered pairs, FloorNo0/FloorName0, FloorNo1/FloorName1, one
            // pair per floor of the cell.
            Call<PubHrFloorSet>("SavePubHrFloorSet", "data", "[{\"CellID\":\"" + id + "\",\"FloorNo0\":\"1\",\"FloorName0\":\"Lobby\",\"FloorNo1\":\"2\",\"FloorName1\":\"2F\"}]");
            Assert.Equal("Lobby", db.Db.Scalar("select FloorName from Pub_Hr_FloorSet where CellID=@p0 and FloorNo=1", id));
            // The floor's own id is needed because the floor info method is keyed by floor, not by
            // cell.
            long floor = Count("select FloorID from Pub_Hr_FloorSet where CellID=@p0 and FloorNo=1", id);
            Assert.Contains("Lobby", Call<PubHrFloorSet>("GetPubHrFloorSetInfo", "id", floor.ToString()));

            // The floor rows are not checked after the cell is removed.
            Call<PubHrCell>("RemovePubHRCell", "id", id.ToString());
            Assert.Equal(0, Count("select count(*) from Pub_Hr_Cell where CellID=@p0", id));
        }

        [Fact]
        public void DictionaryCategoriesAndTheirItems_AreSavedFoundChangedAndRemoved()
        {
            string tag = "d" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Same "ID}" and REMARK scheme; PID 0 with IsLeaf true makes a top-level category.
            string category = "{\"Code\":\"" + tag + "\",\"FullName\":\"Cat" + tag + "\",\"IsLeaf\":\"true\",\"PID\":\"0\",\"Remark\":\"REMARK\"ID}";
            Assert.Equal("success", Call<DictCategory>("SaveDictCategory", "data", "[" + category.Replace("REMARK", "one").Replace("ID}", "}") + "]"));
            Assert.Contains("\"Code\":\"" + tag + "\"", Call<DictCategory>("SearchDictCategory", "key", tag, "pageIndex", "0", "pageSize", "10"));
            long cat = Count("select AutoID from Pub_Dict_Category where Code=@p0", tag);
            Assert.Equal("success", Call<DictCategory>("SaveDictCategory", "data", "[" + category.Replace("REMARK", "two").Replace("ID}", ",\"AutoID\":\"" + cat + "\"}") + "]"));
            Assert.Contains("\"Remark\":\"two\"", Call<DictCategory>("GetDictCategoryInfo", "id", cat.ToString()));

            // The item's PID carries the category id.
            string item = "{\"Code\":\"i" + tag + "\",\"PID\":\"" + cat + "\",\"FullName\":\"NAME\",\"PingYing\":\"\",\"WuBi\":\"\",\"InputCode\":\"\",\"Remark\":\"\",\"OrderNum\":\"1\",\"IsEnable\":\"true\"ID}";
            Assert.Equal("success", Call<DictInfo>("SaveDictInfo", "data", "[" + item.Replace("NAME", "Item" + tag).Replace("ID}", "}") + "]"));
            Assert.Contains("\"FullName\":\"Item" + tag + "\"", Call<DictInfo>("SearchDictInfo", "key", "i" + tag, "pageIndex", "0", "pageSize", "10"));
            long info = Count("select AutoID from Pub_Dict_Info where Code=@p0", "i" + tag);
            // The posted PID is stored in the CategoryID column.
            Assert.Equal(cat, Count("select CategoryID from Pub_Dict_Info where AutoID=@p0", info));
            Assert.Equal("success", Call<DictInfo>("SaveDictInfo", "data", "[" + item.Replace("NAME", "Renamed" + tag).Replace("ID}", ",\"AutoID\":\"" + info + "\"}") + "]"));
            Assert.Contains("Renamed" + tag, Call<DictInfo>("GetDictInfoInfo", "id", info.ToString()));

            // The item is removed before its category.
            Call<DictInfo>("RemoveDictInfo", "id", info.ToString());
            Assert.Equal(0, Count("select count(*) from Pub_Dict_Info where AutoID=@p0", info));
            Call<DictCategory>("RemoveDictCategory", "id", cat.ToString());
            Assert.Equal(0, Count("select count(*) from Pub_Dict_Category where AutoID=@p0", cat));
        }

        [Fact]
        public void Residents_AreSavedFoundChangedAndRemoved_AndTemporaryCarsAndCarRegistrationsAreImported()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            // Same NAME and "ID}" scheme. These resident methods are called on the
            // ParkTempInsideCar page.
            string user = "{\"UserNo\":\"U" + tag + "\",\"FstName\":\"NAME\",\"SndName\":\"\",\"Mobile\":\"13800000000\",\"Icon16\":\"\"ID}";
            Assert.Equal("success", Call<ParkTempInsideCar>("SavePubHRUser", "data", "[" + user.Replace("NAME", "Ann").Replace("ID}", "}") + "]"));
            Assert.Contains("\"FstName\":\"Ann\"", Call<ParkTempInsideCar>("SearchPubHRUser", "key", "U" + tag, "pageIndex", "0", "pageSize", "10"));
            long id = Count("select AutoID from Pub_HR_User where UserNo=@p0", "U" + tag);
            // a name with an apostrophe is found by that name
            Assert.Equal("success", Call<ParkTempInsideCar>("SavePubHRUser", "data", "[" + user.Replace("NAME", "O'Neil" + tag).Replace("ID}", ",\"AutoID\":\"" + id + "\"}") + "]"));
            // Searching by a name with an apostrophe must still find the row.
            Assert.Contains("O'Neil" + tag, Call<ParkTempInsideCar>("SearchPubHRUser", "key", "O'Neil" + tag, "pageIndex", "0", "pageSize", "10"));
            // A third save sets a plain name for the checks that follow.
            Assert.Equal("success", Call<ParkTempInsideCar>("SavePubHRUser", "data", "[" + user.Replace("NAME", "Bea").Replace("ID}", ",\"AutoID\":\"" + id + "\"}") + "]"));
            Assert.Contains("\"FstName\":\"Bea\"", Call<ParkTempInsideCar>("GetPubHRUserInfo", "id", id.ToString()));
            // 045's month-charge service finds the driver by the user number
            Assert.Equal("Bea", TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetModel("U" + tag).FstName);
            Call<ParkTempInsideCar>("RemovePubHRUser", "id", id.ToString());
            // The resident is gone from Pub_HR_User by its user number.
            Assert.Equal(0, Count("select count(*) from Pub_HR_User where UserNo=@p0", "U" + tag));
            // the deleted resident is kept as the logical delete writes it
            Assert.Equal("Bea", db.Db.Scalar("select FstName from Pub_HR_User_LogicalDelete where UserNo=@p0", "U" + tag));

            string plate = "T" + tag;
            // An import posts a list of rows, here one temporary car.
            Assert.Equal("success", Call<ParkTempInsideCar>("SaveImportData", "data", "[{\"Plate\":\"" + plate + "\",\"Name\":\"Ann\",\"Mobile\":\"1380\",\"Comment\":\"\"}]"));
            // The imported row is read back by plate.
            Assert.Equal("Ann", db.Db.Scalar("select Name from Park_TempInsideCar where Plate=@p0", plate));
            // a plate already inside is not imported twice
            Assert.Equal("未找到可以导入的数据", Call<ParkTempInsideCar>("SaveImportData", "data", "[{\"Plate\":\"" + plate + "\",\"Name\":\"Bea\",\"Mobile\":\"1380\",\"Comment\":\"\"}]"));

            string car = "[{\"Plate\":\"R" + tag + "\",\"Color\":\"blue\",\"Name\":\"Ann\",\"Mobile\":\"1380\",\"IdNum\":\"ID1\",\"RoomNo\":\"101\",\"Comment\":\"\"}]";
            // The registration import carries the room number and id number besides the plate.
            Assert.Equal("success", Call<ParkCarRegistration>("SaveImportData", "data", car));
            Assert.Equal("101", db.Db.Scalar("select RoomNo from Park_CarRegistration where Plate=@p0", "R" + tag));
            // Importing the identical rows a second time imports nothing and gets the page's
            // nothing-to-import answer.
            Assert.Equal("未找到可以导入的数据", Call<ParkCarRegistration>("SaveImportData", "data", car));
        }

        [Fact]
        public void OperationLogEntries_AreSavedFoundChangedAndRemoved()
        {
            string station = "ws" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Same "ID}" and TEXT scheme. The workstation number is random, so the entry can be
            // found by it.
            string entry = "{\"Description\":\"TEXT\",\"WorkStationNo\":\"" + station + "\",\"LogID1\":\"10020601\",\"LogID2\":\"13\",\"LogID3\":\"1\",\"ErrorDesc\":\"\"ID}";
            // The save's answer is not checked; the search below shows the row was written.
            Call<SysOperLog>("SaveSysOperLog", "data", "[" + entry.Replace("TEXT", "one").Replace("ID}", "}") + "]");
            Assert.Contains("\"Description\":\"one\"", Call<SysOperLog>("SearchSysOperLog", "key", station, "pageIndex", "0", "pageSize", "10"));
            long id = Count("select AutoID from Sys_OperLog where WorkStationNo=@p0", station);
            // With AutoID the save updates the entry's description.
            Call<SysOperLog>("SaveSysOperLog", "data", "[" + entry.Replace("TEXT", "two").Replace("ID}", ",\"AutoID\":\"" + id + "\"}") + "]");
            Assert.Contains("\"Description\":\"two\"", Call<SysOperLog>("GetSysOperLogInfo", "id", id.ToString()));
            Call<SysOperLog>("RemoveSysOperLog", "id", id.ToString());
            // The entry row is deleted, not kept.
            Assert.Equal(0, Count("select count(*) from Sys_OperLog where AutoID=@p0", id));
        }
    }
}
