/*
 * Static helpers for a DevExpress NavBarControl: pruning empty groups, finding the first link,
 * finding or adding groups by name, listing captions, making unique item captions, and loading an
 * item's small image asynchronously from a URL.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using App.Resources;

namespace Activation
{
    internal class NavBarHelper
    {
        public static void RemoveEmptyGroups(NavBarControl navBarControl)
        {
            // Walks backwards, so RemoveAt does not shift indexes that are still to be visited.
            for (int i = navBarControl.Groups.Count - 1; i >= 0; i--)
            {
                if (navBarControl.Groups[i].ItemLinks.Count == 0)
                    navBarControl.Groups.RemoveAt(i);
            }
        }

        /// <summary>
        /// Returns the first link of the first group that has any links, or null when no group has
        /// links.
        /// </summary>
        public static NavBarItemLink FirstItemLink(NavBarControl navBarControl)
        {
            foreach (NavBarGroup group in navBarControl.Groups)
            {
                foreach (NavBarItemLink processTerminalLink in group.ItemLinks)
                {
                    return processTerminalLink;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on Name, not Caption, with a case-sensitive ordinal comparison. When several
        /// groups match, the last one wins. A new group gets groupName as both its caption and its
        /// name before it is added.
        /// </summary>
        public static NavBarGroup FindOrCreateGroup(string groupName, NavBarControl navBarControl)
        {
            NavBarGroup result = null;
            foreach (NavBarGroup group in navBarControl.Groups)
            {
                if (group.Name.Equals(groupName))
                {
                    result = group;
                }
            }

            if (result == null)
            {
                result = new NavBarGroup(groupName);
                result.Name = groupName;
                navBarControl.Groups.Add(result);
            }

            return result;
        }

        /// <summary>
        /// A temporary PictureEdit loads the image named by ImageHelper.ExtractImageName. Its Tag
        /// carries the nav item so the completion handler can find which item to update.
        /// </summary>
        public static void SetItemImage(NavBarItem navBarItem, string url)
        {
            PictureEdit pictureEdit = new PictureEdit();
            pictureEdit.LoadAsync(ImageHelper.ExtractImageName(url));
            pictureEdit.Tag = navBarItem;
            pictureEdit.LoadCompleted += new EventHandler(OnPictureEditCompleted);
        }

        /// <summary>
        /// Reaches the editor through the sender's OwnerEdit and sets a 16×16 copy of the loaded
        /// image as the item's SmallImage. It then disposes the editor and its repository item,
        /// which served only for loading.
        /// </summary>
        private static void OnPictureEditCompleted(object sender, EventArgs e)
        {
            RepositoryItemPictureEdit repositoryItemPictureEdit = sender as RepositoryItemPictureEdit;
            (repositoryItemPictureEdit.OwnerEdit.Tag as NavBarItem).SmallImage = ImageHelper.ResizeImage((repositoryItemPictureEdit.OwnerEdit as PictureEdit).Image, new System.Drawing.Size(16,16));
            repositoryItemPictureEdit.OwnerEdit.Dispose();
            repositoryItemPictureEdit.Dispose();
        }

        /// <summary>
        /// Group captions in group order, returned as object[] through string[] array covariance.
        /// </summary>
        public static object[] GetGroupCaptions(NavBarControl navBarControl)
        {
            List<string> list = new List<string>();
            foreach (NavBarGroup group in navBarControl.Groups)
            {
                list.Add(group.Caption);
            }
            return list.ToArray();
        }

        static public List<string> GetItemCaptions(NavBarControl navBarControl)
        {
            List<string> list = new List<string>();
            foreach (NavBarItem group in navBarControl.Items)
            {
                list.Add(group.Caption);
            }
            return list;
        }

        /// <summary>
        /// Tries the seed with suffixes 1 to 9998 through a format string and returns the first
        /// result that is not already an item caption. The comparison is case-sensitive. Returns an
        /// empty string if every candidate is taken.
        /// </summary>
        static public string MakeUniqueCaption(string seed, NavBarControl navBarControl)
        {
            List<string> names = GetItemCaptions(navBarControl);
            for (int i = 1; i < 9999; i++)
            {
                string nextName = String.Format(StringTable.CachedString686(), seed, i);
                if (!names.Contains(nextName))
                    return nextName;
            }

            return String.Empty;
        }
    }
}
