// Stands in for the Xceed Zip ActiveX component (XceedZipLib.XceedZip), the unzip calls the
// export makes; the work is handed on to SharpZipLib.
using System;
using ICSharpCode.SharpZipLib.Zip;

namespace XceedZipLib
{
    public class XceedZip
    {
        /// <summary>
        /// The component's licence key. No key is valid here (none is made), so the call accepts
        /// nothing and changes nothing.
        /// </summary>
        public bool License(string key)
        {
            return false;
        }

        public string ZipFilename { get; set; }

        public string UnzipToFolder { get; set; }

        /// <summary>Extracts ZipFilename into UnzipToFolder: 0 on success, else an error code.</summary>
        public int Unzip()
        {
            try
            {
                new FastZip().ExtractZip(ZipFilename, UnzipToFolder, null);
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }
    }
}
