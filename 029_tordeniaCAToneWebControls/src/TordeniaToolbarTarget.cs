/*
 * A serializable control declared in markup that holds two toolbar display flags: ShowBackButton
 * and ShowOneByOne.
 */
using System;
using System.Web.UI;

namespace tordenia.CATone.Web.Controls
{
    [Serializable]
    [ToolboxData("<{0}:TordeniaToolbarTarget runat=server/>")]
    [ParseChildren(true)]
    public class TordeniaToolbarTarget : Control
    {
        /// <summary>
        /// 显示返回按钮
        /// </summary>
        public bool ShowBackButton { get; set; }
        /// <summary>
        /// 显示一行一行选取按钮
        /// </summary>
        public bool ShowOneByOne { get; set; }
    }
}
