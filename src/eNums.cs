/*
 * Holds the mail-type enum, whose only value is GUEST.
 */
namespace MelvinixCore.Classes
{
  public static class eNums
  {
    public enum MailType { GUEST }
  }
}
