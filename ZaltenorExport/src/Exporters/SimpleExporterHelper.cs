/*
 * Checks one path against fixed length limits before files are written under it.
 */
using System;
using System.IO;

namespace Zaltenor.Export.Exporters
{
    public class SimpleExporterHelper
    {

        /// <summary>
        /// Throws ExportItemException with the localized too-long message and the path when the
        /// path exceeds 260 characters or its directory part exceeds 248. For example, a
        /// 255-character path in a 250-character folder fails the second test. A
        /// PathTooLongException raised while taking the directory is rethrown the same way, and
        /// path must not be null.
        /// </summary>
        public void assertLongPath(String path)
        {
            try
            {
                if (path.Length > 260)
                {
                    throw new ExportItemException(Localizer.Exception_PathTooLong + Environment.NewLine + path);
                }

                string dir = Path.GetDirectoryName(path);
                if(dir.Length > 248)
                {
                    throw new ExportItemException(Localizer.Exception_PathTooLong + Environment.NewLine + path);
                }
            }
            catch (PathTooLongException exc)
            {
                throw new ExportItemException(Localizer.Exception_PathTooLong + Environment.NewLine + path, exc);
            }
        }

    }
}
