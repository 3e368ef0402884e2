using System;

namespace ASPMAssBase
{
  /// <summary>
  /// Values shared by the libraries and the site
  /// </summary>
  public static class BaseValues
  {
    /// <summary>
    /// How an option of a product is chosen when ordering
    /// </summary>
    public enum OptionType
    {
      TextInput = 1,
      CheckBox = 2,
      DefinedSelect = 3,
      DefinedMultiSelect = 4,
      ExternalDataSingleSelect = 5,
      ExternalDataMultiSelect = 6
    }
  }
}
