/*
 * Starts the voucher service and mail server once for all test classes in the service collection,
 * then checks the client calls and the create-voucher form against them. Service launches the
 * built VoucherService with App.config's service URL and SMTP port, keeps every line it prints,
 * and waits for the first one, which appears once both listeners run; the process is killed when
 * the collection ends. The service keeps sponsors and vouchers in memory, so a change made by one
 * test is seen by the tests after it.
 */
using DevExpress.XtraEditors;
using MelvinixDataLib;
using RestClasses;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace CalsaVel.Tests
{
  // Starts the stand-in of the voucher service and mail server where App.config points, and
  // keeps the lines that it prints.
  public class Service : IDisposable
  {
    /// <summary>
    /// Filled on the process's output-reading thread while tests read it, hence a concurrent queue;
    /// OutputDataReceived also enqueues a null when the output closes.
    /// </summary>
    public readonly ConcurrentQueue<string> Printed = new ConcurrentQueue<string>();
    readonly Process process;

    public Service()
    {
      // Four levels up from the test project's bin/Debug/<framework> folder is the folder holding
      // stubs, so the service must already be built in Debug for net10.0.
      string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/VoucherService/bin/Debug/net10.0/VoucherService.dll");
      // The URL and the port that SmtpClient reads from mailSettings are passed as the service's
      // first and second arguments, so the app and the service meet at the same addresses.
      process = Process.Start(new ProcessStartInfo("dotnet", "\"" + stub + "\" " + VoucherDL.GetVoucherConfig().URL + " " + new SmtpClient().Port)
      {
        UseShellExecute = false,
        RedirectStandardOutput = true
      });
      process.OutputDataReceived += (s, e) => Printed.Enqueue(e.Data);
      process.BeginOutputReadLine();
      // Blocks until the first line, which the service prints only after both listeners have
      // started, so no test calls it too early.
      Ui.Until(() => Printed.Count > 0);
    }

    public void Dispose()
    {
      // Kill ends the process outright, and WaitForExit keeps Dispose from returning before it has
      // gone.
      process.Kill();
      process.WaitForExit();
    }
  }

  /// <summary>
  /// All classes marked with this collection share one Service, created before the first of them
  /// and disposed after the last, and xUnit does not run them in parallel.
  /// </summary>
  [CollectionDefinition("service")]
  public class ServiceCollection : ICollectionFixture<Service> { }

  [Collection("service")]
  public class ServiceTests : UiTest
  {
    [Fact]
    public void LoadFillsTheSponsorLookup()
    {
      frmCreateVoucher form = Ui.Open();
      Ui.WaitForSponsors(form);
      Assert.Contains("City Mall", form.On(() => form.Field<LookUpEdit>("lueSponsors").Items.Cast<Sponsor>().Select(s => s.SponsorName).ToList()));
    }

    [Fact]
    public void CreateVoucherShowsTheVoucher()
    {
      frmCreateVoucher form = Ui.OpenWithVoucher();
      // The service numbers vouchers from 1, so any positive ID shows that the call succeeded.
      Assert.True(form.On(() => form.Field<GetVoucherResponse>("responseV").VoucherID) > 0);
      // An A4 page at 96 DPI.
      Assert.Equal(793, form.On(() => ((PictureBox)form.Field<Control>("pdfViewer1").Controls[0]).Image.Width));
    }

    [Fact]
    public void CreateVoucherWithNoSponsorAsksForOne()
    {
      frmCreateVoucher form = Ui.Open();
      Ui.WaitForSponsors(form);
      form.Press("btnCreateVoucher");
      Assert.Equal("Please select a sponsor.", Ui.Answer("Save"));
    }

    [Fact]
    public void CreateVoucherShowsTheMessageOfAFailure()
    {
      frmCreateVoucher form = Ui.Open();
      Ui.WaitForSponsors(form);
      // A sponsor that the service no longer knows.
      form.Do(() => form.Field<BindingSource>("bsSponsor").DataSource = new List<Sponsor> { new Sponsor { SponsorCode = 99, SponsorName = "Closed" } });
      Ui.CreateVoucher(form, 99);
      Assert.Equal("Unknown sponsor 99.", Ui.Answer("Failure"));
    }

    [Fact]
    public async Task UpdateSponsorChangesTheSponsor()
    {
      // Sponsor 3 is changed on the shared service, so later tests in the collection see the new
      // name and debtor number.
      Sponsor sponsor = (await clsVoucher.GetSponsorList()).sponsors.First(s => s.SponsorCode == 3);
      sponsor.SponsorName = "Harbour Club";
      sponsor.branchSponsors[0].DebtorsNumber = "D2003";

      Assert.Equal(CallStatusFlag.Success, (await clsVoucher.UpdateSponsor(sponsor)).CallStatusFlag);
      Sponsor updated = (await clsVoucher.GetSponsorList()).sponsors.First(s => s.SponsorCode == 3);
      Assert.Equal("Harbour Club", updated.SponsorName);
      // A fresh list call shows that the service kept the change, not just the local object.
      Assert.Equal("D2003", updated.branchSponsors[0].DebtorsNumber);
    }

    /// <summary>
    /// Each call issues a new voucher for sponsor 1 and returns its ID.
    /// </summary>
    static async Task<int> NewVoucher(double amount)
    {
      return (await clsVoucher.GetVoucher(new VoucherRequest { Amount = amount, SponsorCode = 1, Recipient = "Bo" })).VoucherID;
    }

    // The stand-in makes the barcode from the voucher's ID.
    static string Barcode(int voucherID)
    {
      // D8 pads the ID to eight digits, so ID 7 gives GV00000007.
      return "GV" + voucherID.ToString("D8");
    }

    [Fact]
    public async Task BalanceOfANewVoucherIsItsAmount()
    {
      int id = await NewVoucher(200);
      Assert.Equal(200, (await clsVoucher.GetVoucherBalance(Barcode(id))).Balance);
      // An unknown barcode comes back as a Failure reply, not as an exception.
      Assert.Equal(CallStatusFlag.Failure, (await clsVoucher.GetVoucherBalance("none")).CallStatusFlag);
    }

    [Fact]
    public async Task RedeemLowersTheBalanceAndRefusesMoreThanIt()
    {
      int id = await NewVoucher(100);
      Assert.Equal(CallStatusFlag.Success, (await clsVoucher.GetRedeemVoucher(new VoucherDeduct { VoucherID = id, Amount = 30 })).CallStatusFlag);
      // 100 minus the 30 redeemed leaves 70.
      Assert.Equal(70, (await clsVoucher.GetVoucherBalance(Barcode(id))).Balance);

      // 71 is more than the 70 left, so the call fails and the balance stays at 70.
      Assert.Equal(CallStatusFlag.Failure, (await clsVoucher.GetRedeemVoucher(new VoucherDeduct { VoucherID = id, Amount = 71 })).CallStatusFlag);
      Assert.Equal(70, (await clsVoucher.GetVoucherBalance(Barcode(id))).Balance);
    }
  }
}
