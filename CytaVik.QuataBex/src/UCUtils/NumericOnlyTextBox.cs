using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UCUtils
{
    /// <summary>
    /// TextBox that rejects typed or pasted input containing any non-digit; char.IsDigit also accepts decimal
    /// digits of other scripts.
    /// </summary>
    public class NumericOnlyTextBox : TextBox
    {
        public NumericOnlyTextBox()
        {
            DataObject.AddPastingHandler(this, OnPasting);
        }
        private void OnPasting(object sender, DataObjectPastingEventArgs e)
        {
            // Pasted text containing any non-digit is rejected whole.
            string text = e.DataObject.GetData(typeof(string)) as string;
            if (text == null || !text.All(char.IsDigit))
                e.CancelCommand();
        }
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            e.Handled = false;

            string input = e.Text;
            for (int i = 0, n = input.Length; i < n; i++)
            {
                if (!char.IsDigit(input[i]))
                {
                    e.Handled = true;

                    break;
                }
            }
            base.OnPreviewTextInput(e);
        }
    }
}
