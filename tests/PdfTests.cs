/*
 * UI tests of the voucher's print, PNG export and e-mail buttons, run in the service collection so
 * that a real voucher can be created first. Printing counts as done when the lpstat job count
 * rises, export is checked by the saved PNG's width, and mailing by the line the service's SMTP
 * receiver prints into Service.Printed.
 */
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
    /// <summary>
    /// Shared with every class in the service collection, so Printed also holds lines from earlier
    /// tests; the mail tests count it first and read only the lines after that.
    /// </summary>
    readonly Service service;

    // The e-mail button's Temp folder beside the running exe, which here is the test host's.
    static readonly string Temp = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Temp");

    public PdfTests(Service service)
    {
      this.service = service;
    }

    /// <summary>
    /// Counts one job per non-empty lpstat line; -W all lists finished jobs too, so the count never
    /// drops during a test, and ReadToEnd returns only once lpstat closes its output.
    /// </summary>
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
      // Passes once the count rises, even if the new job has already finished.
      Ui.Until(() => PrintJobs() > jobs);
    }

    [Fact]
    public void ExportImageSavesPageOneAt300Dpi()
    {
      frmCreateVoucher form = Ui.OpenWithVoucher();
      int id = form.On(() => form.Field<GetVoucherResponse>("responseV").VoucherID);
      string file = Path.Combine(Path.GetTempPath(), "voucher-test-" + id + ".png");
      // Deleting first means the later read proves that this run wrote the file; File.Delete does
      // nothing when the file is missing.
      File.Delete(file);

      form.Press("btnExportPNG");
      Form dialog = Ui.Find<Form>(f => f.Text == "Save Voucher as PNG");
      dialog.Do(() =>
      {
        // The save dialog's name box holds voucher<ID>.png; typing a full path there saves outside
        // the dialog's folder.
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

    // Presses e-Mail on a created voucher, which opens the mail form on the saved PDF.
    static frmSendMailC OpenMail(out string file)
    {
      frmCreateVoucher form = Ui.OpenWithVoucher();
      int id = form.On(() => form.Field<GetVoucherResponse>("responseV").VoucherID);
      // The name the e-mail button gives the saved PDF, for example Temp/Gift Voucher - 5.pdf for
      // voucher 5.
      file = Path.Combine(Temp, "Gift Voucher - " + id + ".pdf");
      Directory.CreateDirectory(Temp);
      // Removing an earlier copy means the %PDF check below proves this press saved the file.
      File.Delete(file);
      form.Press("btnMail");
      return Ui.Find<frmSendMailC>();
    }

    [Fact]
    public void MailSendsTheSavedVoucher()
    {
      frmSendMailC mail = OpenMail(out string file);
      // Backslashes become slashes, so a Windows-style path from the form compares equal to the
      // one built here.
      Assert.Equal(file, mail.On(() => mail.MailAttachment).Replace('\\', '/'));
      // Every PDF file starts with the bytes %PDF.
      Assert.Equal("%PDF", new string(File.ReadAllText(file).Take(4).ToArray()));
      int printed = service.Printed.Count;

      mail.Do(() => mail.Field<TextBox>("txtTo").Text = "guest@example.com");
      mail.Press("btnSend");
      string received = null;
      Ui.Until(() => (received = service.Printed.Skip(printed).FirstOrDefault()) != null);
      // The receiver's line joins the from address of App.config's mailSettings, the typed To, the
      // subject the form set and the attachment's file name.
      Assert.Equal("Mail from vouchers@localhost to guest@example.com: GIFT VOUCHER; attachments: " + Path.GetFileName(file), received);
      File.Delete(file);
    }

    [Fact]
    public void MailWithNoTempFolderShowsTheError()
    {
      frmCreateVoucher form = Ui.OpenWithVoucher();
      // Without Temp, saving the PDF fails, so the e-mail button reports its error instead of
      // opening the mail form.
      if (Directory.Exists(Temp))
        Directory.Delete(Temp, true);
      form.Press("btnMail");
      Assert.StartsWith("Error mailing voucher: ", Ui.Answer("e-Mail"));
    }

    [Fact]
    public void MailWithNoAddressIsRefused()
    {
      frmSendMailC mail = OpenMail(out string file);
      int printed = service.Printed.Count;
      mail.Press("btnSend");
      Assert.Equal("Please enter the address to send to.", Ui.Answer("Send Mail"));
      // No new receiver line means no mail left the form.
      Assert.Equal(printed, service.Printed.Count);
      File.Delete(file);
    }
  }
}
