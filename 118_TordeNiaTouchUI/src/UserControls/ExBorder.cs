/*
 * A Border subclass that copies its rendered size into two dependency properties, ExWidth and
 * ExHeight, so bindings can read the actual size. The constructor subscribes to SizeChanged and
 * copies ActualWidth and ActualHeight on each change. Until the first layout pass, both properties
 * hold the double default of 0.
 */
using System.Windows;
using System.Windows.Controls;

namespace TordeNia.Touch.UI.UserControls
{
  /// <summary>
  ///   可绑定实际宽高的边框控件
  /// </summary>
  public class ExBorder : Border
  {
    /// <summary>
    ///   声明Width属性，(建议声明为依赖属性)
    /// </summary>
    public static readonly DependencyProperty ExWidthProperty = DependencyProperty.Register("ExWidth", typeof(double), typeof(ExBorder));

    /// <summary>
    ///   声明Height属性，(建议声明为依赖属性)
    /// </summary>
    public static readonly DependencyProperty ExHeightProperty = DependencyProperty.Register("ExHeight", typeof(double), typeof(ExBorder));

    /// <summary>
    ///   Width属性
    /// </summary>
    public double ExWidth
    {
      //一个强类型的方法
      get { return (double)GetValue(ExWidthProperty); }
      set { SetValue(ExWidthProperty, value); }
    }

    /// <summary>
    ///   Height属性
    /// </summary>
    public double ExHeight
    {
      //一个强类型的方法
      get { return (double)GetValue(ExHeightProperty); }
      set { SetValue(ExHeightProperty, value); }
    }


    /// <summary>
    ///   默认构造函数
    /// </summary>
    public ExBorder()
    {
      // The writes go through SetValue, so any binding on ExWidth or ExHeight is refreshed after
      // each size change.
      SizeChanged += (sender, e) =>
      {
        ExWidth = ActualWidth;
        ExHeight = ActualHeight;
      };
    }
  }
}
