/*
 * Wraps each sponsor and voucher operation in two steps: a Create method stamps a request object
 * with the current branch ID and user, then the async method passes it to the matching RestService
 * call and returns that call's reply. No state is kept between calls, and the branch ID and user
 * are read fresh for every request. RestService turns any service failure into null, so every Task
 * here can complete with null and callers must check for it.
 */
using System;
using System.Windows.Forms;
using MelvinixDataLib;
using MelvinixInvMan;
using RestClasses;
using static melvinix.PubClass;

namespace CalsaVel
{
  internal static class clsVoucher
  {
    public static async System.Threading.Tasks.Task<GetSponsorListResponse> GetSponsorList()
    {
      var request = CreateSponsorListRequest();

      return await RestService.RequestSponsorList(request);
    }
    public static GetSponsorListRequest CreateSponsorListRequest()
    {
      // The sponsor list is requested with the fixed user text "NA" rather than PUserName, unlike
      // every other request built here.
      return new GetSponsorListRequest
      {
        BranchID = clsBranchInventory.GetBranchID(),
        ByUser = "NA",
      };
    }
    public static async System.Threading.Tasks.Task<GetUpdateSponsorResponse> UpdateSponsor(Sponsor sponsor)
    {
      var request = CreateUpdateRequest(sponsor);
      
      return await RestService.RequestUpdateSponsor(request);
    }
    public static UpdateSponsorRequest CreateUpdateRequest(Sponsor sponsor)
    {
      // Branding fields come from the sponsor itself, but the debtor details come only from the
      // first entry of branchSponsors. The sponsor must therefore carry at least one entry. If the
      // collection is empty, indexing throws here, before any network call, and the exception
      // leaves UpdateSponsor instead of becoming null.
      return new UpdateSponsorRequest
      {
        BranchID = clsBranchInventory.GetBranchID(),
        ByUser = PUserName,
        BrandColor = sponsor.BrandColor,
        LogoPath = sponsor.LogoPath,
        SponsorName = sponsor.SponsorName,
        SponsorCode = sponsor.SponsorCode,
        DebtorsName = sponsor.branchSponsors[0].DebtorsName,
        DebtorsNumber = sponsor.branchSponsors[0].DebtorsNumber,
        EnableDebtorInvoice = sponsor.branchSponsors[0].EnableDebtorInvoice,
      };
    }
    public static async System.Threading.Tasks.Task<GetVoucherResponse> GetVoucher(VoucherRequest vreq)
    {
      var request = CreateVoucherRequest(vreq);

      return await RestService.GetVoucher(request);
    }
    public static GetVoucherRequest CreateVoucherRequest(VoucherRequest vreq)
    {
      // The caller's VoucherRequest is embedded whole as voucherreq and serialized together with
      // the wrapper.
      return new GetVoucherRequest
      {
        BranchID = clsBranchInventory.GetBranchID(),
        ByUser = PUserName,
        voucherreq = vreq,
      };
    }
    public static async System.Threading.Tasks.Task<GetVoucherBalanceResponse> GetVoucherBalance(string Barcode)
    {
      var request = CreateVoucherBalanceRequest(Barcode);

      return await RestService.GetVoucherBalance(request);
    }
    public static GetVoucherBalanceRequest CreateVoucherBalanceRequest(string Barcode)
    {
      // The barcode is passed exactly as given, so a null or blank barcode still goes to the
      // service.
      return new GetVoucherBalanceRequest
      {
        BranchID = clsBranchInventory.GetBranchID(),
        ByUser = PUserName,
        Barcode = Barcode,
      };
    }
    public static async System.Threading.Tasks.Task<GetVoucherredemptionResponse> GetRedeemVoucher(VoucherDeduct voucherDeduct)
    {
      var request = CreateVoucherDeductRequest(voucherDeduct);

      return await RestService.GetRedeemVoucher(request);
    }
    public static GetVoucherRedemptionRequest CreateVoucherDeductRequest(VoucherDeduct voucherDeduct)
    {
      // VoucherID is copied to the top level while the whole VoucherDeduct is also sent, so the
      // same ID appears twice in the JSON.
      return new GetVoucherRedemptionRequest
      {
        BranchID = clsBranchInventory.GetBranchID(),
        ByUser = PUserName,
        VoucherID = voucherDeduct.VoucherID,
        voucherDeduct = voucherDeduct,
      };
    }
  }
}
