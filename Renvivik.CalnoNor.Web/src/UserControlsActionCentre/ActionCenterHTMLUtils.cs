using HtmlAgilityPack;
using Renvivik.Extensions;
using System;
namespace Renvivik.CalnoNor.Web.UserControlsActionCentre
{
    /// <summary>
    /// Masks the second and third cell of any table row whose markup mentions CourtOrderDetails;
    /// all other HTML passes through unchanged.
    /// </summary>
    public static class ActionCenterHTMLUtils
    {
        public static string CleanLegalIformation(this Object dataArrayObject)
        {
            string matchText = "CourtOrderDetails";
            string putHtml = dataArrayObject.IToString();
            Func<string, string> changeHtmlTables = (html) =>
            {
                HtmlAgilityPack.HtmlDocument htmlDoc = new HtmlAgilityPack.HtmlDocument();
                htmlDoc.LoadHtml(html);
                // SelectNodes returns null when the HTML has no tr at all, so text that matches
                // but holds no table row is passed through without masking.
                var trNodes = htmlDoc.DocumentNode.SelectNodes("//tr");
                if (trNodes != null)
                foreach (var trNode in trNodes)
                {
                    if (trNode.InnerHtml.Contains("CourtOrderDetails"))
                    {
                        // td[2] and td[3] are counted from 1, so the first cell (the label) stays
                        // visible; a matched row with fewer cells masks those it has (a row of th cells, none).
                        var tdNodes = trNode.SelectNodes("td[2] | td[3]");
                        if (tdNodes != null)
                            foreach (var tdNode in tdNodes)
                                tdNode.InnerHtml = " * Information obfuscated due to privacy *";
                    }
                }
                return htmlDoc.DocumentNode.InnerHtml; 
            };
            // The parse only runs when the marker appears somewhere, which keeps HTML without it
            // byte-for-byte intact.
            if (putHtml.IContains(new string[] { matchText }))
            {
                putHtml = changeHtmlTables(putHtml);
            }
          
            return putHtml;
        }
    }
}
