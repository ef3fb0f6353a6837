using MelvinixShared.Classes.Helpers;
using RestClasses;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CalsaVel.Tests
{
  [Collection("service")]
  public class PdfTests : UiTest
  {
    static int PrintJobs()
    {
      Process lpstat = Process.Start(new ProcessStartInfo("lpstat", "-W all -o") { RedirectStandardOutput = true, UseShellExecute = false });
      return lpstat.StandardOutput.ReadToEnd().Split('\n').Count(line => line.Length > 0);
    }

    [Fact]
    public void PrintSendsTheVoucherToTheDefaultPrinter()
    {
      frmCreateVoucher form = Ui.OpenWithVoucher();
      int jobs = PrintJobs();
      form.Press("btnPrintL");
      Ui.Until(() => PrintJobs() > jobs);
    }

    [Fact]
    public void ExportImageSavesPageOneAt300Dpi()
    {
      frmCreateVoucher form = Ui.OpenWithVoucher();
      int id = form.On(() => form.Field<GetVoucherResponse>("responseV").VoucherID);
      string file = Path.Combine(Path.GetTempPath(), "voucher-test-" + id + ".png");
      File.Delete(file);

      form.Press("btnExportPNG");
      Form dialog = Ui.Find<Form>(f => f.Text == "Save Voucher as PNG");
      dialog.Do(() =>
      {
        ComboBox name = dialog.Child<ComboBox>(c => c.Text == "voucher" + id + ".png");
        name.Text = file;
        dialog.Child<Button>(b => b.Text == "Save").PerformClick();
      });
      Assert.Equal("Voucher exported to:\n" + file, Ui.Answer("Export PNG"));
      using (Image image = Image.FromFile(file))
        Assert.InRange(image.Width, 2470, 2490);
    }

    [Fact]
    public void ExportAndMailNeedAVoucher()
    {
      frmCreateVoucher form = Ui.Open();
      form.Press("btnExportPNG");
      Assert.Equal("No voucher loaded.", Ui.Answer("Export PNG"));
      form.Press("btnMail");
      Assert.Equal("No voucher loaded.", Ui.Answer("Export PNG"));
    }

    [Fact]
    public void MailSavesTheVoucherInTheTempFolder()
    {
      frmCreateVoucher form = Ui.OpenWithVoucher();
      int id = form.On(() => form.Field<GetVoucherResponse>("responseV").VoucherID);
      // The folder beside the running exe, which here is the test host's.
      string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Temp", "Gift Voucher - " + id + ".pdf");
      Directory.CreateDirectory(Path.GetDirectoryName(file));
      File.Delete(file);

      form.Press("btnMail");
      frmSendMailC mail = Ui.Find<frmSendMailC>();
      Assert.Equal(file, mail.On(() => mail.MailAttachment).Replace('\\', '/'));
      Assert.Equal("%PDF", new string(File.ReadAllText(file).Take(4).ToArray()));
      File.Delete(file);
    }
  }
}
