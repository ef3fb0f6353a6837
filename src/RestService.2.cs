/*
 * Sends sponsor and voucher requests to a remote service as HTTP GET calls and returns the parsed
 * replies. Each public request method reads the base address from the first VoucherConfigs row. It
 * serializes its request object to JSON with the matching Build method, escapes that JSON into a
 * single query-string parameter and hands the finished URL to GetResponse. Every failure, from a
 * missing config row to a bad status or an unreadable body, reaches the caller only as a null
 * result, so callers cannot tell these cases apart.
 */
using Newtonsoft.Json;
using RestClasses;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;

namespace CalsaVel
{
    public static class RestService
    {
        public static async Task<GetSponsorListResponse> RequestSponsorList(GetSponsorListRequest request)
        {
            try
            {
                VoucherDataContext DB = new VoucherDataContext();
                VoucherConfig conf = new VoucherConfig();
                // FirstOrDefault gives null when the table is empty; the conf.URL access below
                // then throws, and the catch turns that into a null result. Only one row is read,
                // and without an ordering the database decides which row that is when several
                // exist.
                conf = DB.VoucherConfigs.FirstOrDefault();
                String JSon = BuildSponsorList(request);
                // conf.URL is joined as-is, so it must already end with whatever separator comes
                // before the endpoint name. EscapeDataString keeps the JSON intact inside the
                // query string: {"ByUser":"NA"} becomes %7B%22ByUser%22%3A%22NA%22%7D.
                var webUrl = conf.URL + "GetSponsorListRequest?sponsorListRequest=" + Uri.EscapeDataString(JSon);

                var responseMessage = await GetResponse<GetSponsorListResponse>(webUrl);
                return responseMessage;
            }
            catch (Exception Ex)
            {
                // Any exception, including one thrown by the awaited GET, ends here as a null
                // result.
                return null;
            }

        }

        /// <summary>
        /// Default Newtonsoft settings apply, so property names are written as declared and null
        /// properties are included in the JSON.
        /// </summary>
        public static String BuildSponsorList(GetSponsorListRequest request)
        {
            String JSon = String.Empty;
            JSon = JsonConvert.SerializeObject(request);
            return JSon;
        }


        public static async Task<GetUpdateSponsorResponse> RequestUpdateSponsor(UpdateSponsorRequest request)
        {
            try
            {
                VoucherDataContext DB = new VoucherDataContext();
                VoucherConfig conf = new VoucherConfig();
                conf = DB.VoucherConfigs.FirstOrDefault();
                String JSon = BuildUpdateSponsor(request);
                string encoded = Uri.EscapeDataString(JSon);
                // Same steps as RequestSponsorList; only the endpoint and the parameter name
                // differ, and both must match what the service expects.
                var webUrl = conf.URL + "UpdateSponsorRequest?updateSponsorRequest=" + encoded;
                var responseMessage = await GetResponse<GetUpdateSponsorResponse>(webUrl);
                return responseMessage;
            }
            catch (Exception Ex)
            {

                return null;
            }

        }

        public static String BuildUpdateSponsor(UpdateSponsorRequest request)
        {
            String JSon = String.Empty;
            JSon = JsonConvert.SerializeObject(request);
            return JSon;
        }

        public static async Task<GetVoucherResponse> GetVoucher(GetVoucherRequest request)
        {
            try
            {
                VoucherDataContext DB = new VoucherDataContext();
                VoucherConfig conf = new VoucherConfig();
                conf = DB.VoucherConfigs.FirstOrDefault();
                String JSon = BuildVoucherRequest(request);
                // The parameter name here, requestAVoucherRequest, does not follow the method
                // name, so it must be kept exactly as the service expects it.
                var webUrl = conf.URL + "RequestAVoucherRequest?requestAVoucherRequest=" + Uri.EscapeDataString(JSon);
                var responseMessage = await GetResponse<GetVoucherResponse>(webUrl);
                return responseMessage;
            }
            catch (Exception Ex)
            {
                return null;
            }

        }

        public static String BuildVoucherRequest(GetVoucherRequest request)
        {
            String JSon = String.Empty;
            JSon = JsonConvert.SerializeObject(request);
            return JSon;
        }

        public static async Task<GetVoucherBalanceResponse> GetVoucherBalance(GetVoucherBalanceRequest request)
        {
            try
            {
                VoucherDataContext DB = new VoucherDataContext();
                VoucherConfig conf = new VoucherConfig();
                conf = DB.VoucherConfigs.FirstOrDefault();
                String JSon = BuildVoucherBalanceRequest(request);
                // A null Barcode in the request is sent as JSON null; nothing here checks it.
                var webUrl = conf.URL + "GetVoucherBalanceRequest?getVoucherBalanceRequest=" + Uri.EscapeDataString(JSon);
                var responseMessage = await GetResponse<GetVoucherBalanceResponse>(webUrl);
                return responseMessage;
            }
            catch (Exception Ex)
            {
                return null;
            }
        }

        public static String BuildVoucherBalanceRequest(GetVoucherBalanceRequest request)
        {
            String JSon = String.Empty;
            JSon = JsonConvert.SerializeObject(request);
            return JSon;
        }

        public static async Task<GetVoucherredemptionResponse> GetRedeemVoucher(GetVoucherRedemptionRequest request)
        {
            try
            {
                VoucherDataContext DB = new VoucherDataContext();
                VoucherConfig conf = new VoucherConfig();
                conf = DB.VoucherConfigs.FirstOrDefault();
                String JSon = BuildRedeemVoucherRequest(request);
                var webUrl = conf.URL + "RedeemVoucherRequest?redeemVoucherRequest=" + Uri.EscapeDataString(JSon);
                var responseMessage = await GetResponse<GetVoucherredemptionResponse>(webUrl);
                return responseMessage;
            }
            catch (Exception Ex)
            {
                return null;
            }

        }

        public static String BuildRedeemVoucherRequest(GetVoucherRedemptionRequest request)
        {
            String JSon = String.Empty;
            JSon = JsonConvert.SerializeObject(request);
            return JSon;
        }

        /// <summary>
        /// Performs one GET on the complete URL and deserializes the body into T. T is restricted
        /// to reference types, so default(T) is null, which is the value every failure path
        /// returns.
        /// </summary>
        public static async Task<T> GetResponse<T>(string weburl) where T: class
        {
            try
            {
                var client = new HttpClient();
                // A reply slower than 15 minutes makes GetAsync throw, and the outer catch turns
                // that into null.
                client.Timeout = TimeSpan.FromMinutes(15);


                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("*/*"));
                client.DefaultRequestHeaders.Connection.Add("keep-alive");

                var response = await client.GetAsync(weburl);

                // Only exactly 200 counts as success. Any other status, including other 2xx codes
                // such as 204, skips this block and reaches the final null return.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // GetAsync buffers the whole body by default, so blocking on Result here reads
                    // content that has already arrived.
                    string jsonResult = response.Content.ReadAsStringAsync().Result;
                    try
                    {
                        T contentResp;
                        // Malformed JSON throws and is caught below, giving null. A body holding
                        // the JSON literal null also yields null, without an exception.
                        contentResp = JsonConvert.DeserializeObject<T>(jsonResult);
                        return contentResp;
                    }
                    catch
                    {
                        return default(T);
                    }
                }
            }
            catch (Exception Ex)
            {
                return default(T);
            }
            // Reached only for a non-200 status.
            return default(T);
        }
    }
}
