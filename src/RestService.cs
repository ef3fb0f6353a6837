/*
 * Turns each request object into JSON, percent-escapes it and sends it as one query-string
 * parameter on the configured base URL plus an endpoint name. GetResponse then issues an HTTP GET
 * and deserializes the reply body into the response type. Every public call follows this
 * build-then-get path and reads the base URL from VoucherDL.GetVoucherConfig each time. Failures
 * of any kind come back as null rather than as exceptions: the config lookup, the network, a
 * non-200 status or bad JSON.
 */
using MelvinixDataLib;
using Newtonsoft.Json;
using RestClasses;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace CalsaVel
{
  public static class RestService
  {
    #region Sponsor calls

    public static async Task<GetSponsorListResponse> RequestSponsorList(GetSponsorListRequest request)
    {
      try
      {
        var config = VoucherDL.GetVoucherConfig();
        // Escaping is needed because raw JSON braces, quotes and colons are not valid in a query
        // string; for example, {"ByUser":"NA"} becomes %7B%22ByUser%22%3A%22NA%22%7D.
        string sponsorrequest = Uri.EscapeDataString(BuildSponsorList(request));
        // config.URL is joined directly to the endpoint name, so it must end with a path separator
        // for the result to form a valid path.
        return await GetResponse<GetSponsorListResponse>(config.URL + "GetSponsorListRequest" + "?sponsorListRequest=" + sponsorrequest);
      }
      catch (Exception ex)
      {
        return null;
      }
    }
    public static string BuildSponsorList(GetSponsorListRequest request)
    {
      // Default Json.NET settings are used, so property names go out as declared on the request
      // classes.
      return JsonConvert.SerializeObject(request);
    }
    public static async Task<GetUpdateSponsorResponse> RequestUpdateSponsor(UpdateSponsorRequest request)
    {
      try
      {
        var config = VoucherDL.GetVoucherConfig();
        string sponsorrequest = Uri.EscapeDataString(BuildUpdateSponsor(request));

        return await GetResponse<GetUpdateSponsorResponse>(config.URL + "UpdateSponsorRequest" + "?updateSponsorRequest=" + sponsorrequest);
      }
      catch (Exception ex)
      {
        return null;
      }
    }
    public static string BuildUpdateSponsor(UpdateSponsorRequest request)
    {
      return JsonConvert.SerializeObject(request);
    }
    #endregion

    #region Voucher Calls
    public static async Task<GetVoucherResponse> GetVoucher(GetVoucherRequest request)
    {
      try
      {
        var config = VoucherDL.GetVoucherConfig();
        string voucherrequest = Uri.EscapeDataString(BuildVoucherRequest(request));
        return await GetResponse<GetVoucherResponse>(config.URL + "RequestAVoucherRequest" + "?requestAVoucherRequest=" + voucherrequest);
      }
      catch (Exception ex )
      {
        return null;
      }
    }
    public static string BuildVoucherRequest(GetVoucherRequest request)
    {
      return JsonConvert.SerializeObject(request);
    }
    public static async Task<GetVoucherBalanceResponse> GetVoucherBalance(GetVoucherBalanceRequest request)
    {
      try
      {
        var config = VoucherDL.GetVoucherConfig();
        string balancerequest = Uri.EscapeDataString(BuildVoucherBalanceRequest(request));
        return await GetResponse<GetVoucherBalanceResponse>(config.URL + "GetVoucherBalanceRequest" + "?getVoucherBalanceRequest=" + balancerequest);
      }
      catch (Exception ex)
      {
        return null;
      }
    }
    public static string BuildVoucherBalanceRequest(GetVoucherBalanceRequest request)
    {
      return JsonConvert.SerializeObject(request);
    }
    public static async Task<GetVoucherredemptionResponse> GetRedeemVoucher(GetVoucherRedemptionRequest request)
    {
      try
      {
        var config = VoucherDL.GetVoucherConfig();
        string voucherrequest = Uri.EscapeDataString(BuildRedeemVoucherRequest(request));
        // Redemption is sent as a GET like the read-only calls, so the deduction details travel in
        // the URL.
        return await GetResponse<GetVoucherredemptionResponse>(config.URL + "RedeemVoucherRequest" + "?redeemVoucherRequest=" + voucherrequest);
      }
      catch (Exception ex)
      {
        return null;
      }
    }
    public static string BuildRedeemVoucherRequest(GetVoucherRedemptionRequest request)
    {
      return JsonConvert.SerializeObject(request);
    }

    #endregion

    public static async Task<T> GetResponse<T>(string weburl) where T : class
    {
      // Set up the HTTP client
      try
      {
        // A new client is created for each call with a 15-minute timeout. A stalled service can
        // therefore hold the awaiting caller for that long before the timeout is caught and null
        // is returned.
        var httpClient = new HttpClient
        {
          Timeout = TimeSpan.FromMinutes(15)
        };
        httpClient.DefaultRequestHeaders.Accept.Clear();
        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("*/*"));
        httpClient.DefaultRequestHeaders.Add("Connection", "keep-alive");
        // Send the request asynchronously
        HttpResponseMessage response = await httpClient.GetAsync(weburl);

        // Check if the response is successful
        if (response.StatusCode == HttpStatusCode.OK)
        {
          // Read the response as JSON
          var json = response.Content.ReadAsStringAsync().Result;
          try
          {
            // A JSON body of null also deserializes to null, which callers cannot tell apart from
            // a failure.
            return JsonConvert.DeserializeObject<T>(json);
          }
          catch
          {
            // A body that does not parse as T is reported as null instead of an exception.
            return null;
          }
        }
      }
      catch (Exception ex)
      {
        // Timeouts, connection errors and failures while reading the body all end here as null.
        return null;
      }

      // Reached when the status is anything other than 200, including other success codes such as
      // 201 or 204.
      return null;
    }

  }
}
