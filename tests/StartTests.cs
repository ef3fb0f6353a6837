using System.Windows.Forms;
using Xunit;

namespace CalsaVel.Tests
{
  public class StartTests
  {
    [Fact]
    public void StartOpensTheWindowAndCloseEndsTheProgram()
    {
      var main = Ui.Start(() => typeof(frmCreateVoucher).Assembly.EntryPoint.Invoke(null, null));
      frmCreateVoucher form = Ui.Find<frmCreateVoucher>();
      Assert.Equal("Create Voucher", form.On(() => form.Text));

      form.Press("btnClose");
      Assert.True(main.Join(10000));
      Assert.True(form.IsDisposed);
    }
  }
}
