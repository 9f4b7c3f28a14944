/*
 * Renders one grid cell from the row's value. The value comes from a Hyperlink-prefixed column
 * when the row's table has one, otherwise from the column's field. Text containing href=, img src=
 * or onclick= is split on angle brackets, and its first tag is turned into a server image or an
 * ASPxHyperLink carrying the parsed URL, target, class and click script. Any other text becomes a
 * literal, reformatted as a date, or replaced by a checkbox for boolean text. In columns named
 * with a hyperlink prefix it becomes an anchor that literal_DataBinding builds at data binding
 * time.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using Renvivik.Extensions;

namespace QUATAVIO.WebControls
{
    public class QUATAVIOHyperlinkTemplate : ITemplate
    {
        public void InstantiateIn(Control container)
        {
            string hrefClick = "";
            string hrefTarget = "";
            string hrefActual = "";
            string hrefContent = "";
            string cssClassName = "";
            string clientClickAction = "";

            ASPxHyperLink createHyperlink = null;

            GridViewDataItemTemplateContainer gridContainer = (GridViewDataItemTemplateContainer)container;

            if (gridContainer == null)
            {
                return;
            }

            string resolvedFieldName = gridContainer.Column.FieldName;
            
            // For example, field Website is read from HyperlinkWebsite when the row's table has
            // such a column, letting a separate column carry the link markup for the same cell.
            if (gridContainer.Grid.GetDataRow(gridContainer.VisibleIndex).Table.Columns.IndexOf("Hyperlink" + resolvedFieldName) > -1)
            {
                resolvedFieldName = "Hyperlink" + resolvedFieldName;
            }

            // Reads the single named field of the visible row and uses its string form as the cell
            // text.
            string linkText = gridContainer.Grid.GetRowValues(gridContainer.VisibleIndex, new string[] { resolvedFieldName }).ToString();

            if (string.IsNullOrEmpty(linkText))
            {
                // Empty values become a non-breaking space so the cell still renders content.
                linkText = "&nbsp;";
            }

            {
                // Only these three markers trigger markup parsing; all other text goes to the
                // literal handling below.
                if (linkText.IndexOf("href=") > -1 || linkText.IndexOf("img src=") > -1
                    || linkText.IndexOf("onclick=") > -1)
                {
                    string replacedVal = linkText;

                    // For example, <a href='x.htm' target='_blank'>Open</a> splits into an empty
                    // string, the opening tag's inside, Open, /a and another empty string. So
                    // index 1 holds the first tag's attributes and index 2 the text after it.
                    string[] splitText = replacedVal.Split(new string[] { "<", ">" }, StringSplitOptions.None);
                    System.Web.UI.WebControls.Image newImg = null;

                    for (int i = 0; i < splitText.Length; i++)
                    {
                        // Only the tag at index 1 is parsed; later tags, such as an image nested
                        // inside a link, are not examined.
                        if (i == 1 && (splitText[i].IndexOf("href=") > -1 || splitText[i].IndexOf("onclick=") > -1))
                        {
                            hrefClick = splitText[i];
                            string resolve = hrefClick;
                            // Quotes are stripped for class, target and href parsing, while
                            // resolve keeps them so the onclick script keeps its inner quotes.
                            hrefClick = hrefClick.Replace("'", "");

                            if (hrefClick.IndexOf(" class=") > -1)
                            {
                                // 7 is the length of " class=". For example, a href=x.htm
                                // class=link target=_blank gives link after the cut at the first
                                // space.
                                cssClassName = hrefClick.Substring(hrefClick.IndexOf(" class=") + 7).Trim();
                                if (cssClassName.IndexOf(" ") > -1)
                                {
                                    cssClassName = cssClassName.Substring(0, cssClassName.IndexOf(" "));
                                }

                                if (cssClassName.IndexOf(" target=") > -1)
                                {
                                    cssClassName = cssClassName.Substring(1, cssClassName.IndexOf(" target="));
                                }
                                if (cssClassName.IndexOf(" onclick=") > -1)
                                {
                                    cssClassName = cssClassName.Substring(1, cssClassName.IndexOf(" onclick="));
                                }

                            }

                            if (hrefClick.IndexOf(" target=") > -1)
                            {
                                // 8 is the length of " target=". For example, target=_blank
                                // class=link is cut at " class=" to _blank.
                                hrefTarget = hrefClick.Substring(hrefClick.IndexOf(" target=") + 8).Trim();
                                if (hrefTarget.IndexOf(" class=") > -1)
                                {
                                    hrefTarget = hrefTarget.Substring(0, hrefTarget.IndexOf(" class="));
                                }

                                if (hrefTarget.IndexOf(" onclick=") > -1)
                                {
                                    hrefTarget = hrefTarget.Substring(0, hrefTarget.IndexOf(" onclick="));
                                }
                            }

                            if (hrefClick.IndexOf(" onclick=") > -1)
                            {
                                // 9 is the length of " onclick=". It is read from the unstripped
                                // tag, cut at a following class or target attribute, and unwrapped
                                // from one matching pair of outer quotes, so 'openItem(5)' becomes
                                // openItem(5).
                                clientClickAction = resolve.Substring(resolve.IndexOf(" onclick=") + 9).Trim();
                                if (clientClickAction.IndexOf(" class=") > -1)
                                {
                                    clientClickAction = clientClickAction.Substring(0, clientClickAction.IndexOf(" class="));
                                }

                                if (clientClickAction.IndexOf(" target=") > -1)
                                {
                                    clientClickAction = clientClickAction.Substring(0, clientClickAction.IndexOf(" target="));
                                }

                                clientClickAction = clientClickAction.Trim();
                                if (clientClickAction.Length > 1 && (clientClickAction[0] == '\'' || clientClickAction[0] == '"')
                                    && clientClickAction[clientClickAction.Length - 1] == clientClickAction[0])
                                {
                                    clientClickAction = clientClickAction.Substring(1, clientClickAction.Length - 2);
                                }
                            }

                            if (hrefClick.IndexOf("href=") > -1)
                            {
                                // 5 is the length of "href=". The URL is cut at the next target,
                                // class or onclick attribute, and encoded ampersands are restored,
                                // so page.aspx?a=1&amp;b=2 becomes page.aspx?a=1&b=2.
                                hrefActual = hrefClick.Substring(hrefClick.IndexOf("href=") + 5).Trim();
                                if (hrefActual.IndexOf(" target=") > -1)
                                {
                                    hrefActual = hrefActual.Substring(0, hrefActual.IndexOf(" target=")).Trim();
                                }

                                if (hrefActual.IndexOf(" class=") > -1)
                                {
                                    hrefActual = hrefActual.Substring(0, hrefActual.IndexOf(" class=")).Trim();
                                }
                                if (hrefActual.IndexOf(" onclick") > -1)
                                {
                                    hrefActual = hrefActual.Substring(0, hrefActual.IndexOf(" onclick=")).Trim();
                                }
                                hrefActual = hrefActual.Replace("&amp;", "&");
                            }
                        }
                        else
                        {
                            if (i == 1 && splitText[i].IndexOf("img src=") > -1)
                            {
                                newImg = new System.Web.UI.WebControls.Image();
                                // 8 is the length of "img src=". A quoted URL ends at its closing
                                // quote and an unquoted one at the first space, so 'pic.png'
                                // alt='x' yields pic.png.
                                hrefActual = splitText[i].Substring(8).Trim();
                                int urlEnd = hrefActual.StartsWith("'") ? hrefActual.IndexOf("'", 1) : hrefActual.IndexOf(" ");
                                if (urlEnd > -1)
                                {
                                    hrefActual = hrefActual.Substring(0, urlEnd);
                                }
                                newImg.ImageUrl = hrefActual.Replace("'", "");
                            }
                            else if (i == 2)
                            {
                                // Index 2 is the text between the first tag and the next one, used
                                // as the link caption.
                                hrefContent = splitText[i];
                            }
                        }
                    }

                    // An image wins over a link. Setting hrefContent to img keeps the plain-text
                    // fallback below from also running.
                    if (newImg != null)
                    {
                        container.Controls.Add(newImg);
                        hrefContent = "img";
                    }
                    else if (string.IsNullOrEmpty(hrefContent))
                    {
                        // Markup with no caption text falls back to a blank literal, because
                        // hrefContent stays empty.
                        linkText = "&nbsp;";
                    }
                    else
                    {
                        createHyperlink = new ASPxHyperLink();
                        createHyperlink.NavigateUrl = hrefActual;
                        createHyperlink.Text = hrefContent;
                        createHyperlink.Target = hrefTarget;
                        createHyperlink.Cursor = "pointer";
                        createHyperlink.CssPostfix = CSSPaths.GetCSSPostFix();

                        if (!string.IsNullOrEmpty(cssClassName))
                        {
                            createHyperlink.CssClass = cssClassName;
                        }

                        container.Controls.Add(createHyperlink);

                        if (!string.IsNullOrEmpty(clientClickAction))
                        {
                            // The parsed script becomes the body of the link's client click
                            // handler, for example function(s, e) { openItem(5) }.
                            createHyperlink.ClientSideEvents.Click =
                            string.Format(
                                     @"function(s, e) {{ {0} }}", clientClickAction);
                        }
                    }
                }
            }

            // An empty hrefContent means no image or link was built, so the text is shown as plain
            // content.
            if (hrefContent == "")
            {
                Literal labelText = new Literal();
                labelText.Text = linkText;
                DateTime dConvert;
                bool bConvert;

                // Only text that contains a slash and that DateTime.TryParse accepts is reshown as
                // day/month/year. When its date part is the minimum date value, only the time is
                // shown.
                if (DateTime.TryParse(linkText, out dConvert) && linkText.IndexOf("/") > -1)
                {
                    labelText.Text = dConvert.ToString("dd/MM/yyyy");
                    if (dConvert.Date == DateTime.MinValue)
                    {
                        labelText.Text = dConvert.ToString("h:mm tt");
                    }

                }

                // Boolean text replaces the value with a checkbox in that state; the text itself
                // is not shown.
                if (Boolean.TryParse(linkText, out bConvert))
                {
                    CheckBox createCheck = new CheckBox();
                    createCheck.Checked = bConvert;
                    container.Controls.Add(createCheck);
                }
                else if (gridContainer.Column.Name.ToLower().StartsWith("hyperlink") && linkText != "&nbsp;")
                {
                    // A plain URL in a "hyperlink" column (QUATAVIOGridView.BindToDataTable) is shown as a link.
                    var literal = new Literal();
                    // The anchor markup is filled in when the literal data-binds, since it needs
                    // the container's data item.
                    literal.DataBinding += new EventHandler(literal_DataBinding);
                    container.Controls.Add(literal);
                }
                else
                {
                    container.Controls.Add(labelText);
                }
            }

            // Restores encoded ampersands in the link caption after the controls are built.
            if (createHyperlink != null && !string.IsNullOrEmpty(createHyperlink.Text))
            {
                createHyperlink.Text = createHyperlink.Text.Replace("&amp;", "&");
            }
        }
        /// <summary>
        /// Builds the anchor for hyperlink columns from the container's data item. The displayed
        /// name comes from IReplace applied to the lowercased column name, with the words
        /// hyperlink, web, site and page and an empty replacement.
        /// </summary>
        private void literal_DataBinding(object sender, EventArgs e)
        {
            Literal literal = (Literal)sender;
            GridViewDataItemTemplateContainer container = (GridViewDataItemTemplateContainer)literal.NamingContainer;
            // The field value is cast to string, so the column's data must hold text.
            string url = (string)DataBinder.GetPropertyValue(container.DataItem, container.Column.FieldName);
            var URLName = container.Column.Name
                                                                .ToLower()
                                                                .IReplace(new[] {"hyperlink", "web", "site", "page"}, "");
            string href = (container.Column.Name.Length>9) 
                                    ? ((url.Trim().ToLower().StartsWith("http://")) ? url : (url.ToLower().Contains("www.")) ? "http://" + url : "//" + url) 
                                    : url;
            // unitPrice holds the anchor markup. Its title and text are the HTML-encoded display
            // name and its href the encoded URL, and it opens in a new window.
            string unitPrice = @"<a title='{0}'
class='QUATAVIOGridView_url_style'
href='{1}'
target='_blank'>{0}</a>".IFormat(HttpUtility.HtmlEncode(URLName),
                                 HttpUtility.HtmlEncode(href)
                                );
            literal.Text = unitPrice;
        }
    }
}
