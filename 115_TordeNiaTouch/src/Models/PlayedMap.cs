/*
 * Holds a terminal's map index, the terminal and its position, plus path-code sequences for
 * layouts with one or two elevators.
 */
using System;
using System.Collections.Generic;

namespace TordeNia.Touch.Models
{
    public class PlayedMap
    {
        /// <summary>
        /// 终端地图索引
        /// </summary>
        public EnumMapIndex MpaIndex { get; set; }

        /// <summary>
        /// 终端自身
        /// </summary>
        public Terminal SelfTerminal { get; set; }

        /// <summary>
        /// 终端自身坐标
        /// </summary>
        public Position LotPosition { get; set; }

        /// <summary>
        /// 针对一部电梯的情况：key-电梯编号，value-每步至终端完整的路径代码序列
        /// </summary>
        public List<Tuple<string, string, string>> OneElevatorPaths { get; set; }

        /// <summary>
        /// 针对两部电梯的情况：key1-电梯一号，key2-电梯二号，value-每步至终端完整的路径代码序列
        /// </summary>
        public List<Tuple<string, string, string, string>> TwoElevatorPaths { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PlayedMap()
        {
            // Both lists start empty rather than null, so callers can add to or iterate them
            // without null checks.
            OneElevatorPaths = new List<Tuple<string, string, string>> { };
            TwoElevatorPaths = new List<Tuple<string, string, string, string>> { };
        }
    }
}
