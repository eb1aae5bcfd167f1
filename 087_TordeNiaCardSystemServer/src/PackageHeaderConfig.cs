/*
 * Describes the fixed-width fields of a packet header, read from a comma-separated list such as
 * "Version(4),Length(4)". GetItems turns each "Name(n)" entry into an item whose StartIndex is the
 * running sum of the lengths before it, so items lie back to back in list order. TotalLength adds
 * those lengths together. Read falls back to DEFAULT_ITEMS when the key is empty, and also sets
 * LengthIsBodyLength from its own key.
 */
using System;
using System.Collections.Generic;
using TordeNia.Common.Configuration;
using TordeNia.Common.Log;

namespace TordeNia.CardSystem.Server
{
    public class PackageHeaderConfig
    {
        public const string DEFAULT_ITEMS = "Version(4),Length(4),Status(4),CommandID(4)";

        public List<PackageHeaderItemConfig> Items { get; private set; }

        public bool LengthIsBodyLength { get; private set; }

        /// <summary>
        /// 报文体总长度
        /// </summary>
        public int TotalLength
        {
            // The sum is recomputed on every call; with DEFAULT_ITEMS it is 4+4+4+4 = 16.
            get
            {
                int sum = 0;
                foreach (var headItem in Items)
                {
                    sum += headItem.Length;
                }
                return sum;
            }
        }

        private PackageHeaderConfig()
        {

        }

        public static PackageHeaderConfig Read()
        {
            var packageHeaderConfig = new PackageHeaderConfig();

            string itemsStr = Config.Get("package.header.items");
            if (string.IsNullOrEmpty(itemsStr))
            {
                itemsStr = DEFAULT_ITEMS;
            }

            packageHeaderConfig.Items = PackageHeaderConfig.GetItems(itemsStr);
            // LengthIsBodyLength is true only when the value is exactly "1".
            packageHeaderConfig.LengthIsBodyLength = "1".Equals(Config.Get("package.header.length.isBodyLength"));

            return packageHeaderConfig;
        }

        /// <summary>
        /// 配置格式：Head1(1),Head2(2),Head3(32)
        /// </summary>
        private static List<PackageHeaderItemConfig> GetItems(string items)
        {
            if (string.IsNullOrEmpty(items))
            {
                return new List<PackageHeaderItemConfig>();
            }

            // Empty entries from doubled or trailing commas, as in "A(1),,B(2),", are skipped and
            // do not shift StartIndex.
            string[] itemArr = items.Split(',');
            var itemList = new List<PackageHeaderItemConfig>();
            int startIndex = 0;
            for (int i = 0; i < itemArr.Length; i++)
            {
                if (string.IsNullOrEmpty(itemArr[i]))
                {
                    continue;
                }

                // Names are not trimmed, so " Status(4)" keeps its leading space. An entry without
                // "(" makes itemStr[1] throw, and "Status(x)" fails int.Parse; both cases reach
                // the catch.
                string[] itemStr = itemArr[i].Split('(');
                try
                {
                    var itemConfig = new PackageHeaderItemConfig();
                    itemConfig.Name = itemStr[0];
                    itemConfig.Length = int.Parse(itemStr[1].Replace(")", ""));
                    itemConfig.StartIndex = startIndex;
                    itemList.Add(itemConfig);

                    // Example: "Version(4),Length(4),Status(4)" gives StartIndex values of 0, 4
                    // and 8.
                    startIndex += itemConfig.Length;
                }
                catch (Exception ex)
                {
                    Logger.Error(string.Format("无效的报文头项目配置: {0}", itemArr[i]), ex);

                    // The error is logged and rethrown wrapped, so one bad entry fails the whole
                    // header read instead of yielding a partial list.
                    throw new Exception(string.Format("无效的报文头项目配置: {0}", itemArr[i]), ex);
                }
            }

            return itemList;
        }

        public class PackageHeaderItemConfig
        {
            /// <summary>
            /// 报文头项目名称
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// 报文头项目的起始位置
            /// </summary>
            public int StartIndex { get; set; }
            /// <summary>
            /// 报文头项目的长度
            /// </summary>
            public int Length { get; set; }

            public PackageHeaderItemConfig() { }
            /// <summary>
            /// StartIndex stays 0 when this constructor is used.
            /// </summary>
            public PackageHeaderItemConfig(string name, int length)
            {
                this.Name = name;
                this.Length = length;
            }
            public PackageHeaderItemConfig(string name, int startIndex, int length)
            {
                this.Name = name;
                this.StartIndex = startIndex;
                this.Length = length;
            }
        }
    }
}
