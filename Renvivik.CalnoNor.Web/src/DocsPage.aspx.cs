/*
 * Renders the portal's document list as one grid per document classification, for the community ID
 * selected in the session model and the chosen time period. On every load the page fetches one
 * flat table of documents and splits its rows into per-classification tables held in a DataSet. It
 * then builds and binds a GridView for each of those tables into the placeholder. Each grid row
 * gets a Download cell and an Open cell whose content is chosen while the row binds. A second
 * path, through the click handlers, stores the chosen document in the session model and then
 * either redirects to viewdoc.aspx or emits a script that opens it in a new window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.ComponentModel;
using System.Web.UI.WebControls.WebParts;
using Renvivik.Common;
using Renvivik.Common.SynComPort;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using DevExpress.Web.ASPxPivotGrid;
using DevExpress.XtraPivotGrid;
using DevExpress.Data.PivotGrid;
using QUATAVIO.WebControls;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Web
{
  /// <summary>
  /// The protected control fields are bound by ASP.NET to the server controls of the same IDs in
  /// the page markup.
  /// </summary>
  public class DocsPage : PortalBasePage
  {
    protected Literal customHTMLTopLiteral;
    protected Label dateRangeLabel;
    protected DropDownList dateRangeDropDownList;
    protected Button refreshButton;
    protected PlaceHolder gridsPlaceHolder;
    protected Table docsAspTable;

    /// <summary>
    /// Page_Load is attached only after base initialisation, through InitializeComponent, so the
    /// handler is in place before the Load phase fires.
    /// </summary>
    override protected void OnInit(EventArgs e)
    {
      base.OnInit(e);

      InitializeComponent();
    }

    #region Web Form Designer generated code
    private void InitializeComponent()
    {
      this.Load += new System.EventHandler(this.Page_Load);
    }
    #endregion

    /// <summary>
    /// These three fields are filled by GetValuesFromSender and read straight afterwards by the
    /// click handlers in the same request; they carry nothing between requests.
    /// </summary>
    private string[] _args;
    private bool _reportArchiveFlag;
    private int _tDocumentsSeq;

    /// <summary>
    /// Runs on every request, postback or not, so the grids are rebuilt each time from the
    /// drop-down's current value; the grids keep no view state of their own and rely on this
    /// rebuild.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
      this.customHTMLTopLiteral.Text = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.Docs);
      
      // pupulate grid view
      this.RenderDocManGrid();
    }
    
    /// <summary>
    /// Groups the source rows by classification. Each row's ClassificationCode, with spaces removed
    /// and "DataTable" appended, names a table in a local DataSet; the first row for a name creates
    /// the table and later rows append to it. For example, codes "Term Report" and "Letters" give
    /// TermReportDataTable and LettersDataTable, and codes that differ only by spaces, such as "A
    /// B" and "AB", share one table.
    /// </summary>
    private void RenderDocManGrid()
    {
      DataSet aDocsByClassifDataSet = new DataSet();

      int aStudentId = SynComPortSessionManager.Model.SelectedCommunityID;
      DataTable aDocsByClassifDataTable;

      // The selected value is passed unchanged to the manager as the time-period filter.
      string aTimePeriodValue = this.dateRangeDropDownList.SelectedValue;

      var fulllDataTableOfDocmentsByClassification = Renvivik.CalnoNor.Manager.DocumentManager.GetPortalDocumentManagementDataTable(aStudentId, aTimePeriodValue);

      foreach (DataRow aRow in fulllDataTableOfDocmentsByClassification.Rows)
      {
        string aDataTableName = aRow["ClassificationCode"].ToString().Replace(" ", "") + "DataTable";

        int aIndexOfTable = -1;
        // IndexOf returns -1 when the DataSet holds no table of that name yet.
        aIndexOfTable = aDocsByClassifDataSet.Tables.IndexOf(aDataTableName);

        if (aIndexOfTable > -1)
        {
          aDocsByClassifDataTable = aDocsByClassifDataSet.Tables[aIndexOfTable];
        }
        else
        {
          // Clone copies the schema without any rows, so every group table has exactly the
          // source's columns and starts empty.
          aDocsByClassifDataTable = fulllDataTableOfDocmentsByClassification.Clone();
          aDocsByClassifDataTable.TableName = aDataTableName;
          aDocsByClassifDataSet.Tables.Add(aDocsByClassifDataTable);
        }

        // Copies the row's values into the group table and accepts them, so the new row is left in
        // the Unchanged state.
        aDocsByClassifDataTable.LoadDataRow(aRow.ItemArray, true);
      }

      // Empties the placeholder so that only the grids built in this pass are shown.
      this.gridsPlaceHolder.Controls.Clear();
      
      //// Add grids per classification
      foreach (DataTable aDataTable in aDocsByClassifDataSet.Tables)
      {
        // Ok 2 trips here, but should be OK
        BuildGridView(aDataTable);
      }
    }
    
    /// <summary>
    /// Builds the grid for one classification's table. The table must hold at least one row,
    /// because the Description column's header is read from Rows[0]; every table passed in by
    /// RenderDocManGrid has one.
    /// </summary>
    private void BuildGridView(DataTable aDocsByClassifDT)
    {
      GridView aGridViewForClassification = new GridView();
      // With view state off, the grid holds nothing between requests, which is why Page_Load
      // rebuilds it every time.
      aGridViewForClassification.EnableViewState = false;

      // Only the columns added below are rendered; the other source columns stay available to the
      // templates through the row's data item.
      aGridViewForClassification.AutoGenerateColumns = false;

      // COLUMMNS
      BoundField aBoundFieldForDesc = new BoundField();
      aBoundFieldForDesc.DataField = "Description";

      // Classification Desciption, is the Heading of the Description Column.
      string aClassficationDesc = aDocsByClassifDT.Rows[0]["ClassificationDescription"].ToString();

      aBoundFieldForDesc.HeaderText = aClassficationDesc;
      aBoundFieldForDesc.SortExpression = "Description";
      
      aGridViewForClassification.Columns.Add(aBoundFieldForDesc);
      // Columns.Count - 1 addresses the column that was just added.
      aGridViewForClassification.Columns[aGridViewForClassification.Columns.Count - 1].HeaderStyle.CssClass = "colHeaderDescription";
      aGridViewForClassification.Columns[aGridViewForClassification.Columns.Count - 1].ItemStyle.CssClass = "colDescription";

      aBoundFieldForDesc = new BoundField();
      aBoundFieldForDesc.DataField = "DocumentType";
      aBoundFieldForDesc.HeaderText = "Type";
      aBoundFieldForDesc.SortExpression = "DocumentType";
      
      aGridViewForClassification.Columns.Add(aBoundFieldForDesc);
      aGridViewForClassification.Columns[aGridViewForClassification.Columns.Count - 1].HeaderStyle.CssClass = "colHeaderDocumentType";
      aGridViewForClassification.Columns[aGridViewForClassification.Columns.Count - 1].ItemStyle.CssClass = "colHeaderDocumentType";

      aBoundFieldForDesc = new BoundField();
      aBoundFieldForDesc.DataField = "DocumentCreatedDate";
      aBoundFieldForDesc.HeaderText = "Created";
      aBoundFieldForDesc.SortExpression = "DocumentCreatedDate";

      aGridViewForClassification.Columns.Add(aBoundFieldForDesc);
      aGridViewForClassification.Columns[aGridViewForClassification.Columns.Count - 1].HeaderStyle.CssClass = "colHeaderDocumentCreatedDate";
      aGridViewForClassification.Columns[aGridViewForClassification.Columns.Count - 1].ItemStyle.CssClass = "colDocumentCreatedDate";

      // Template cells are filled per row by the template classes below, which decide what to show
      // at bind time.
      TemplateField aTemplateField = new TemplateField();
      aTemplateField.HeaderText = "Download";
      aTemplateField.ItemTemplate = new DownloadButtonTemplate(this.DownloadImageButton_Click);
      aTemplateField.ItemStyle.HorizontalAlign = HorizontalAlign.Center;

      aGridViewForClassification.Columns.Add(aTemplateField);
      aGridViewForClassification.Columns[aGridViewForClassification.Columns.Count - 1].HeaderStyle.Width = Unit.Pixel(30);
      
      aTemplateField = new TemplateField();
      aTemplateField.HeaderText = "Open";
      aTemplateField.ItemTemplate = new OpenButtonTemplate(this.OpenLinkButton_Click);
      aTemplateField.ItemStyle.HorizontalAlign = HorizontalAlign.Center;

      aGridViewForClassification.Columns.Add(aTemplateField);
      aGridViewForClassification.Columns[aGridViewForClassification.Columns.Count - 1].HeaderStyle.Width = Unit.Pixel(30);
      
      // BIND TO DATA
      aGridViewForClassification.DataSource = aDocsByClassifDT;
      // Binding must come before the HeaderRow access below, because HeaderRow is created during
      // binding.
      aGridViewForClassification.DataBind();
      
      // STYLES
      aGridViewForClassification.HeaderRow.CssClass = "docman_grd_hdr_cell";
      aGridViewForClassification.CssClass = "docman_gridview";
      aGridViewForClassification.GridLines = GridLines.None;
      aGridViewForClassification.CellPadding = 4;

      aGridViewForClassification.RowStyle.CssClass = "docman_rowstyle";


      // A line break follows each grid so that consecutive classification grids are visually
      // separated.
      this.gridsPlaceHolder.Controls.Add(aGridViewForClassification);
      this.gridsPlaceHolder.Controls.Add(VisualManager.GetLineBreakControl());
    }

    /// <summary>
    /// Fills the Download cell. InstantiateIn adds an empty placeholder to each row, and that
    /// placeholder's DataBinding handler inserts the real control once the row's data item is
    /// available.
    /// </summary>
    private class DownloadButtonTemplate : ITemplate
    {
      private readonly ImageClickEventHandler m_ImageClickEventHandler;

      public DownloadButtonTemplate(ImageClickEventHandler aImageClickEventHandler)
      {
        this.m_ImageClickEventHandler = aImageClickEventHandler;
      }

      public void InstantiateIn(Control container)
      {
        PlaceHolder aPlaceholder = new PlaceHolder();
        // The content cannot be chosen here, because the row's data item becomes available only
        // when the placeholder binds.
        aPlaceholder.DataBinding += new EventHandler(this.BindDownloadButton);
        container.Controls.Add(aPlaceholder);
      }

      private void BindDownloadButton(object sender, EventArgs e)
      {
        PlaceHolder aPlaceholder = (PlaceHolder)sender;
        // The placeholder's naming container is the GridViewRow, and the row's DataItem is the
        // record currently being bound.
        GridViewRow aGridViewRow = (GridViewRow)aPlaceholder.NamingContainer;


        // When OnlyStoreFilePath is 1, the cell shows FilePathOnlyText as plain text, with
        // FilePathOnlyHint as its tooltip, instead of a link.
        if (Convert.ToInt32(DataBinder.Eval(aGridViewRow.DataItem, "OnlyStoreFilePath")) == 1)
        {
          Label aTextLabel = new Label();
          aTextLabel.Text = DataBinder.Eval(aGridViewRow.DataItem, "FilePathOnlyText").ToString();
          aTextLabel.ToolTip = DataBinder.Eval(aGridViewRow.DataItem, "FilePathOnlyHint").ToString();

          aPlaceholder.Controls.Add(aTextLabel);
          return;
        }

        // Not much point here in the button, but keep it simple for now..
        int aTDocumentsSeq = Convert.ToInt32(DataBinder.Eval(aGridViewRow.DataItem, "tDocumentsSeq"));

        HyperLink aDownloadImage = new HyperLink();
        aDownloadImage.ImageUrl = "~/images/" + "download.png";

        // A true StudentReportsArchiveFlag adds "&sra=1", and "&dl=1" is always appended. For
        // example, sequence 42 gives viewdoc.aspx?documentSeq=42&sra=1&dl=1 when the flag is set
        // and viewdoc.aspx?documentSeq=42&dl=1 when it is not.
        string aStudentReportsArchiveDownloadTag = ObjectX.IToBool(DataBinder.Eval(aGridViewRow.DataItem, "StudentReportsArchiveFlag")) ? StringX.IFormat("&{0}=1", "sra") : string.Empty;
        aDownloadImage.NavigateUrl = string.Format("viewdoc.aspx?documentSeq={0}{1}{2}", aTDocumentsSeq, aStudentReportsArchiveDownloadTag, "&dl=1");

        aPlaceholder.Controls.Add(aDownloadImage);

      }
    }

    /// <summary>
    /// Fills the Open cell in the same deferred way, with three outcomes: a direct link for
    /// path-only URL rows, text for other path-only rows, and a viewdoc.aspx link for all remaining
    /// rows.
    /// </summary>
    private class OpenButtonTemplate : ITemplate
    {
      private EventHandler m_OpenButtonEventHandler;

      public OpenButtonTemplate(EventHandler aOpenButtonEventHandler)
      {
        this.m_OpenButtonEventHandler = aOpenButtonEventHandler;
      }

      public void InstantiateIn(Control container)
      {
        PlaceHolder aPlaceholder = new PlaceHolder();
        aPlaceholder.DataBinding += new EventHandler(this.BindOpenButton);
        container.Controls.Add(aPlaceholder);
      }

      private void BindOpenButton(object sender, EventArgs e)
      {
        PlaceHolder aPlaceholder = (PlaceHolder)sender;
        GridViewRow aGridViewRow = (GridViewRow)aPlaceholder.NamingContainer;


        if (Convert.ToInt32(DataBinder.Eval(aGridViewRow.DataItem, "OnlyStoreFilePath")) == 1)
        {
          // Path-only rows of type URL link straight to their SourcePath; any other path-only row
          // shows its text, as the Download cell does.
          if ((DataBinder.Eval(aGridViewRow.DataItem, "DocumentType")).ToString() == "URL")
          {
            HyperLink aUrlLink = new HyperLink();
            aUrlLink.Text = "Open";
            aUrlLink.NavigateUrl = DataBinder.Eval(aGridViewRow.DataItem, "SourcePath").ToString();

            // The configuration setting decides whether the link opens in a new browser window.
            if (ConfigManager.GetOpenReportsInNewWindow())
              aUrlLink.Target = "_blank";

            aPlaceholder.Controls.Add(aUrlLink);
            return;
          }
          else
          {
            Label aTextLabel = new Label();
            aTextLabel.Text = DataBinder.Eval(aGridViewRow.DataItem, "FilePathOnlyText").ToString();
            aTextLabel.ToolTip = DataBinder.Eval(aGridViewRow.DataItem, "FilePathOnlyHint").ToString();

            aPlaceholder.Controls.Add(aTextLabel);
            return;
          }
        }

        int aTDocumentsSeq = Convert.ToInt32(DataBinder.Eval(aGridViewRow.DataItem, "tDocumentsSeq"));

        HyperLink aOpenLink = new HyperLink();

        aOpenLink.Text = "Open";

        string aStudentReportsArchiveOpenTag = ObjectX.IToBool(DataBinder.Eval(aGridViewRow.DataItem, "StudentReportsArchiveFlag")) ? StringX.IFormat("&{0}=1", "sra") : string.Empty;
        // Builds the same URL as the download link but without "&dl=1"; for example,
        // viewdoc.aspx?documentSeq=42&sra=1.
        aOpenLink.NavigateUrl = string.Format("viewdoc.aspx?documentSeq={0}{1}", aTDocumentsSeq, aStudentReportsArchiveOpenTag);

        if (ConfigManager.GetOpenReportsInNewWindow())
          aOpenLink.Target = "_blank";

        aPlaceholder.Controls.Add(aOpenLink);


      }
    }

    /// <summary>
    /// Parses a CommandArgument of the form "seq,flag". For example, "42,1" gives _tDocumentsSeq 42
    /// and _reportArchiveFlag true, while "42,0" gives false. An argument with fewer than two
    /// parts, or whose first part converts to 0 through IToInt, throws.
    /// </summary>
    private void GetValuesFromSender(object sender)
    {
      if (sender is LinkButton)
        _args = ((LinkButton)sender).CommandArgument.Split(new[] { ',' });
      if (sender is ImageButton)
        _args = ((ImageButton)sender).CommandArgument.Split(new[] { ',' });

      if (_args.Length == 0 || _args.Length < 2)
        throw new Exception("Downloading a file via the open  link event failed.");

      _tDocumentsSeq = ObjectX.IToInt(_args[0], 0);
      if (_tDocumentsSeq == 0) throw new Exception("Invalid document seq, or could not locate a valid Document Seq.");

      _reportArchiveFlag = _args[1] == "1";
    }

    /// <summary>
    /// The download path passes downloadFlag true, which always ends in a redirect carrying ?dl=1.
    /// </summary>
    protected void DownloadImageButton_Click(object sender, ImageClickEventArgs e)
    {
      GetValuesFromSender(sender);
      DownloadFile(_tDocumentsSeq, true, _reportArchiveFlag);
    }

    /// <summary>
    /// The open path passes downloadFlag false, so the new-window setting decides between a
    /// redirect and the popup script.
    /// </summary>
    protected void OpenLinkButton_Click(object sender, EventArgs e)
    {
      GetValuesFromSender(sender);
      DownloadFile(_tDocumentsSeq, false, _reportArchiveFlag);
    }

    /// <summary>
    /// The document sequence and archive flag are passed through the session model, not the URL;
    /// the URL built here carries only the optional dl parameter. Both session values are therefore
    /// set before any redirect or script is issued.
    /// </summary>
    protected void DownloadFile(int tDocSeq, bool downloadFlag, bool isReportsArchiveFlag)
    {
      SynComPortSessionManager.Model.SelectedtDocumentStudentReportsArchiveFlag = isReportsArchiveFlag;

      SynComPortSessionManager.Model.SelectedtDocumentSeq = tDocSeq;
      string GETExtraParam = "";

      if (downloadFlag)
      {
        // Gives "?dl=1" for a download and leaves the string empty for an open.
        GETExtraParam = StringX.IFormat("?{0}=1", "dl");
      }

      // Special condition:
      // This page displays a list of URL and doc download links, however it has ability to open a PDF inline - with Open button,
      // a setting may tell the portal to open this in a new window.. But a popup blocker will interfere with this so we need to
      // RegisterClientScriptBlock in the page to open it.
      if (!downloadFlag && ConfigManager.GetOpenReportsInNewWindow())
      {
        // GETExtraParam is always empty in this branch, because it is reached only when
        // downloadFlag is false, so the script opens plain viewdoc.aspx.
        string script = "<script language=javascript>window.open('viewdoc.aspx" + GETExtraParam + "');</script>";
         			
		    // The block is registered under a fixed type and key, so a second registration with
		    // the same pair in one request is ignored.
		    this.ClientScript.RegisterClientScriptBlock(this.GetType(), "ViewDocScript", script);
      }
      else
      {
        // Normal Download or open (via redirect) in same window logic..
        // More robust than just trying to access a file, as pages could be launched in different tab, etc.
        PageManager.Redirect(StringX.IFormat("viewdoc.aspx{0}", GETExtraParam));
      }
    }

    protected void refreshButton_Click(object sender, EventArgs e)
    {

    }
  }


}
