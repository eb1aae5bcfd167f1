using System.Web.UI;

namespace tordenia.CATone.Web.Controls
{
    /// <summary>
    /// 自绘控件: the control writes its own markup (TordeniaControlRender.Render hands off to it)
    /// </summary>
    public interface ITordeniaControl
    {
        void RenderElement(HtmlTextWriter w);
    }

    /// <summary>
    /// 非输入控件 (marker)
    /// </summary>
    public interface ITordeniaNonInputControl
    {
    }

    /// <summary>
    /// 带扩展的控件
    /// </summary>
    public interface ITordeniaWithExtenderControl
    {
        void InitExtenderControl();
    }

    /// <summary>
    /// Tordenia 控件基接口 (marker)
    /// </summary>
    public interface ITordeniaBaseControl
    {
    }

    /// <summary>
    /// 后退按钮目标. The page header's older names (MainPage, HistoryBack, Script) stand for the same targets.
    /// </summary>
    public enum BackButtonTarget
    {
        None,
        Home,
        Back,
        Defined,
        MainPage = Home,
        HistoryBack = Back,
        Script = Defined,
    }

    /// <summary>
    /// 控件布局类型
    /// </summary>
    public enum ControlLayoutType
    {
        Horizontal,
        Vertical,
    }

    /// <summary>
    /// 说明信息位置
    /// </summary>
    public enum InstructionAlign
    {
        Right,
        Bottom,
    }

    /// <summary>
    /// 工具栏菜单类型
    /// </summary>
    public enum TordeniaToolbarMenuType
    {
        DropdownMenu,
        DropdownList,
        OffCanvasLeft,
        List,
    }

    /// <summary>
    /// 链接打开目标: Undefined writes no target, Defined uses UrlTargetID, the others open a new window
    /// </summary>
    public enum UrlTarget
    {
        Undefined,
        Self,
        Blank,
        Defined,
    }
}
