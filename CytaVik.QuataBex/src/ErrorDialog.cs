/*
 * Shows a topmost message window whose Message and Caption read and write its text block and title
 * directly. Each way out, OK or closing, marks the form not accepted and hides it instead of
 * closing it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using CytaVik.Toolkit.Command.Optional;

namespace CytaVik.QuataBex
{
  public partial class ErrorDialog : WPFToolkitForm
  {
    public ErrorDialog(String message, String title)
    {
      this.InitializeComponent();
      this.Topmost = true;
      Message = message;
      Caption = title;

    }

    public String Message
    {
      get { return this.tbMessage.Text; }
      set { this.tbMessage.Text = value; }
    }

    public String Caption
    {
      get { return this.Title; }
      set { this.Title = value; }
    }

    private void bOK_Click(object sender, RoutedEventArgs e)
    {
      this.FormAccepted = false;
      this.Hide();
    }

    private void ErrorForm_Closed(object sender, EventArgs e)
    {
      this.FormAccepted = false;
      this.Hide();
    }

    private void ErrorForm_Closing(object sender, CancelEventArgs e)
    {
      // Cancelling keeps the WPF window alive, since a closed window cannot be shown again; hiding
      // it lets the same dialog be reused.
      e.Cancel = true;
      this.FormAccepted = false;
      this.Hide();
    }
  }
}
