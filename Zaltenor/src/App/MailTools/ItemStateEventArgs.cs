#region Using directives

using System;

#endregion

namespace App.MailTools
{
	/// <summary>
	/// Event data that carries an item index and the state of that item.
	/// </summary>
	internal class ItemStateEventArgs : EventArgs
	{
		#region Fields
		/// <summary>
		/// None is zero, so a default value means no change.
		/// </summary>
		public enum ItemState{None = 0, Added = 1, Removed = 2};
		private readonly ItemState _state;
		private readonly int _index;
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="index">Item index.</param>
		/// <param name="state">Item state</param>
		public ItemStateEventArgs(int index, ItemState state)
		{
			_state = state;
			_index = index;
		}
		#endregion

		#region Accessors
		public int GetIndex()
		{
			return _index;
		}

		public ItemState GetState()
		{
			return _state;
		}

		#endregion
	}
}
