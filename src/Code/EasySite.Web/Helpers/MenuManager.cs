/*
 * Builds the fixed top-level menu of Home, News, Contact and FAQ items. Each item has an empty
 * action, so it counts as selected whenever its controller is the current one.
 */
using System.Collections.Generic;
using EasySite.Web.Models;

namespace EasySite.Web.Helpers
{
    public class MenuManager
    {
        /// <summary>
        /// BuildMenuItems builds the menuItems that will be displayed to the user.
        /// </summary>
        /// <returns></returns>
        public static List<MenuItem> BuildMenuItems()
        {
            var menuItems = new List<MenuItem>();

            var homeMenuItem = new MenuItem("Home", "Home");

            menuItems.Add(homeMenuItem);
            
            var newsMenuItem = new MenuItem("News", "News");

            menuItems.Add(newsMenuItem);

            var contactMenu = new MenuItem("Contact", "Contact");

            menuItems.Add(contactMenu);

            // The controller name Faq differs from the displayed text FAQs.
            var faqMenu = new MenuItem("Faq", "FAQs");
            
            menuItems.Add(faqMenu);

            return menuItems;
        }
    }
}
