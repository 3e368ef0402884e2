using System;
using System.Configuration;

namespace ASPMAssBase
{
  /// <summary>
  /// Reads the application settings (appSettings)
  /// </summary>
  public static class Configuration
  {
    /// <summary>
    /// The text of a setting
    /// </summary>
    public static string GetKey(string key)
    {
      return ConfigurationManager.AppSettings[key];
    }

    /// <summary>
    /// A setting read as a whole number
    /// </summary>
    public static int GetKeyInt(string key)
    {
      return int.Parse(GetKey(key));
    }

    /// <summary>
    /// A setting read as true or false
    /// </summary>
    public static bool GetKeyBool(string key)
    {
      return bool.Parse(GetKey(key));
    }
  }
}
