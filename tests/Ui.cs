using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalsaVel.Tests
{
  // Drives the program's windows from the test thread: each window runs its own message loop on
  // a UI thread, as the program's start does, and the test reaches it through Invoke.
  static class Ui
  {
    public static Thread Start(ThreadStart main)
    {
      Thread thread = new Thread(main) { IsBackground = true };
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      return thread;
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
  }
}
