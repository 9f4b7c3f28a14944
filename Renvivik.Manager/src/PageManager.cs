using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Renvivik.Database;
using Renvivik.Extensions;

namespace Renvivik.Manager {
  /// <summary>
  ///     The Page Manager.
  /// </summary>
  public class PageManager {
    private static string _manualCSSVersion = string.Empty;

    /// <summary>
    ///     Gets the current Page Header.
    /// </summary>
    public static HtmlHead CurrentPageHeader {
      // Assumes the current handler is a Page; from any other handler the cast yields null and
      // reading Header throws.
      get { return (HttpContext.Current.Handler as Page).Header; }
    }

    /// <summary>
    ///     Gets a value indicating whether BrowserIsIE.
    /// </summary>
    public static bool BrowserIsIE {
      get {
        var lBrowserObj = HttpContext.Current.Request;
        // IE 11 reports itself as Trident/7 with rv:11 instead of "IE", so the browser type alone
        // would not detect it.
        var isIE11 = Regex.IsMatch(lBrowserObj.UserAgent ?? string.Empty, "Trident/7.*rv:11");
        return lBrowserObj.Browser.Type.ToUpper().Contains("IE") || isIE11;
      }
    }

    /// <summary>
    ///     Gets a value indicating whether this is the login page.
    /// </summary>
    public static bool IsLoginPage {
      get { return PageManager.GetCurrentPageName().ToLower() == "login.aspx"; }
    }

    /// <summary>
    ///     Gets a value indicating whether this is the log out page.
    /// </summary>
    public static bool IsLogOutPage {
      get { return PageManager.GetCurrentPageName().ToLower() == "logout.aspx"; }
    }

    /// <summary>
    ///     Gets a value indicating whether this is the login or logout page.
    /// </summary>
    public static bool IsLogInOrOutPage {
      get { return PageManager.IsLogOutPage || PageManager.IsLoginPage; }
    }

    /// <summary>
    ///     Gets a value indicating whether this is ErrorPage.
    /// </summary>
    public static bool IsErrorPage {
      // Matches any page whose name ends in "error.aspx", so "Error.aspx" and "SessionError.aspx"
      // both count.
      get { return PageManager.GetCurrentPageName().ToLower().EndsWith("error.aspx"); }
    }

    /// <summary>
    ///     Redirect to the specified aUrl (switch it's the url is an ajax request).
    /// </summary>
    /// <param name="aUrl">Target url.</param>
    public static void Redirect(string aUrl) {
      // Outside a Page request (no context, a handler or a non-Page handler) the call does nothing
      // rather than throwing.
      if (HttpContext.Current == null) {
        return;
      }

      if (HttpContext.Current.CurrentHandler == null) {
        return;
      }

      if (HttpContext.Current.CurrentHandler as Page == null) {
        return;
      }

      // The ".aspx" test looks anywhere in the URL, so "Home" becomes "~/Home.aspx", "/a/b"
      // becomes "~/a/b.aspx", and "Home.aspx?x=1" is left as it is.
      if (aUrl.IndexOf(".aspx") == -1) {
        aUrl += ".aspx";
      }

      // Relative URLs are rooted at the application: "Home.aspx" gives "~/Home.aspx" and
      // "/Admin/X.aspx" gives "~/Admin/X.aspx", so both resolve the same way from any folder.
      if (aUrl.Substring(0, 1) != "~") {
        var lPath = "~/";
        if (aUrl.Substring(0, 1) == "/") {
          lPath = "~";
        }

        aUrl = lPath + aUrl;
      }

      PageManager.Redirect(aUrl, true);
    }

    /// <summary>
    ///     Semi normal redirect
    ///     This will check for a null context and handler - for call back red destination page will be set.
    /// </summary>
    /// <param name="aUrl">Redirect to.</param>
    /// <param name="aEndResponseFlag">end the response?.</param>
    public static void Redirect(string aUrl, bool aEndResponseFlag) {
      if (HttpContext.Current == null) {
        return;
      }

      if (HttpContext.Current.CurrentHandler == null) {
        return;
      }

      if (HttpContext.Current.CurrentHandler as Page == null) {
        return;
      }

      // During a client callback the target is only recorded in RedirectLocation and the request
      // carries on; the "~/" prefix is stripped so the value is relative to the application root.
      if (((Page)HttpContext.Current.CurrentHandler).IsCallback) {
        HttpContext.Current.Response.RedirectLocation = aUrl.Replace("~/", string.Empty);
        return;
      }

      // Passing false does not abort the thread; CompleteRequest then skips the rest of the
      // pipeline, so code after this call still runs in the page.
      if (!aEndResponseFlag) {
        HttpContext.Current.Response.Redirect(aUrl, aEndResponseFlag);
        HttpContext.Current.ApplicationInstance.CompleteRequest();
        return;
      }

      HttpContext.Current.Response.Redirect(aUrl, aEndResponseFlag);
    }

    /// <summary>
    ///     Formatted redirect, end response true.
    /// </summary>
    /// <param name="aUrl">Redirect to.</param>
    /// <param name="args">params.</param>
    public static void Redirect(string aUrl, params object[] args) {
      // The URL is a composite format string, so literal braces in it must be doubled.
      var lUrl = string.Format(aUrl, args);
      PageManager.Redirect(lUrl, true);
    }

    /// <summary>
    ///     Redirect to the current page with any query string.
    /// </summary>
    public static void RedirectToSelf() {
      HttpContext.Current.Response.Redirect(HttpContext.Current.Request.Url.AbsolutePath +
                                            HttpContext.Current.Request.Url.Query);
    }

    /// <summary>
    ///     Redirect to the current page with any existing query strings, add additional query string.
    /// </summary>
    /// <param name="addQueryString">The query string in format "name=value&type=value".</param>
    public static void RedirectToSelf(string addQueryString) {
      RedirectToSelf(addQueryString, false);
    }

    /// <summary>
    ///     Redirect the the current page with any query string, add additional query string
    ///     or redirect to current page with only the newly added query stirng.
    /// </summary>
    /// <param name="addQueryString">The query string in format "name=value&type=value".</param>
    /// <param name="ignoreCurrentQueryString">Ignore the current query string.</param>
    public static void RedirectToSelf(string addQueryString, bool ignoreCurrentQueryString) {
      // An existing query is joined with '&': "?a=1" plus "b=2" gives "?a=1&b=2". When there is no
      // current query, or it is ignored, the result is just "?b=2".
      var lQueryString = StringX.IFormat("{0}&{1}", HttpContext.Current.Request.Url.Query, addQueryString);
      if (ignoreCurrentQueryString ||
          StringX.IIsNullOrEmpty(HttpContext.Current.Request.Url.Query)) {
        lQueryString = StringX.IFormat("?{0}", addQueryString);
      }

      HttpContext.Current.Response.Redirect(HttpContext.Current.Request.Url.AbsolutePath + lQueryString);
    }

    /// <summary>
    ///     Redirect back to current page.
    /// </summary>
    public static void Reload() {
      HttpContext.Current.Response.Redirect(HttpContext.Current.Request.Url.ToString(), true);
    }

    /// <summary>
    ///     Get the specified Query String Value.
    /// </summary>
    /// <param name="aParamName">Query string param name.</param>
    /// <returns>The value of the query string.</returns>
    public static string GetQueryStringValue(string aParamName) {
      return HttpContext.Current.Request.QueryString.Get(aParamName);
    }

    /// <summary>
    ///     Gets the URL for the back click.
    /// </summary>
    /// <returns>Html to navigates user back one step.</returns>
    [Obsolete]
    public static string GetBackURL() {
      // Returns an attribute fragment meant to be spliced into markup, not a URL.
      return "'onClick='javascript:history.back(1); return false;'";
    }

    /// <summary>
    ///     Gets the back button URL.
    /// </summary>
    /// <returns>Returns back button URL.</returns>
    public static string GetBackButtonURL() {
      // Empty when the browser sent no referrer.
      var lBackURL = string.Empty;
      if (HttpContext.Current.Request.UrlReferrer != null) {
        lBackURL = HttpContext.Current.Request.UrlReferrer.AbsoluteUri;
      }

      return lBackURL;
    }

    /// <summary>
    ///     Gets the name of the page.
    /// </summary>
    /// <returns>Returns the current page for the request.</returns>
    public static string GetCurrentPageName() {
      // Only the last path segment: "/app/Admin/Login.aspx" gives "Login.aspx"; the query string
      // is not included.
      return Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath);
    }

    /// <summary>
    ///     Gets the query string.
    /// </summary>
    /// <returns>Returns the http request query string.</returns>
    public static string GetQueryString() {
      return HttpContext.Current.Request.QueryString.ToString();
    }

    /// <summary>
    ///     Puts cursor focus on specific control.
    /// </summary>
    /// <param name="aControl">control to put focus on.</param>
    public static void Setfocus(Control aControl) {
      aControl.Focus();
    }

    /// <summary>
    ///     Get the pelnovio page for the current user.
    /// </summary>
    /// <returns>Returns the DataSet of all pages the current user has access to in the PelnoVioPage table.</returns>
    public static DataSet GetPelnoVioPagesForCurrentUser() {
      return DataAccessManager.GetPelnoVioPagesForCurrentUser();
    }

    /// <summary>
    ///     Gets Left Part(part before page name) of URL
    /// </summary>
    /// <param name="request">The http request.</param>
    /// <returns>Returns part of URL before page name.</returns>
    public static string GetLeftPartURL(HttpRequest request) {
      Uri lUri = request.Url;
      string lLeftPartURL = lUri.AbsoluteUri.ToString();
      string lPageName = lUri.Segments[lUri.Segments.Length - 1];
      int lIndex = lLeftPartURL.IndexOf(lPageName);
      return lLeftPartURL.Remove(lIndex);
    }

    /// <summary>
    ///     Autopopulates resorces.
    /// </summary>
    /// <param name="control">The control whose resource needs to be populated.</param>
    public static void AutoPopulateResources(Control control) {
    }

    private static void SetIButtonControlResource(IButtonControl iButtonControl, Control control) {
      // Only controls with an ID get a resource, and an empty resource value leaves the existing
      // text in place.
      if (!control.ID.IIsNullOrEmpty()) {
        var lResourceValue = ResourceProviderManager.GetResource(control.ID);
        if (!lResourceValue.IIsNullOrEmpty()) {
          iButtonControl.Text = lResourceValue;
        }
      }
    }

    private static void SetITextControlResource(ITextControl iTextControl, Control control) {
      if (!control.ID.IIsNullOrEmpty()) {
        var lResourceValue = ResourceProviderManager.GetResource(control.ID);
        if (!lResourceValue.IIsNullOrEmpty()) {
          iTextControl.Text = lResourceValue;
        }
      }
    }

    /// <summary>
    ///     Inserts the overridable protocol script reference.
    /// </summary>
    /// <param name="scriptPath">The script path.</param>
    public static void InsertJScriptReference(string scriptPath) {
      InsertJScriptReference(scriptPath, string.Empty);
    }

    /// <summary>
    /// Inserts the overridable protocol script reference.
    /// </summary>
    /// <param name="scriptPath">The script path.</param>
    /// <param name="versionParam">Script version.</param>
    public static void InsertJScriptReference(string scriptPath, string versionParam) {
      string lVersionParam = string.Empty;
      // Without an explicit version the session's PelnoVioVersion is used, so "js/a.js" becomes
      // "/app/js/a.js?v=<version>".
      if (string.IsNullOrEmpty(versionParam)) {
        lVersionParam = string.Format("?v={0}", SessionManager.Model.PelnoVioVersion);
      } else {
        lVersionParam = string.Format("?v={0}", versionParam);
      }

      HtmlGenericControl lScriptTag = new HtmlGenericControl("script");
      lScriptTag.Attributes.Add("type", "text/javascript");
      lScriptTag.Attributes.Add("src",
        VirtualPathUtility.ToAbsolute(scriptPath) + lVersionParam);
      CurrentPageHeader.Controls.Add(lScriptTag);
    }

    /// <summary>
    ///     Insert CSS bundle.
    /// </summary>
    /// <param name="bundlePath">Bundle path.</param>
    public static void insertCSSBundle(string bundlePath) {
      HtmlLink lCssLink = new HtmlLink();
      lCssLink.Attributes.Add("href", bundlePath);
      lCssLink.Attributes.Add("type", "text/css");
      lCssLink.Attributes.Add("rel", "stylesheet");
      CurrentPageHeader.Controls.Add(lCssLink);
    }

    /// <summary>
    ///     Method for inserting CSS references in the header part of the page.
    /// </summary>
    /// <param name="cssFile">Insert CSS params.</param>
    public static void InsertCSS(string cssFile) {
      InsertCSS(cssFile, string.Empty);
    }

    /// <summary>
    /// Method for inserting CSS references in the header part of the page.
    /// </summary>
    /// <param name="cssFileName">CSS file name.</param>
    /// <param name="cssSubFolder">CSS subfolder.</param>
    public static void InsertCSS(string cssFileName, string cssSubFolder) {
      HtmlLink lStyle = new HtmlLink();
      string lFile = string.Empty;
      bool lAlreadyAdded = false;

      // Lookup order is tenant folder, then site folder, then standard folder; the first existing
      // file wins and lAlreadyAdded stops later folders from replacing it.
      if (PageManager.MultitenantFolderExist()) {
        // Check multitenant folder
        string lSchoolCode = (!SessionManager.Model.TenantCode.IIsNullOrEmpty()) ? SessionManager.Model.TenantCode : PageManager.GetQueryStringValue("tc");
        lFile = string.Format("~/Site/{0}/CSS/{1}{2}", lSchoolCode, cssSubFolder, cssFileName);
        if (File.Exists(HttpContext.Current.Server.MapPath(lFile))) {
          lStyle.ID = string.Format("Custom_{0}", lFile);
          lStyle.Attributes.Add("href", lFile + PageManager.ManualCSSVersion());
          lStyle.Attributes.Add("type", "text/css");
          lStyle.Attributes.Add("rel", "stylesheet");
          lAlreadyAdded = true;
        }
      }

      if (PageManager.SiteCSSFolderExist() && !lAlreadyAdded) {
        // Check custom site folder
        if (!SessionManager.Model.MultiTenantApplicationFlag ||
            !SessionManager.Model.Template.IToString().Trim().Equals("")) {
          lFile = SessionManager.Model.MultiTenantApplicationFlag
            ? StringX.IFormat("~/Site/{0}/CSS/{1}{2}", SessionManager.Model.Template, cssSubFolder, cssFileName)
            : string.Format("~/Site/CSS/{0}{1}", cssSubFolder, cssFileName);
          if (File.Exists(HttpContext.Current.Server.MapPath(lFile))) {
            lStyle.ID = string.Format("Custom_{0}", lFile);
            lStyle.Attributes.Add("href", lFile + PageManager.ManualCSSVersion());
            lStyle.Attributes.Add("type", "text/css");
            lStyle.Attributes.Add("rel", "stylesheet");
            lAlreadyAdded = true;
          }
        }
      }

      if (!lAlreadyAdded) {
        // Check standard site folder
        lFile = string.Format("~/CSS/{0}{1}", cssSubFolder, cssFileName);
        if (File.Exists(HttpContext.Current.Server.MapPath(lFile))) {
          // Only a standard-folder link gets the bare path as its ID; site and tenant links carry
          // a "Custom_" prefix.
          lStyle.ID = lFile;
          lStyle.Attributes.Add("href", lFile + PageManager.ManualCSSVersion());
          lStyle.Attributes.Add("type", "text/css");
          lStyle.Attributes.Add("rel", "stylesheet");
        }
      }

      // The duplicate check looks up the bare path as an ID, so it matches links that were given
      // that path as their ID, which are the standard-folder ones.
      if (PageManager.CurrentPageHeader.FindControl(lFile) == null) {
        PageManager.CurrentPageHeader.Controls.Add(lStyle);
      }
    }

    private static void RemoveCSSFile(string cssFileName, string cssSubFolder, HtmlHead pageHeader) {
      string lFile = string.Format("~/CSS/{0}{1}", cssSubFolder, cssFileName);

      // Looks up the standard-folder ID; hiding the control keeps it in the tree but stops it from
      // rendering.
      HtmlLink lStyleToRemove = (HtmlLink)pageHeader.FindControl(lFile);
      if (lStyleToRemove != null) {
        lStyleToRemove.Visible = false;
      }
    }

    /// <summary>
    /// Register Override CSS.
    /// </summary>
    /// <param name="pageHeader">HTML Page Header.</param>
    public static void RegisterOverrideCSS(HtmlHead pageHeader) {
      // helpers.css goes in before the custom site files so that those come later in the header.
      PageManager.InsertCSS("helpers.css");
      PageManager.AddCustomStylesCSSFile();
    }

    /// <summary>
    /// Inser default CSS.
    /// </summary>
    public static void InsertDefaultCSS() {
      PageManager.InsertCSS("reset.css", "resetCSS");
      PageManager.InsertCSS("textReset.css", "resetCSS");
      PageManager.InsertCSS("QUATAVIOControls.css");
      PageManager.InsertCSS("styles.css");
      PageManager.InsertCSS("SynDataTables.css");
      PageManager.InsertCSS("fwSynForm.css");
      // The IE file is added after the base form styles so that its rules come later in the
      // cascade.
      if (PageManager.BrowserIsIE) {
        PageManager.InsertCSS("fwSynForm_IE.css");
      }
    }

    /// <summary>
    /// Adds site styles.css plus every other site .css file whose name does not also exist in
    /// ~/css, compared without case. Files that share a name are left to InsertCSS, which already
    /// puts the site copy in place of the standard one.
    /// </summary>
    private static void AddCustomStylesCSSFile() {
      if (!PageManager.SiteCSSFolderExist()) {
        return;
      }

      HtmlLink lStyle = new HtmlLink();
      string lFile = string.Format("~/Site/CSS/styles.css");
      if (File.Exists(HttpContext.Current.Server.MapPath(lFile))) {
        lStyle.ID = string.Format("customStylesFile_{0}", lFile);
        lStyle.Attributes.Add("href", lFile);
        lStyle.Attributes.Add("type", "text/css");
        lStyle.Attributes.Add("rel", "stylesheet");
        PageManager.CurrentPageHeader.Controls.Add(lStyle);
      }

      // Get file names.
      DirectoryInfo lFilesInCSS = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/css/"));
      DirectoryInfo lCustomFilesInCSS = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/Site/css/"));
      if (!lCustomFilesInCSS.Exists) {
        return;
      }

      bool lAddCSS = true;

      // lAddCSS is reset for each site file, so a name match only excludes that one file.
      foreach (FileInfo lCustomCSS in lCustomFilesInCSS.GetFiles("*.css")) {
        lAddCSS = true;
        foreach (FileInfo lCSS in lFilesInCSS.GetFiles("*.css")) {
          if (lCSS.Name.ToLower() == lCustomCSS.Name.ToLower()) {
            lAddCSS = false;
          }
        }

        if (lAddCSS) {
          lFile = string.Format("~/Site/CSS/{0}", lCustomCSS.Name);
          HtmlLink lStyle2 = new HtmlLink();
          lStyle2.ID = string.Format("customStylesFile_{0}", lFile);
          lStyle2.Attributes.Add("href", lFile);
          lStyle2.Attributes.Add("type", "text/css");
          lStyle2.Attributes.Add("rel", "stylesheet");
          PageManager.CurrentPageHeader.Controls.Add(lStyle2);
        }
      }
    }

    /// <summary>
    /// Same rule as AddCustomStylesCSSFile, applied to the tenant folder ~/Site/&lt;tenant&gt;/css.
    /// </summary>
    private static void AddSchoolSpecificCSSFile() {
      if (!PageManager.MultitenantFolderExist()) {
        return;
      }

      string lTenantCode = !SessionManager.Model.TenantCode.IIsNullOrEmpty() ? SessionManager.Model.TenantCode : PageManager.GetQueryStringValue("tc");
      HtmlLink lStyle = new HtmlLink();
      string lFile = string.Format(
        "~/Site/{0}/CSS/styles.css".IFormat(lTenantCode));
      if (File.Exists(HttpContext.Current.Server.MapPath(lFile))) {
        lStyle.ID = string.Format("customStylesFile_{0}", lFile);
        lStyle.Attributes.Add("href", lFile);
        lStyle.Attributes.Add("type", "text/css");
        lStyle.Attributes.Add("rel", "stylesheet");
        PageManager.CurrentPageHeader.Controls.Add(lStyle);
      }

      // Get file names.
      DirectoryInfo lFilesInCSS = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/css/"));
      DirectoryInfo lCustomFilesInCSS =
        new DirectoryInfo(HttpContext.Current.Server.MapPath("~/Site/{0}/css/".IFormat(lTenantCode)));
      bool lAddCSS = true;

      foreach (FileInfo lCustomCSS in lCustomFilesInCSS.GetFiles("*.css")) {
        lAddCSS = true;
        foreach (FileInfo lCSS in lFilesInCSS.GetFiles("*.css")) {
          if (lCSS.Name.ToLower() == lCustomCSS.Name.ToLower()) {
            lAddCSS = false;
          }
        }

        if (lAddCSS) {
          lFile = string.Format("~/Site/{0}/CSS/{1}", lTenantCode, lCustomCSS.Name);
          HtmlLink lStyle2 = new HtmlLink();
          lStyle2.ID = string.Format("customStylesFile_{0}", lFile);
          lStyle2.Attributes.Add("href", lFile);
          lStyle2.Attributes.Add("type", "text/css");
          lStyle2.Attributes.Add("rel", "stylesheet");
          PageManager.CurrentPageHeader.Controls.Add(lStyle2);
        }
      }
    }

    /// <summary>
    /// Returns true only when the application is multi-tenant and ~/Site exists. As a side effect
    /// it creates the tenant folder and its CSS folder. Any exception, including a failed create or
    /// MapPath, gives false.
    /// </summary>
    private static bool MultitenantFolderExist() {
      if (!SessionManager.Model.MultiTenantApplicationFlag) {
        return false;
      }

      try {
        string lSchoolCode = !SessionManager.Model.TenantCode.IIsNullOrEmpty() ? SessionManager.Model.TenantCode : PageManager.GetQueryStringValue("tc");
        string lWebRoot = HttpContext.Current.Server.MapPath(@"~/Site/");
        string lSchoolFolder = HttpContext.Current.Server.MapPath(string.Format(@"~/Site/{0}/", lSchoolCode));
        string lSchoolCSSFolder = HttpContext.Current.Server.MapPath(string.Format(@"~/Site/{0}/CSS/", lSchoolCode));

        if (!Directory.Exists(lWebRoot)) {
          return false;
        }

        // Stops a tenant code containing ".." or separators from resolving outside ~/Site, and
        // therefore from creating folders there.
        if (!PageManager.IsWithinFolder(lSchoolFolder, lWebRoot) ||
            !PageManager.IsWithinFolder(lSchoolCSSFolder, lWebRoot)) {
          return false;
        }

        if (!Directory.Exists(lSchoolFolder)) {
          Directory.CreateDirectory(lSchoolFolder);
        }

        if (!Directory.Exists(lSchoolCSSFolder)) {
          Directory.CreateDirectory(lSchoolCSSFolder);
        }

        return true;
      } catch {
        return false;
      }
    }

    /// <summary>
    /// Compares full paths with trailing separators removed and case ignored. "C:\w\Site\abc" is
    /// within "C:\w\Site\", but "C:\w\SiteX" is not, because the base must be followed by a
    /// separator.
    /// </summary>
    private static bool IsWithinFolder(string path, string baseFolder) {
      char[] lSeparators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
      string lBase = Path.GetFullPath(baseFolder).TrimEnd(lSeparators);
      string lPath = Path.GetFullPath(path).TrimEnd(lSeparators);
      return lPath.Equals(lBase, StringComparison.OrdinalIgnoreCase) ||
             lPath.StartsWith(lBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns true when ~/Site exists, creating the template folder (multi-tenant only) and the
    /// CSS folder as needed; any exception gives false.
    /// </summary>
    private static bool SiteCSSFolderExist() {
      try {
        string lSchoolCode = SessionManager.Model.TenantCode.IIsNullOrEmpty()
          ? PageManager.GetQueryStringValue("tc")
          : SessionManager.Model.TenantCode;
        string lWebRoot = HttpContext.Current.Server.MapPath(@"~/Site/");
        string lSchoolFolder =
          HttpContext.Current.Server.MapPath(@"~/Site/{0}/".IFormat(SessionManager.Model.Template));
        string lSchoolCSSFolder = SessionManager.Model.MultiTenantApplicationFlag
          ? HttpContext.Current.Server.MapPath(@"~/Site/{0}/CSS".IFormat(SessionManager.Model.Template))
          : HttpContext.Current.Server.MapPath(@"~/Site/CSS");

        if (!Directory.Exists(lWebRoot)) {
          return false;
        }

        if (!Directory.Exists(lSchoolFolder) && SessionManager.Model.MultiTenantApplicationFlag) {
          Directory.CreateDirectory(lSchoolFolder);
        }

        if (!Directory.Exists(lSchoolCSSFolder)) {
          Directory.CreateDirectory(lSchoolCSSFolder);
        }

        return true;
      } catch {
        return false;
      }
    }

    /// <summary>
    /// The stamp is cached in a static field, so after the first call it is shared by every session
    /// until the application restarts. With PelnoVioVersion "5.2" and no ManualCSSRefresh setting it
    /// is "?v=5.2_1"; raising the setting changes the stamp, and with it every CSS link URL.
    /// </summary>
    private static string ManualCSSVersion() {
      // Fills in a missing session version first, so the stamp never uses an empty version.
      if (SessionManager.Model.PelnoVioVersion.IIsNullOrEmpty()) {
        SessionManager.Model.PelnoVioVersion = SystemManager.GetPelnoVioVersionNumber();
      }

      if (_manualCSSVersion.IIsNullOrEmpty()) {
        try {
          var lManualCssVersion = System.Configuration.ConfigurationManager.AppSettings.Get("ManualCSSRefresh");
          _manualCSSVersion = string.Format("?v={0}_{1}", SessionManager.Model.PelnoVioVersion,
            string.IsNullOrEmpty(lManualCssVersion) ? "1" : lManualCssVersion);
        } catch (Exception) {
          // If reading the setting fails, the cached stamp becomes "E0" and is reused from then
          // on, because the field is no longer empty.
          _manualCSSVersion = "E0";
        }
      }

      return _manualCSSVersion;
    }
  }
}
