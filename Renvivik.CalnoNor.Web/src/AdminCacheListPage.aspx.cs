/*
 * Lists the cache entries that CacheManager reports in a grid on every load, with the number of
 * keys in a label.
 */
using System;
using System.Data;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using Renvivik.CalnoNor.Web;

namespace Renvivik.CalnoNor.Web
{
    public partial class AdminCacheListPage : Renvivik.CalnoNor.Web.AdminBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
            RenderSettings();
    

        }
        
        private void RenderSettings()
        {
            
            DataTable caches = CacheManager.GetAsDataTable();

 

            viewCacheQUATAVIOGridView.DataSource = caches;
            viewCacheQUATAVIOGridView.DataBind();

            // The count is the number of rows returned, so an empty cache shows "Key Count: 0".
            cacheCountLabel.Text = string.Format("Key Count: {0}", caches.Rows.Count);

        }



            
    }
}
