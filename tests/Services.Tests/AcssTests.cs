using tordenia.os.Acss.Door;
using Xunit;

namespace Services.Tests
{
    /// <summary>tordenia.os.Acss services (doors), hosted and called through their contracts.</summary>
    [Collection("Services")]
    public class AcssTests
    {
        readonly ServiceFixture db;
        public AcssTests(ServiceFixture db) { this.db = db; }

        [Fact]
        public void DoorsAreListedAndFoundByControllerAndNumber()
        {
            db.Exec("INSERT INTO Acss_Controller(ControllerNo, FullName) VALUES('C01', 'Lobby controller')");
            db.Exec("INSERT INTO Acss_DoorSet(ControllerNo, DoorNo, DoorName, IOFlag, RoomID) VALUES('C01', 1, 'Lobby east', 1, 5)");
            db.Exec("INSERT INTO Acss_DoorSet(ControllerNo, DoorNo, DoorName, IOFlag, RoomID) VALUES('C01', 2, 'Lobby west', 2, 5)");
            using (var svc = db.Host<DoorService, DoorBusiness>())
            {
                DoorModel door = svc.Client.GetDoorSet("C01", 2);
                Assert.Equal("Lobby west", door.DoorName);
                Assert.Equal("Lobby controller", door.ControllerName);
                Assert.Null(svc.Client.GetDoorSet("C01", 3));
                Assert.Equal(2, svc.Client.GetDoorList().Count);
            }
        }
    }
}
