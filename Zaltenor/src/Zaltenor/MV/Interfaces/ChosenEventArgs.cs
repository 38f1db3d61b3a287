/*
 * Event data that pairs a view with a ChosenType value; both are fixed by the constructor and
 * exposed only through read-only properties, so a handler cannot change what was chosen.
 */
using System;

namespace Zaltenor.MV.Interfaces
{
    public class ChosenEventArgs : EventArgs
    {
        IEnumeratableView _view;
        ChosenType _type;

        public ChosenEventArgs(IEnumeratableView view, ChosenType type)
        {
            _view = view;
            _type = type;
        }

        #region public properties

        public IEnumeratableView View
        {
            get
            {
                return _view;
            }
        }

        public ChosenType ChosenType
        {
            get
            {
                return _type;
            }
        }

        #endregion
    }
}
