// Stand-in for the Transitionals WPF transition library (not served) with the members the kiosk's XAML and code use:
// a TransitionElement that shows its Content, and transitions that are chosen but not animated here.
using System.Windows;
using System.Windows.Controls;

namespace Transitionals
{
    public abstract class Transition : DependencyObject
    {
    }
}

namespace Transitionals.Transitions
{
    public class ExplosionTransition : Transition
    {
    }
}

namespace Transitionals.Controls
{
    public class TransitionElement : ContentControl
    {
        public static readonly DependencyProperty TransitionProperty =
            DependencyProperty.Register("Transition", typeof(Transition), typeof(TransitionElement));

        public Transition Transition
        {
            get { return (Transition)GetValue(TransitionProperty); }
            set { SetValue(TransitionProperty, value); }
        }
    }
}

namespace Transitionals.Storyboards
{
    public class StoryboardTransition : Transition
    {
    }
}
