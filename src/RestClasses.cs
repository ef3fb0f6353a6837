/*
 * The request and reply classes of the voucher web service. RestService sends the requests as
 * JSON and reads the replies back into these classes.
 */
using System.Collections.Generic;

namespace RestClasses
{
  /// <summary>
  /// Success is the first member and so the default, which means a reply whose JSON leaves the flag
  /// out reads as Success.
  /// </summary>
  public enum CallStatusFlag { Success, Failure }

  /// <summary>
  /// Every request derives from this except VoucherRequest and VoucherDeduct, which travel nested
  /// inside a request instead.
  /// </summary>
  public class RequestBase
  {
    public int BranchID { get; set; }
    public string ByUser { get; set; }
  }

  /// <summary>
  /// Every reply derives from this, so one check of CallStatusFlag and Message works for each kind
  /// of reply.
  /// </summary>
  public class ResponseBase
  {
    public CallStatusFlag CallStatusFlag { get; set; }
    public string Message { get; set; }
  }

  public class GetSponsorListRequest : RequestBase { }

  public class GetSponsorListResponse : ResponseBase
  {
    /// <summary>
    /// Property names, lower-case ones included, become the JSON keys as written, so renaming one
    /// changes what goes over the wire.
    /// </summary>
    public List<Sponsor> sponsors { get; set; }
  }

  public class Sponsor
  {
    public int SponsorCode { get; set; }
    public string SponsorName { get; set; }
    public string BrandColor { get; set; }
    public string LogoPath { get; set; }
    public List<BranchSponsor> branchSponsors { get; set; }
  }

  public class BranchSponsor
  {
    public string DebtorsName { get; set; }
    public string DebtorsNumber { get; set; }
    public bool EnableDebtorInvoice { get; set; }
  }

  /// <summary>
  /// Flattens a sponsor into one request: it carries the debtor fields of a single branch entry,
  /// not the sponsor's branchSponsors list.
  /// </summary>
  public class UpdateSponsorRequest : RequestBase
  {
    public int SponsorCode { get; set; }
    public string SponsorName { get; set; }
    public string BrandColor { get; set; }
    public string LogoPath { get; set; }
    public string DebtorsName { get; set; }
    public string DebtorsNumber { get; set; }
    public bool EnableDebtorInvoice { get; set; }
  }

  public class GetUpdateSponsorResponse : ResponseBase { }

  public class VoucherRequest
  {
    public double Amount { get; set; }
    public int SponsorCode { get; set; }
    public string Recipient { get; set; }
  }

  public class GetVoucherRequest : RequestBase
  {
    /// <summary>
    /// The voucher details travel nested under this key rather than on the request itself.
    /// </summary>
    public VoucherRequest voucherreq { get; set; }
  }

  public class GetVoucherResponse : ResponseBase
  {
    public int VoucherID { get; set; }
    /// <summary>
    /// The voucher document's bytes; JSON serializers carry a byte array as a base64 string.
    /// </summary>
    public byte[] voucher { get; set; }
  }

  public class GetVoucherBalanceRequest : RequestBase
  {
    public string Barcode { get; set; }
  }

  public class GetVoucherBalanceResponse : ResponseBase
  {
    public double Balance { get; set; }
  }

  public class VoucherDeduct
  {
    public int VoucherID { get; set; }
    public double Amount { get; set; }
  }

  public class GetVoucherRedemptionRequest : RequestBase
  {
    /// <summary>
    /// The voucher ID is carried twice, here and inside voucherDeduct, and nothing in these classes
    /// keeps the two equal.
    /// </summary>
    public int VoucherID { get; set; }
    public VoucherDeduct voucherDeduct { get; set; }
  }

  public class GetVoucherredemptionResponse : ResponseBase { }
}
