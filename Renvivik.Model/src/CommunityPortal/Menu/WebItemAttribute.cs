/*
 * Stores one raw string value together with a type label chosen at construction. Read-only
 * accessors return that value as-is, as a bool or as an int.
 */
using System;

namespace Renvivik.Model.CommunityPortal.Menu
{
  public class WebItemAttribute
  {
    public int      WebItemAttributeSeq { get; set; }
    public int   WebItemSeq { get; set; }
    public string AttributeTypeName { get; set; }
    public bool ActiveFlag          { get; set; }
    public string YearLevelGroup    { get; set; }
    public string YearLevelCampus   { get; set; }


    public WebItemAttribute(string value, string valueType)
    {
      _value = value;

      // Matching ignores case, so "Bool" maps to BOOL; unknown names fall back to STRING. A null
      // valueType throws.
      switch (valueType.ToLower())
      {
        case "bool":
          ValueType = ValueTypes.BOOL;
          break;
        case "int":
          ValueType = ValueTypes.INT;
          break;
        case "string":
        default:
          ValueType = ValueTypes.STRING;
          break;
      }
    }

    public ValueTypes ValueType { get; private set; }

    private string _value;

    public string Value
    {
      get
      {
        return _value;
      }
    }

    public bool ValueAsBool
    {
      get
      {
        return TooBool();
      }
    }

    public int ValueAsInt
    {
      get
      {
        // Convert.ToInt32 gives 0 for null and throws for non-integer text; ValueType is not
        // checked.
        return Convert.ToInt32(_value);
      }
    }

    /// <summary>
    /// Empty maps to false; trimmed "1"/"0" and "true"/"false" in any case are accepted. Any other
    /// text reaches Convert.ToBoolean, which throws for values like "yes".
    /// </summary>
    private bool TooBool()
    {
      if (string.IsNullOrEmpty(_value))
        return false;
      if (_value.Trim() == "1")
        return true;
      if (_value.Trim() == "0")
        return false;
      if (_value.Trim().ToLower() == "true")
        return true;
      if (_value.Trim().ToLower() == "false")
        return false;

      return Convert.ToBoolean(_value);
    }

  }
}
