/*
 * Packs an export into a zip archive. Init settles the archive path and redirects output to a
 * temporary folder, and Finish zips that folder and then deletes it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Zaltenor.Toys;

namespace Zaltenor.Export.Repositories
{
    /// <summary>
    /// Store "Zip": the mails are exported into a temporary folder, which Finish packs into the
    /// profile's ZipFile (asked for when the profile names none) at its ZipLevel and ZipPasswd.
    /// </summary>
    public class ZipRepository : FolderRepository
    {
        private string zipFile;

        public ZipRepository(ExportProfile profile)
            : base(profile)
        {
        }

        public override bool Init()
        {
            zipFile = Profile.StoreProperties.GetPropertyValue("ZipFile");
            // A set output directory wins: only the file name of ZipFile is kept there, or the
            // profile's name plus .zip when none is set.
            if (!String.IsNullOrEmpty(OutputDir))
            {
                zipFile = Path.Combine(OutputDir, String.IsNullOrEmpty(zipFile) ? Profile.Name + ".zip" : Path.GetFileName(zipFile));
            }
            else if (String.IsNullOrEmpty(zipFile))
            {
                SaveFileDialog dlg = new SaveFileDialog { Title = Localizer.Zip_SaveDialogTitle, Filter = Localizer.Zip_SaveDialogFilter, DefaultExt = "zip" };
                if (dlg.ShowDialog(Context.MainForm) != DialogResult.OK)
                    return false;
                zipFile = dlg.FileName;
            }
            else if (!Path.IsPathRooted(zipFile))
            {
                // A relative ZipFile is placed under the user's documents folder, so "a.zip" ends
                // up there.
                zipFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), zipFile);
            }
            // OutputDir is replaced only after zipFile has been built from it, and before
            // base.Init runs.
            OutputDir = TempFolder.CreateFolder();
            return base.Init();
        }

        public override void Finish()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(zipFile));
            exportHelper.Zip(zipFile, rootFolder, new[] { "*.*" }, Profile.StoreProperties.GetPropertyValue("ZipLevel"), Profile.StoreProperties.GetPropertyValue("ZipPasswd"), false);
            Directory.Delete(rootFolder, true);
        }
    }
}
