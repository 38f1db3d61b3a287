/*
 * Event data pairing an integer index with one of three requested actions: run, open with or save.
 */
using System;
namespace Zaltenor.MV.Controls
{
    public class AttachEventArgs : EventArgs
    {
        public enum TypeEvent
        {
            Run,
            OpenWith,
            Save
        }

        /// <summary>
        /// Both values are fixed at construction and exposed read-only.
        /// </summary>
        private readonly int _index;
        private readonly TypeEvent _type;

        public AttachEventArgs(int index, TypeEvent type)
        {
            _type = type;
            _index = index;
        }

        public int Index
        {
            get { return _index; }
        }

        public TypeEvent Type
        {
            get { return _type; }
        }
    }
}
