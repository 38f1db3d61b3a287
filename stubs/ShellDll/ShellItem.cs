// Stand-in for ShellDll (a Windows shell namespace browser): folders are read from the file system.
using System;
using System.Collections.Generic;
using System.IO;

namespace ShellDll
{
	public class ShellBrowser
	{
	}

	public class ShellItem
	{
		public delegate void LogCallback(string message);

		private readonly ShellBrowser browser;
		private readonly DirectoryInfo directory;
		private readonly LogCallback log;
		private readonly List<ShellItem> subFolders = new List<ShellItem>();
		private bool expanded;

		public ShellItem(ShellBrowser browser, ShellItem parent, DirectoryInfo directory, LogCallback log)
		{
			this.browser = browser;
			this.directory = directory;
			this.log = log;
		}

		public string Text { get { return directory.Name; } }
		public string Path { get { return directory.FullName; } }
		public IEnumerable<ShellItem> SubFolders { get { return subFolders; } }

		/// <summary>Lists the folder's subfolders once; files are not listed. An unreadable folder stays empty and is logged.</summary>
		public void Expand(bool files, bool folders, IntPtr owner)
		{
			if (!folders || expanded) return;
			expanded = true;
			try
			{
				foreach (DirectoryInfo sub in directory.GetDirectories())
					subFolders.Add(new ShellItem(browser, this, sub, log));
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Security.SecurityException)
			{
				log?.Invoke(ex.Message);
			}
		}
	}
}
