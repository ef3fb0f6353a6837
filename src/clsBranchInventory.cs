/*
 * This till's branch, read from App.config's appSettings (BranchID).
 */
using System.Configuration;

namespace MelvinixInvMan
{
  public static class clsBranchInventory
  {
    public static int GetBranchID()
    {
      return int.Parse(ConfigurationManager.AppSettings["BranchID"]);
    }
  }
}
