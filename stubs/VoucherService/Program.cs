/*
 * Stand-in for the voucher web service and the mail server, which can't be had here.
 * The service answers RestService's five GET endpoints on an HttpListener, from the sponsors in
 * sponsors.json and the vouchers that it issues while it runs. The mail server is netDumbster's
 * SMTP receiver: it prints each mail's from, to, subject and attachment names and saves the mail
 * in the mail folder beside the exe.
 * Start: dotnet run --project stubs/VoucherService [service URL, default http://127.0.0.1:5080/] [SMTP port, default 2525]
 */
using MimeKit;
using netDumbster.smtp;
using Newtonsoft.Json;
using RestClasses;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace VoucherService
{
  class Voucher
  {
    public int VoucherID;
    public string Barcode;
    public double Balance;
  }

  static class Program
  {
    static readonly string folder = AppDomain.CurrentDomain.BaseDirectory;
    static readonly List<Voucher> vouchers = new List<Voucher>();
    static List<Sponsor> sponsors;

    static void Main(string[] args)
    {
      string url = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
      int smtpPort = args.Length > 1 ? int.Parse(args[1]) : 2525;
      sponsors = JsonConvert.DeserializeObject<List<Sponsor>>(File.ReadAllText(Path.Combine(folder, "sponsors.json")));
      HttpListener listener = new HttpListener();
      listener.Prefixes.Add(url);
      listener.Start();
      SimpleSmtpServer smtp = SimpleSmtpServer.Start(smtpPort);
      smtp.MessageReceived += (s, e) => Received(e.Message);
      Console.WriteLine("Voucher service at " + url + " and mail server on port " + smtpPort + " are running; Ctrl+C stops them.");
      while (true)
      {
        HttpListenerContext context = listener.GetContext();
        try
        {
          string json = context.Request.QueryString[0];
          object reply;
          switch (context.Request.Url.Segments.Last())
          {
            case "GetSponsorListRequest": reply = new GetSponsorListResponse { sponsors = sponsors }; break;
            case "UpdateSponsorRequest": reply = UpdateSponsor(JsonConvert.DeserializeObject<UpdateSponsorRequest>(json)); break;
            case "RequestAVoucherRequest": reply = CreateVoucher(JsonConvert.DeserializeObject<GetVoucherRequest>(json).voucherreq); break;
            case "GetVoucherBalanceRequest": reply = Balance(JsonConvert.DeserializeObject<GetVoucherBalanceRequest>(json)); break;
            case "RedeemVoucherRequest": reply = Redeem(JsonConvert.DeserializeObject<GetVoucherRedemptionRequest>(json)); break;
            default: throw new ArgumentException("Unknown endpoint");
          }
          byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
          context.Response.ContentType = "application/json";
          context.Response.OutputStream.Write(body, 0, body.Length);
        }
        catch (Exception)
        {
          context.Response.StatusCode = 400;
        }
        context.Response.Close();
      }
    }

    static T Fail<T>(string message) where T : ResponseBase, new()
    {
      return new T { CallStatusFlag = CallStatusFlag.Failure, Message = message };
    }

    static GetUpdateSponsorResponse UpdateSponsor(UpdateSponsorRequest request)
    {
      Sponsor sponsor = sponsors.Find(s => s.SponsorCode == request.SponsorCode);
      if (sponsor == null)
        return Fail<GetUpdateSponsorResponse>("Unknown sponsor " + request.SponsorCode + ".");
      sponsor.SponsorName = request.SponsorName;
      sponsor.BrandColor = request.BrandColor;
      sponsor.LogoPath = request.LogoPath;
      sponsor.branchSponsors[0].DebtorsName = request.DebtorsName;
      sponsor.branchSponsors[0].DebtorsNumber = request.DebtorsNumber;
      sponsor.branchSponsors[0].EnableDebtorInvoice = request.EnableDebtorInvoice;
      return new GetUpdateSponsorResponse { Message = "Sponsor " + sponsor.SponsorCode + " updated." };
    }

    static GetVoucherResponse CreateVoucher(VoucherRequest request)
    {
      Sponsor sponsor = sponsors.Find(s => s.SponsorCode == request.SponsorCode);
      if (sponsor == null)
        return Fail<GetVoucherResponse>("Unknown sponsor " + request.SponsorCode + ".");
      if (request.Amount <= 0)
        return Fail<GetVoucherResponse>("The amount must be above zero.");
      Voucher voucher = new Voucher { VoucherID = vouchers.Count + 1, Balance = request.Amount };
      voucher.Barcode = "GV" + voucher.VoucherID.ToString("D8");
      vouchers.Add(voucher);

      PdfDocumentBuilder builder = new PdfDocumentBuilder();
      PdfPageBuilder page = builder.AddPage(PageSize.A4);
      PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
      string[] lines = { "GIFT VOUCHER", "Sponsor: " + sponsor.SponsorName, "Recipient: " + request.Recipient,
        "Amount: " + request.Amount.ToString("0.00"), "Voucher ID: " + voucher.VoucherID, "Barcode: " + voucher.Barcode };
      for (int i = 0; i < lines.Length; i++)
        page.AddText(lines[i], i == 0 ? 28 : 16, new PdfPoint(60, 760 - i * 32), font);
      return new GetVoucherResponse { VoucherID = voucher.VoucherID, voucher = builder.Build() };
    }

    static GetVoucherBalanceResponse Balance(GetVoucherBalanceRequest request)
    {
      Voucher voucher = vouchers.Find(v => v.Barcode == request.Barcode);
      if (voucher == null)
        return Fail<GetVoucherBalanceResponse>("Unknown barcode " + request.Barcode + ".");
      return new GetVoucherBalanceResponse { Balance = voucher.Balance };
    }

    static GetVoucherredemptionResponse Redeem(GetVoucherRedemptionRequest request)
    {
      Voucher voucher = vouchers.Find(v => v.VoucherID == request.VoucherID);
      if (voucher == null)
        return Fail<GetVoucherredemptionResponse>("Unknown voucher " + request.VoucherID + ".");
      double amount = request.voucherDeduct.Amount;
      if (amount <= 0 || amount > voucher.Balance)
        return Fail<GetVoucherredemptionResponse>("The amount must be above zero and at most the balance of " + voucher.Balance + ".");
      voucher.Balance -= amount;
      return new GetVoucherredemptionResponse { Message = "Redeemed " + amount + "; the balance is " + voucher.Balance + "." };
    }

    static void Received(SmtpMessage mail)
    {
      MimeMessage message = MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(mail.Data)));
      Console.WriteLine("Mail from " + mail.FromAddress + " to " + string.Join(", ", mail.ToAddresses.Select(a => a.ToString())) +
        ": " + mail.Subject + "; attachments: " + string.Join(", ", message.Attachments.OfType<MimePart>().Select(p => p.FileName)));
      Directory.CreateDirectory(Path.Combine(folder, "mail"));
      File.WriteAllText(Path.Combine(folder, "mail", DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".eml"), mail.Data);
    }
  }
}
