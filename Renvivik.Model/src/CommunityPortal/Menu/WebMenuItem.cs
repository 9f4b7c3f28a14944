using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.Configuration;

namespace Renvivik.Model.CommunityPortal.Menu
{
  /// <summary>
  /// this will represent the AUX web item (or menu/page) that resolves itself to a page in 
  /// in the the communtiy portal
  /// </summary>
  public class WebMenuItem
  {
    /// <summary>
    /// Name of the attribute that enables the item.
    /// </summary>
    private const string __enabledFlag = "EnabledFlag";

    public bool IsWebItemEnabled { get; set; }
    public string PageName { get; set; }
    public string RawURL { get; set; }
    /// <summary>
    /// Page checks match on the end of PageURL, so a query string in RawURL would break them.
    /// </summary>
    public string PageURL { get; set; }      // the RawURL stripped of any parameters
    public bool SystemFlag { get; set; }
    public int WebItemSeq { get; set; }
    public int ParentPageSeq { get; set; }
    public IEnumerable<WebItemAttribute> Attributes { get; set; }
    public bool AdminItemEnableOverride { get; set; }

    public bool IsDocPage
    {
      get
      {
        // Compares the whole name, so only "docs" in any case matches, and a null PageName throws.
        return this.PageName.ToLower() == "docs";
      }
    }

    public bool IsLoginPage
    {
      get
      {
        // The Login, LogOut and Intro checks throw if PageURL is null.
        return PageURL.ToLower().EndsWith("login.aspx");
      }
    }

    public bool IsLogOutPage
    {
      get
      {
        return PageURL.ToLower().EndsWith("logout.aspx");
      }
    }

    public bool IsIntroPage
    {
      get
      {
        return PageURL.ToLower().EndsWith("intro.aspx");
      }
    }

    public bool IsManageStoredCardsPage
    {
      get
      {
        // Unlike the checks above, this one tests RawURL, so a trailing query string stops the
        // match.
        return RawURL.ToLower().EndsWith("managestoredcards.aspx");
      }
    }
  }
}
