/*
 * Checks the client when the voucher service gives no reply: the sponsor-list call returns null
 * and creating a voucher answers Error.
 */
using RestClasses;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace CalsaVel.Tests
{
  // The voucher service is not running here.
  public class NoServiceTests : UiTest
  {
    [Fact]
    public async Task CallsReturnNull()
    {
      Assert.Null(await clsVoucher.GetSponsorList());
    }

    [Fact]
    public void CreateVoucherSaysError()
    {
      frmCreateVoucher form = Ui.Open();
      // Fills the sponsor binding directly, since no list can come from the service.
      form.Do(() => form.Field<BindingSource>("bsSponsor").DataSource = new List<Sponsor> { new Sponsor { SponsorCode = 1, SponsorName = "City Mall" } });
      Ui.CreateVoucher(form, 1);
      Assert.Equal("Error", Ui.Answer("LayBy"));
    }
  }
}
