/*
 * Builds requests for the remote voucher service and awaits the matching RestService call for
 * each. Each public async method fills in a request through its Create method, passes it to
 * RestService and returns whatever comes back. Each Create method stamps the request with the
 * current branch ID and, except for the sponsor list, the user name in PubClass.PUserName. A null
 * result means the remote call failed in some way. Exceptions raised while the request is being
 * built are not caught in this class.
 */
using melvinix;
using RestClasses;
using System;
using System.Threading.Tasks;

namespace CalsaVel
{
    static class clsVoucher
    {
        public static async Task<GetSponsorListResponse> GetSponsorList()
        {
            GetSponsorListRequest Request = new GetSponsorListRequest();
            Request = CreateSponsorListRequest();
            GetSponsorListResponse Resp = new GetSponsorListResponse();
            // Null here means RestService hit a failure; the caller must check for it.
            Resp = await RestService.RequestSponsorList(Request);
            return Resp;
        }

        public static GetSponsorListRequest CreateSponsorListRequest()
        {
            GetSponsorListRequest SLRequest = new GetSponsorListRequest();
            SLRequest.BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID();
            // The sponsor list is requested under the fixed user "NA" instead of
            // PubClass.PUserName, which every other request uses.
            SLRequest.ByUser = "NA";
            return SLRequest;
        }

        public static async Task<GetUpdateSponsorResponse> UpdateSponsor(Sponsor sponsor)
        {
            UpdateSponsorRequest Request = new UpdateSponsorRequest();
            Request = CreateUpdateRequest(sponsor);
            GetUpdateSponsorResponse Resp = new GetUpdateSponsorResponse();
            Resp = await RestService.RequestUpdateSponsor(Request);
            return Resp;
        }

        public static UpdateSponsorRequest CreateUpdateRequest(Sponsor sponsor)
        {
            UpdateSponsorRequest Request = new UpdateSponsorRequest();
            Request.BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID();
            Request.ByUser = PubClass.PUserName;
            Request.BrandColor = sponsor.BrandColor;
            // Only the first branchSponsors entry supplies the three debtor fields, and any later
            // entries are ignored. The sponsor must have a first entry; otherwise the indexing
            // throws before any network call, outside RestService's catch.
            Request.DebtorsName = sponsor.branchSponsors[0].DebtorsName;
            Request.DebtorsNumber = sponsor.branchSponsors[0].DebtorsNumber;
            Request.EnableDebtorInvoice = sponsor.branchSponsors[0].EnableDebtorInvoice;
            Request.LogoPath = sponsor.LogoPath;
            Request.SponsorName = sponsor.SponsorName;
            Request.SponsorCode = sponsor.SponsorCode;
            return Request;
        }

        public static async Task<GetVoucherResponse> GetVoucher(VoucherRequest vreq)
        {
            GetVoucherRequest Request = new GetVoucherRequest();
            Request = CreateVoucherRequest(vreq);
            GetVoucherResponse Resp = new GetVoucherResponse();
            Resp = await RestService.GetVoucher(Request);
            return Resp;
        }

        public static GetVoucherRequest CreateVoucherRequest(VoucherRequest vreq)
        {
            GetVoucherRequest Request = new GetVoucherRequest();
            Request.BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID();
            Request.ByUser = PubClass.PUserName;
            // The caller's VoucherRequest is placed unchanged inside the service request and
            // serialized along with it.
            Request.voucherreq = vreq;
            return Request;
        }

        public static async Task<GetVoucherBalanceResponse> GetVoucherBalance(string Barcode)
        {
            GetVoucherBalanceRequest Request = new GetVoucherBalanceRequest();
            Request = CreateVoucherBalanceRequest(Barcode);
            GetVoucherBalanceResponse Resp = new GetVoucherBalanceResponse();
            Resp = await RestService.GetVoucherBalance(Request);
            return Resp;
        }

        public static GetVoucherBalanceRequest CreateVoucherBalanceRequest(string Barcode)
        {
            GetVoucherBalanceRequest Request = new GetVoucherBalanceRequest();
            Request.BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID();
            Request.ByUser = PubClass.PUserName;
            // The barcode is passed through without checks; empty or null values reach the service
            // as they are.
            Request.Barcode = Barcode;
            return Request;
        }

        public static async Task<GetVoucherredemptionResponse> GetRedeemVoucher(VoucherDeduct voucherDeduct)
        {
            GetVoucherRedemptionRequest Request = new GetVoucherRedemptionRequest();
            Request = CreateVoucherDeductRequest(voucherDeduct);
            GetVoucherredemptionResponse Resp = new GetVoucherredemptionResponse();
            Resp = await RestService.GetRedeemVoucher(Request);
            return Resp;
        }

        public static GetVoucherRedemptionRequest CreateVoucherDeductRequest(VoucherDeduct voucherDeduct)
        {
            GetVoucherRedemptionRequest Request = new GetVoucherRedemptionRequest();
            Request.BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID();
            Request.ByUser = PubClass.PUserName;
            // VoucherID is copied to the top level and also travels inside the attached
            // voucherDeduct, so the serialized request carries it twice.
            Request.VoucherID = voucherDeduct.VoucherID;
            Request.voucherDeduct = voucherDeduct;
            return Request;
        }
    } 
}
