/*
 * Pairs the running version with the newest version the server reported, plus a name and a
 * download string for that release. Both constructors only store their arguments. Callers compare
 * InstalledVersion with LatestVersion to decide whether an update exists.
 */
using System;

namespace Activation
{
   /// <summary>
   /// Contains version information about the current running version and the server's version.
   /// </summary>
   [System.Runtime.InteropServices.ComVisible(false)]
   internal class ProductVersions
   {
      private Version m_runningVersion;
      private Version m_latestVersion;
      private string m_latestVersionName;
      private string m_downloadUrl;

      /// <summary>
      /// Use this when only the running version is known. LatestVersion then equals
      /// InstalledVersion and both strings are empty, so a version comparison reports no update.
      /// </summary>
      internal ProductVersions(Version runningVersion)
      {
         m_runningVersion = runningVersion;
         m_latestVersion = runningVersion;
         m_latestVersionName = string.Empty;
         m_downloadUrl = string.Empty;
      }

      /// <param name="runningVersion"></param>
      /// <param name="latestVersion"></param>
      /// <param name="latestVersionName"></param>
      /// <param name="downloadUrl"></param>
      internal ProductVersions(Version runningVersion, Version latestVersion, string latestVersionName, string downloadUrl)
      {
         m_runningVersion = runningVersion;
         m_latestVersion = latestVersion;
         m_latestVersionName = latestVersionName;
         m_downloadUrl = downloadUrl;
      }

      internal Version InstalledVersion
      {
         get
         {
            return m_runningVersion;
         }
      }

      internal Version LatestVersion
      {
         get
         {
            return m_latestVersion;
         }
      }

      internal string LatestVersionName
      {
         get
         {
            return m_latestVersionName;
         }
      }

      internal string LatestDownloadUrl
      {
         get
         {
            return m_downloadUrl;
         }
      }
   }
}
