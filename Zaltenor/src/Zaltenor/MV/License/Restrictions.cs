/*
 * Caps export lists at EXPORT_MAX_ALLOWED items by trimming them in place from the end; the
 * checked variant trims only when the license is not active, and it shows a warning first.
 */
using System.Collections.Generic;

using Zaltenor.MessageViewer.License;

namespace Zaltenor.MV.License
{
    public class Restrictions
    {
        public const int EXPORT_MAX_ALLOWED = 50;
        public Restrictions()
        {
        }

        public static void LimitItems<T>(ref List<T> items)
        {
            if (items.Count > EXPORT_MAX_ALLOWED)
            {
                // For 80 items this removes 30 starting at index 50, keeping the first 50; lists
                // of 50 or fewer are left untouched.
                items.RemoveRange(EXPORT_MAX_ALLOWED, items.Count - EXPORT_MAX_ALLOWED);
            }
        }

        /// <summary>
        /// Removes items if non-licensed particular copy of MV runs
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        public static void LimitItemsCheck<T>(ref List<T> items)
        {
            if (LicManager.License != LicState.Active 
                && items.Count > EXPORT_MAX_ALLOWED)
            {
                Zaltenor.Toys.NotifyBox.ShowWarning(Localizer.Action_ExportMails_Only50);
                Restrictions.LimitItems(ref items);
            }
        }
    }
}
