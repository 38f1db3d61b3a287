using System;
using System.IO;

namespace Zaltenor.SmartFormats
{
    /// <summary>
    /// File: the data lives in the file named by FileName; ERR: the step that made it failed.
    /// </summary>
    [Flags]
    public enum ConvDataState
    {
        File = 1,
        ERR = 2
    }

    /// <summary>The File flag under the names the exporters use for it.</summary>
    public static class ConvStatus
    {
        public const ConvDataState WriteToTempFile = ConvDataState.File;
    }

    public static class ConvertStatus
    {
        public const ConvDataState UseIntermediateFile = ConvDataState.File;
    }

    public interface IConvData : IDisposable
    {
        string FileName { get; }
        ConvDataState Status { get; }
        bool Timeout { get; }
        void Save(string path);
    }

    /// <summary>
    /// Data handed between converters: either bytes in memory or a file on disk.
    /// </summary>
    public class ConvData : IConvData
    {
        private byte[] bytes;
        private string file;

        public string FileName { get { return file; } }
        public ConvDataState Status { get; private set; }
        public bool Timeout { get; private set; }

        /// <summary>The name the data came under (the attachment's own name), else the file's name.</summary>
        internal string SourceName { get; private set; }

        public static IConvData CreateFromFile(string path, string sourceName)
        {
            return new ConvData { file = path, Status = ConvDataState.File, SourceName = string.IsNullOrEmpty(sourceName) ? Path.GetFileName(path) : sourceName };
        }

        public static IConvData CreateFromBytes(byte[] data)
        {
            return new ConvData { bytes = data };
        }

        public static IConvData HoldFile(string path)
        {
            return CreateFromFile(path, "");
        }

        internal static ConvData Failed(bool timeout)
        {
            return new ConvData { Status = ConvDataState.ERR, Timeout = timeout };
        }

        internal static byte[] GetBytes(IConvData data)
        {
            ConvData d = (ConvData)data;
            return d.bytes ?? File.ReadAllBytes(d.file);
        }

        internal static string GetName(IConvData data)
        {
            return ((ConvData)data).SourceName;
        }

        public void Save(string path)
        {
            if (bytes != null)
                File.WriteAllBytes(path, bytes);
            else if (string.Compare(Path.GetFullPath(file), Path.GetFullPath(path), true) != 0)
                File.Copy(file, path, true);
        }

        public void Dispose()
        {
            bytes = null;
        }
    }
}
