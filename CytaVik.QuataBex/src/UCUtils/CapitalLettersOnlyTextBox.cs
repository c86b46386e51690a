/*
 * A TextBox that accepts only letters and shows them in upper case. Pasted or typed input
 * containing a non-letter is refused before it reaches the text, and each text change is rewritten
 * with ToUpper while the caret stays in place.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UCUtils
{
    public class CapitalLettersOnlyTextBox : TextBox
    {
        private bool _isUpdatingText;
        public CapitalLettersOnlyTextBox()
        {
            DataObject.AddPastingHandler(this, OnPasting);
        }
        private void OnPasting(object sender, DataObjectPastingEventArgs e)
        {
            // Pasted text containing any non-letter character is rejected whole.
            string text = e.DataObject.GetData(typeof(string)) as string;
            if (text == null || !text.All(char.IsLetter))
                e.CancelCommand();
        }
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // Setting Handled to true stops the typed text from being inserted. A single
            // non-letter in a composed chunk refuses the whole chunk.
            e.Handled = false;

            string input = e.Text;
            for (int i = 0, n = input.Length; i < n; i++)
            {
                if (!char.IsLetter(input[i]))
                {
                    e.Handled = true;

                    break;
                }
            }
            base.OnPreviewTextInput(e);
        }
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            // Assigning Text below raises TextChanged again. This flag makes that nested call
            // return without calling base, so listeners see one event per edit.
            if (_isUpdatingText) return;
            e.Handled = false;
            _isUpdatingText = true;
            // Replacing Text moves the caret, so its index is saved here and restored after
            // upper-casing.
            int selBefore = CaretIndex;
            Text = Text.ToUpper();
            CaretIndex = selBefore;
            _isUpdatingText = false;

            base.OnTextChanged(e);
        }
    }
}
