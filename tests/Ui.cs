using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalsaVel.Tests
{
  // Drives the program's windows from the test thread. They all run on one UI thread with one
  // message loop that lives as long as the tests, since Mono hands every await's continuation to
  // the first UI thread. The test reaches the windows through Invoke.
  static class Ui
  {
    static readonly Control host = StartThread();

    static Control StartThread()
    {
      Control control = null;
      ManualResetEventSlim ready = new ManualResetEventSlim();
      Thread thread = new Thread(() =>
      {
        control = new Control();
        control.CreateControl();
        ready.Set();
        // The program's own start ends this loop too when its window closes.
        while (true)
          Application.Run();
      }) { IsBackground = true };
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      ready.Wait();
      return control;
    }

    public static void Run(Action main)
    {
      host.BeginInvoke(main);
    }

    public static frmCreateVoucher Open()
    {
      Run(() => new frmCreateVoucher().Show());
      return Find<frmCreateVoucher>();
    }

    // Closes every window that a test left open.
    public static void CloseAll()
    {
      foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToArray())
        form.Do(() => form.Close());
      Until(() => Application.OpenForms.Count == 0);
    }

    public static T Find<T>(Func<T, bool> match = null) where T : Form
    {
      T form = null;
      Until(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.IsHandleCreated && f.Visible && (match == null || match(f)))) != null);
      return form;
    }

    public static void Until(Func<bool> done)
    {
      DateTime end = DateTime.Now.AddSeconds(30);
      while (!done())
      {
        Assert.True(DateTime.Now < end, "timed out");
        Thread.Sleep(50);
      }
    }

    public static T Field<T>(this Form form, string name)
    {
      return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    // Clicks without waiting, so that a modal box the click opens doesn't hold the test.
    public static void Press(this Form form, string button)
    {
      form.BeginInvoke((Action)(() => form.Field<Button>(button).PerformClick()));
    }

    public static T On<T>(this Control control, Func<T> read)
    {
      return (T)control.Invoke(read);
    }

    public static void Do(this Control control, Action act)
    {
      control.Invoke(act);
    }

    // Waits for the message box with this caption, answers it with the button and returns its text.
    public static string Answer(string caption, string button = "OK")
    {
      Form box = Find<Form>(f => f.GetType().Name == "MessageBoxForm" && f.Text == caption);
      string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
      box.Do(() => box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick());
      Until(() => !Application.OpenForms.Cast<Form>().Contains(box));
      return text;
    }

    public static void WaitForSponsors(frmCreateVoucher form)
    {
      Until(() => form.On(() => form.Field<LookUpEdit>("lueSponsors").Items.Count) > 0);
    }

    // Picks the sponsor, sets amount and recipient, presses Create Voucher and answers Yes.
    public static void CreateVoucher(frmCreateVoucher form, int sponsorCode)
    {
      form.Do(() =>
      {
        form.Field<LookUpEdit>("lueSponsors").EditValue = sponsorCode;
        form.Field<SpinEdit>("seAmount").EditValue = 120m;
        form.Field<TextEdit>("txtRecipientName").Text = "Ann Smith";
      });
      form.Press("btnCreateVoucher");
      Assert.StartsWith("Continue to create a voucher for amount of  120", Answer("Save", "Yes"));
    }

    // Opens the window and creates a voucher, which then shows in the viewer.
    public static frmCreateVoucher OpenWithVoucher()
    {
      frmCreateVoucher form = Open();
      WaitForSponsors(form);
      CreateVoucher(form, 2);
      Until(() => form.On(() => form.Field<Control>("pdfViewer1").Controls.Count) == 1);
      return form;
    }

    public static T Child<T>(this Control parent, Func<T, bool> match) where T : Control
    {
      return parent.Controls.OfType<T>().FirstOrDefault(match) ?? parent.Controls.Cast<Control>().Select(c => c.Child(match)).FirstOrDefault(c => c != null);
    }
  }

  public abstract class UiTest : IDisposable
  {
    public void Dispose()
    {
      Ui.CloseAll();
    }
  }
}
