/*
 * Where the voucher web service lives: its base address comes from App.config's appSettings
 * (VoucherURL) and ends with "/", so RestService can join the endpoint name to it.
 */
using System.Configuration;

namespace MelvinixDataLib
{
  public class VoucherConfig
  {
    public string URL { get; set; }
  }

  public static class VoucherDL
  {
    public static VoucherConfig GetVoucherConfig()
    {
      return new VoucherConfig { URL = ConfigurationManager.AppSettings["VoucherURL"] };
    }
  }
}
