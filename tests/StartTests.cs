/*
 * Runs the program's own entry point through Ui.Run and checks that it opens the Create Voucher
 * window and that pressing Close ends Main and disposes the form.
 */
using System.Threading;
using Xunit;

namespace CalsaVel.Tests
{
  public class StartTests
  {
    [Fact]
    public void StartOpensTheWindowAndCloseEndsTheProgram()
    {
      ManualResetEventSlim ended = new ManualResetEventSlim();
      Ui.Run(() => { typeof(frmCreateVoucher).Assembly.EntryPoint.Invoke(null, null); ended.Set(); });
      frmCreateVoucher form = Ui.Find<frmCreateVoucher>();
      Assert.Equal("Create Voucher", form.On(() => form.Text));

      form.Press("btnClose");
      Assert.True(ended.Wait(10000));
      Assert.True(form.IsDisposed);
    }
  }
}
