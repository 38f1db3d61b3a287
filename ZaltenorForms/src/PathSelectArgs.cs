/*
 * Event data carrying one path string, set at construction and read-only afterwards.
 */
namespace Zaltenor.Forms
{
    using System;

    public class PathSelectArgs : EventArgs
    {
        private string _path;

        public PathSelectArgs(string path)
        {
            this._path = path;
        }

        public string Path
        {
            get
            {
                return this._path;
            }
        }
    }
}
