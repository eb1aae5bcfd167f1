using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TordeNia.Touch;
using TordeNia.Touch.Models;
using Xunit;

namespace Touch.Tests
{
    public class RouteTests
    {
        // the road points as the data service hands them over: one point per line end, each holding a fresh
        // vertex for the other end of its line
        private static IEnumerable<Vertex> Roads(params int[][] lines)
        {
            foreach (var l in lines)
            {
                var s = new Vertex(l[0], l[1]); s.Neighbors.Add(new Vertex(l[2], l[3]));
                var e = new Vertex(l[2], l[3]); e.Neighbors.Add(new Vertex(l[0], l[1]));
                yield return s;
                yield return e;
            }
        }

        [Fact]
        public void FindPath_TakesTheShorterOfTwoRoads()
        {
            // two roads from (5,5) to (15,15): over (15,5), or the long way round over (5,35) and (35,35);
            // the kiosk stands beside the road at (3,5), the car at (17,15)
            var roads = Roads(new[] { 5, 5, 15, 5 }, new[] { 15, 5, 15, 15 }, new[] { 5, 5, 5, 35 },
                new[] { 5, 35, 35, 35 }, new[] { 35, 35, 15, 15 }).ToList();

            var path = new MapPathHelper().FindPath(roads, new Point(3, 5), new Point(17, 15));

            Assert.Equal("3,5 5,5 15,5 15,15 17,15", Vertex.ToString(path));
        }

        [Fact]
        public void FindPath_OnAReusedHelper_RoutesOverTheNewMapOnly()
        {
            // one helper for two floors: the road of the first lies nearer the kiosk than the second's own road
            var helper = new MapPathHelper();
            helper.FindPath(Roads(new[] { 5, 5, 15, 5 }).ToList(), new Point(4, 5), new Point(16, 5));

            var path = helper.FindPath(Roads(new[] { 5, 10, 15, 10 }).ToList(), new Point(4, 6), new Point(16, 6));

            Assert.Equal("4,6 5,10 15,10 16,6", Vertex.ToString(path));
        }
    }
}
