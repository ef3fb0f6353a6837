/*
 * The acting user. This module has no login screen, so the name starts as the OS user's.
 */
using System;

namespace melvinix
{
  public static class PubClass
  {
    public static string PUserName = Environment.UserName;
  }
}
