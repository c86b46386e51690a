/*
 * Attached IsEnabled property that, when true on a ComboBox, lets its editable text hold only
 * letters and digits, in upper case and at most 12 characters long. Validate checks pasted and
 * typed input before it lands. After each key is released, tbb_KeyUp trims and upper-cases the
 * whole text through the template's inner TextBox. The handlers expect an editable ComboBox whose
 * applied template contains a TextBox named PART_EditableTextBox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UCUtils
{
    public static class ComboBoxCapitalLetterOrDigitBehavior
    {
        /// <summary>
        /// The default is false, and OnEnabledStateChanged runs on each change of value.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(ComboBoxCapitalLetterOrDigitBehavior),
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
            ComboBox element = sender as ComboBox;
            if (element == null)
                return;

            // Removing before adding keeps each handler attached at most once, and a false value
            // leaves all of them removed.
            element.PreviewTextInput -= tbb_PreviewTextInput;
            element.KeyUp -= tbb_KeyUp;
            DataObject.RemovePastingHandler(element, OnClipboardPaste);
            if ((element != null) && (e.NewValue is bool && (bool)e.NewValue))
            {
                element.PreviewTextInput += tbb_PreviewTextInput;
                element.KeyUp += tbb_KeyUp;
                DataObject.AddPastingHandler(element, OnClipboardPaste);
            }
        }

        /// <summary>
        /// Prevent pasting in text which does not pass validation.
        /// </summary>
        private static void OnClipboardPaste(object sender, DataObjectPastingEventArgs e)
        {
            ComboBox tb = sender as ComboBox;
            // Null or empty data in the pasted format is not checked, so that paste proceeds.
            string clipboard = e.SourceDataObject.GetData(e.FormatToApply) as string;
            if ((tb != null) && !(string.IsNullOrEmpty(clipboard)))
            {
                if (!Validate(tb, clipboard))
                    e.CancelCommand();
            }
        }

        /// <summary>
        /// Check all text input into the ComboBox.
        /// </summary>
        private static void tbb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            ComboBox tb = sender as ComboBox;
            if (tb != null)
            {
                // Marking the input handled keeps a chunk containing any character that is neither
                // a letter nor a digit out of the text.
                if (!Validate(tb, e.Text))
                    e.Handled = true;
            }
            TextBox tbb = tb.Template.FindName("PART_EditableTextBox", tb) as TextBox;
            int location = tbb.CaretIndex;
        }

        private static void tbb_KeyUp(object sender, KeyEventArgs e)
        {
            ComboBox tb = sender as ComboBox;
            // The caret belongs to the inner TextBox. It is read first because assigning the
            // ComboBox's Text resets it.
            TextBox tbb = tb.Template.FindName("PART_EditableTextBox", tb) as TextBox;
            int location = tbb.CaretIndex;
            string s = tb.Text;
            // The length cap applies after the key has been entered, so extra characters appear
            // briefly before they are cut. For example, "abcdefghijklmn" becomes "ABCDEFGHIJKL".
            if (s.Length > 12)
            {
                s = s.Substring(0, 12);
            }
            tb.Text = s.ToUpper();
            tbb.CaretIndex = location;
        }

        /// <summary> 
        /// Validates text based on whether it contains only letters or digits
        /// </summary> 
        private static bool Validate(ComboBox tb, string newContent)
        {
            // Empty input passes. Any character that is neither a letter nor a digit, such as '-'
            // in "A-1", fails the whole string.
            int iter = newContent.Length;
            for (int i = 0; i < iter; i++)
            {
                if (!char.IsLetterOrDigit(newContent[i]))
                { return false; }
            }
            return true;
        }
    }
}
