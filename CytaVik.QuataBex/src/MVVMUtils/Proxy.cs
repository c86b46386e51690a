/*
 * A hidden element that copies In to Out so a value can be passed into a binding target in XAML.
 * Changing In forwards the value only when Out has a binding. When Out is changed from its binding
 * rather than locally, the In value is written back to it later on the dispatcher, so Out keeps
 * following In.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;

namespace MVVMUtils
{
  /// <summary>Makes any name visible in xaml that does not have a public getter</summary>
  public class Proxy : FrameworkElement
  {
    public Proxy()
    {
      this.Visibility = Visibility.Collapsed;
    }

    #region IN
    public static readonly DependencyProperty InProperty =
        DependencyProperty.Register("In", typeof(object), typeof(Proxy),
        new FrameworkPropertyMetadata((DependencyObject p, DependencyPropertyChangedEventArgs args) =>
        {
          // Without a binding on Out there is nothing to feed, so the value is not copied.
          if (BindingOperations.GetBinding(p, OutProperty) != null)
          {
            (p as Proxy).Out = args.NewValue;
          }
        })
        {
          BindsTwoWayByDefault = false,
          DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
        });

    public object In
    {
      get { return (object)GetValue(InProperty); }
      set { SetValue(InProperty, value); }
    }
    #endregion

    #region OUT
    public static readonly DependencyProperty OutProperty =
    DependencyProperty.Register("Out", typeof(object), typeof(Proxy),
    new FrameworkPropertyMetadata((DependencyObject p, DependencyPropertyChangedEventArgs args) =>

    {
      if (DependencyPropertyHelper.GetValueSource(p, args.Property).BaseValueSource != BaseValueSource.Local)
      {
        Proxy proxy = p as Proxy;
        object inValue = proxy.In;
        // Compares object references, so a boxed value equal to In still counts as different and
        // gets reset.
        if (args.NewValue != inValue)
        {
          // Queued at DataBind priority on the current thread's dispatcher instead of being set
          // inside this change callback.
          Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.DataBind, (Action)(() =>
          {
            proxy.Out = proxy.In;
          }));
        }
      }
    })
    {
      BindsTwoWayByDefault = true,
      DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
    });

    public object Out
    {
      get { return (object)GetValue(OutProperty); }
      set { SetValue(OutProperty, value); }
    }
    #endregion
  }
}
