// Stand-in for DevExpress.Utils.FilesHelper (DevExpress demo utilities): finds a data file by name.
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public static class FilesHelper
    {
        /// <summary>
        /// The full path of fileName in folder or the nearest of its parents that holds it; empty when
        /// none does, after an error box if showError.
        /// </summary>
        public static string FindingFileName(string folder, string fileName, bool showError = true)
        {
            for (DirectoryInfo dir = new DirectoryInfo(folder); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, fileName);
                if (File.Exists(path))
                    return path;
            }
            if (showError)
                MessageBox.Show(fileName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return string.Empty;
        }
    }
}
