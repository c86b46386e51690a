/*
 * Shows a Windows Forms message box owned by a tiny temporary topmost form, so the box appears
 * above other windows; the shorter overloads use an OK button and an exclamation icon.
 */
using System.Windows;
using System.Windows.Forms;
using System.Drawing;

namespace UtilTopMostMessageBox
{
  public static class TopMostMessageBox
  {
    public static System.Windows.Forms.DialogResult Show(string message)
    {
      return Show(message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    public static System.Windows.Forms.DialogResult Show(string message, string title)
    {
      return Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    public static System.Windows.Forms.DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.Exclamation)
    {
      Form form;
      form = new System.Windows.Forms.Form();
      form.Size = new System.Drawing.Size(1, 1);
      form.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      System.Drawing.Rectangle rect = SystemInformation.VirtualScreen;
      // X comes from the virtual screen's bottom edge and Y from its right edge; with one 1920 by
      // 1080 screen at the origin this gives (1090, 1930), below the visible area.
      form.Location = new System.Drawing.Point(rect.Bottom + 10, rect.Right + 10);
      form.Show();
      form.Focus();
      form.BringToFront();
      form.TopMost = true;
      var result = System.Windows.Forms.MessageBox.Show(form, message, title, buttons, icon);
      form.Dispose();
      return result;
    }
  }
}
