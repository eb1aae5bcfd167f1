using System.Linq;
using System.Windows;
using TordeNia.Touch;
using TordeNia.Touch.Models;
using Xunit;

namespace Touch.Tests
{
    public class RouteTests
    {
        private static void Link(Vertex a, Vertex b)
        {
            a.Neighbors.Add(b);
            b.Neighbors.Add(a);
        }

        [Fact]
        public void FindPath_TakesTheShorterOfTwoRoads()
        {
            // two roads from (0,0) to (10,10): over (10,0), or the long way round over (0,30) and (30,30)
            var a = new Vertex(0, 0); var b = new Vertex(10, 0); var c = new Vertex(10, 10);
            var d = new Vertex(0, 30); var e = new Vertex(30, 30);
            Link(a, b); Link(b, c); Link(a, d); Link(d, e); Link(e, c);

            var path = new MapPathHelper().FindPath(new[] { a, b, c, d, e }, new Point(0, 0), new Point(10, 10)).ToList();

            var text = Vertex.ToString(path);
            Assert.Contains("10,0", text);
            Assert.DoesNotContain("30,30", text);
            Assert.Equal("10,10", Vertex.ToString(new[] { path.Last() }));
        }
    }
}
