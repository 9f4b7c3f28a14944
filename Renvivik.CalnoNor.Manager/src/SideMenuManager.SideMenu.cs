using System.Data;
using System.Web.UI.HtmlControls;
using Renvivik.Extensions;
using static Renvivik.Common.SynComPort.PortalGlobal;

namespace Renvivik.CalnoNor.Manager
{
    /// <summary>
    /// The community member side menu a page shows, and the pages an admin can set one up for.
    /// </summary>
    public static partial class SideMenuManager
    {
        /// <summary>
        /// Builds the side menu for a page: its title, then a list of the page's community members
        /// (on the finance page the debtor's students or sub-ledgers) linking to the page for each.
        /// </summary>
        public static HtmlGenericControl ReturnSideMenu(PortalTabsEnum pageEnum)
        {
            HtmlGenericControl sideMenu = new HtmlGenericControl("div");
            sideMenu.Attributes.Add("class", "communityMembersMenu");

            string menuTitle = GetMenuTitle();
            if (!menuTitle.IIsNullOrEmpty(true))
            {
                HtmlGenericControl title = new HtmlGenericControl("div") { InnerHtml = menuTitle };
                title.Attributes.Add("class", "communityMembersMenuTitle");
                sideMenu.Controls.Add(title);
            }

            HtmlGenericControl ulControl = new HtmlGenericControl("ul");
            SideMenuTypes menuType = pageEnum == PortalTabsEnum.Finance ? SideMenuTypes.FinanceMenu : SideMenuTypes.CommunityMenu;
            if (menuType == SideMenuTypes.FinanceMenu)
            {
                CreateCommunityPortalFinanceContactsMenu(ulControl);
            }
            else
            {
                CreateCommunityPortalContactsMenu(ulControl);
            }
            sideMenu.Controls.Add(ulControl);

            return sideMenu;
        }

        /// <summary>
        /// The pages with a side menu setting (Page and Value columns), for the admin page picker.
        /// </summary>
        public static DataTable CommunityMenuBind()
        {
            return GetSideMenuCommunityTypes();
        }
    }
}
