using System.Linq;
using tordenia.os.CATone.Area;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class OrganizationTests
    {
        readonly CatoneFixture db;
        public OrganizationTests(CatoneFixture db) { this.db = db; }

        // job: parks, organisations and ads - a company and a park under it are stored, and the park lists as its child
        [Fact]
        public void ParkIsStoredUnderItsCompany()
        {
            var areas = new AreaBusiness();

            Assert.Equal(0, areas.InsertOrganization(new OrganizationModel { ID = "ORG1", Name = "Company", Type = "1", ManageUserID = 501 }).ErrCode);
            Assert.Equal(0, areas.InsertOrganization(new OrganizationModel { ID = "ORG1-P1", PID = "ORG1", Name = "Park one", Type = "2" }).ErrCode);

            var child = Assert.Single(areas.GetChildOrganizationList("ORG1").List.Cast<OrganizationModel>());
            Assert.Equal("Park one", child.Name);
            Assert.Equal("ORG1", Assert.IsType<OrganizationModel>(areas.GetOrganizationByUserId(501).Data2).ID);
        }

        // the rule insertion rests on: a node whose parent is not stored is refused
        [Fact]
        public void NodeWithoutStoredParentIsRefused()
        {
            var result = new AreaBusiness().InsertOrganization(new OrganizationModel { ID = "ORG9-P1", PID = "ORG9", Name = "Orphan", Type = "2" });

            Assert.Equal(1, result.ErrCode);
            Assert.Equal("父级不存在。", result.ErrMsg);
            Assert.Equal(0L, System.Convert.ToInt64(db.Scalar("SELECT COUNT(1) FROM Cat_Organization WHERE ID='ORG9-P1'")));
        }
    }
}
