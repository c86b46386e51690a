/*
 * Attached IsContextMenuBound property that makes the text area of an editable ComboBox use the
 * ComboBox's own ContextMenu. On each change it queues work on the dispatcher. That work finds the
 * template's PART_EditableTextBox and either binds the text box's ContextMenu to the templated
 * parent's or clears that binding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace UCUtils
{
    public static class ComboBoxContextMenuBehavior
    {
        public static readonly DependencyProperty IsContextMenuBoundProperty =
            DependencyProperty.RegisterAttached("IsContextMenuBound", typeof(bool), typeof(ComboBoxContextMenuBehavior),
                new UIPropertyMetadata(false, new PropertyChangedCallback(IsContextMenuBoundChanged)));

        public static bool GetIsContextMenuBound(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsContextMenuBoundProperty);
        }

        public static void SetIsContextMenuBound(DependencyObject obj, bool value)
        {
            obj.SetValue(IsContextMenuBoundProperty, value);
        }

        private static void IsContextMenuBoundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ComboBox comboBox = d as ComboBox;
            // Values that are not bool count as false.
            bool newValue = e.NewValue is bool && (bool)e.NewValue;
            bool oldValue = e.OldValue is bool && (bool)e.OldValue;

            // Work is queued only for a ComboBox whose value really changed.
            if ((comboBox != null) && (oldValue != newValue))
            {
                // Background priority runs after higher-priority dispatcher work such as layout.
                // By then the template, and so the inner TextBox, has normally been applied.
                comboBox.Dispatcher.BeginInvoke(DispatcherPriority.Background,
                    new DispatcherOperationCallback(a =>
                    {
                        TextBox tb = (TextBox)comboBox.Template.FindName("PART_EditableTextBox", comboBox);
                        // If the template has no part with that name, the change does nothing and
                        // is not retried.
                        if (tb != null)
                        {
                            if (!oldValue && newValue)
                            {
                                // TemplatedParent is the ComboBox itself, so later changes to its
                                // ContextMenu also reach the text box.
                                Binding binding = new Binding("ContextMenu")
                                {
                                    RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent)
                                };
                                BindingOperations.SetBinding(tb, FrameworkElement.ContextMenuProperty, binding);
                            }
                            else
                            {
                                BindingOperations.ClearBinding(tb, FrameworkElement.ContextMenuProperty);
                            }
                        }
                        // The callback type needs a return value. The operation BeginInvoke
                        // returns is not kept, so this value is never read.
                        return (null);
                    }), null);
            }
        }
    }
}
