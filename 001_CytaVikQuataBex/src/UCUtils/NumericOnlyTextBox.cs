using System.Windows.Controls;
using System.Windows.Input;

namespace UCUtils
{
    /// <summary>
    /// TextBox that rejects typed input containing any non-digit; char.IsDigit also accepts decimal
    /// digits of other scripts.
    /// </summary>
    public class NumericOnlyTextBox : TextBox
    {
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
