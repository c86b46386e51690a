/*
 * Attached IsEnabled property that, when true on a TextBox, limits it to letters in upper case.
 * Turning it on subscribes a paste filter and a typed-input filter, both of which use Validate,
 * and a TextChanged handler that rewrites the text with ToUpper and keeps the caret. Turning it
 * off removes them, and on anything other than a TextBox the change is ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UCUtils
{
    public static class CapitalLettersTextBoxBehavior
    {
        /// <summary>
        /// The default is false, so controls are unaffected until the property is set.
        /// OnEnabledStateChanged runs on each change of value.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(CapitalLettersTextBoxBehavior),
            new UIPropertyMetadata(false, OnEnabledStateChanged));

        public static bool GetIsEnabled(DependencyObject source)
        {
            return (bool)source.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject source, bool value)
        {
            source.SetValue(IsEnabledProperty, value);
        }

        static void OnEnabledStateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            TextBox element = sender as TextBox;
            if (element == null)
                return;

            // Handlers are removed before any are added, so each one is attached at most once, and
            // a false value leaves them all detached.
            element.PreviewTextInput -= tbb_PreviewTextInput;
            element.TextChanged -= tbb_TextChanged;
            DataObject.RemovePastingHandler(element, OnClipboardPaste);
            if ((element != null) && (e.NewValue is bool && (bool)e.NewValue))
            {
                element.PreviewTextInput += tbb_PreviewTextInput;
                element.TextChanged += tbb_TextChanged;
                DataObject.AddPastingHandler(element, OnClipboardPaste);
            }
        }

        /// <summary>
        /// Prevent pasting in text which does not pass validation.
        /// </summary>
        private static void OnClipboardPaste(object sender, DataObjectPastingEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // The text is read in the format being pasted. Empty or non-string data is not
            // validated, and the paste goes ahead.
            string clipboard = e.SourceDataObject.GetData(e.FormatToApply) as string;
            if ((tb != null) && !(string.IsNullOrEmpty(clipboard)))
            {
                if (!Validate(tb, clipboard))
                    e.CancelCommand();
            }
        }

        /// <summary>
        /// Check all text input into the textbox.
        /// </summary>
        private static void tbb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                // Marking the input handled keeps it out of the text. A chunk with any non-letter
                // is refused whole.
                if (!Validate(tb, e.Text))
                    e.Handled = true;
            }
        }

        private static void tbb_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Assigning Text resets the caret, so its index is kept and put back after
            // upper-casing.
            int selBefore = tb.CaretIndex;
            tb.Text = tb.Text.ToUpper();
            tb.CaretIndex = selBefore;
        }

        /// <summary> 
        /// Validates text based on whether it contains only letters
        /// </summary> 
        private static bool Validate(TextBox tb, string newContent)
        {
            // Empty input passes. One non-letter anywhere fails the whole string; for example,
            // "ab1" is refused.
            int iter = newContent.Length;
            for (int i = 0; i < iter; i++)
            {
                if (!char.IsLetter(newContent[i]))
                { return false; }
            }
            return true;
        }
    }
}
