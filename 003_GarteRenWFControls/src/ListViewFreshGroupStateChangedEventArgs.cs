/*
 * Reports a group's state change as its id plus the previous and current GroupState flags, and
 * derives transition properties from them; each is true only when one flag goes from clear to set,
 * or from set to clear.
 */
using System;

namespace GarteRen.WF.Controls
{
	public class ListViewFreshGroupStateChangedEventArgs : EventArgs
	{
		internal ListViewFreshGroupStateChangedEventArgs(int id, GroupState oldState, GroupState newState)
		{
			Id = id;
			PreviousState = oldState;
			CurrentState = newState;
		}

		public int Id
		{
			get;
			private set;
		}

		public GroupState PreviousState
		{
			get;
			private set;
		}

		public GroupState CurrentState
		{
			get;
			private set;
		}

		/// <summary>
		/// Example: previous without LVGS_COLLAPSED and current with it gives Collapsed true and
		/// Uncollapsed false; if both states have the flag, or neither does, both are false.
		/// </summary>
		public bool Collapsed
		{
			get { return (((this.PreviousState & GroupState.LVGS_COLLAPSED) != GroupState.LVGS_COLLAPSED) && ((this.CurrentState & GroupState.LVGS_COLLAPSED) == GroupState.LVGS_COLLAPSED)); }
		}

		public bool Focused
		{
			get { return (((this.PreviousState & GroupState.LVGS_FOCUSED) != GroupState.LVGS_FOCUSED) && ((this.CurrentState & GroupState.LVGS_FOCUSED) == GroupState.LVGS_FOCUSED)); }
		}

		public bool Selected
		{
			get { return (((this.PreviousState & GroupState.LVGS_SELECTED) != GroupState.LVGS_SELECTED) && ((this.CurrentState & GroupState.LVGS_SELECTED) == GroupState.LVGS_SELECTED)); }
		}

		/// <summary>
		/// Mirror of Collapsed: true only when the flag was set before and is clear now; Unfocused
		/// and Unselected follow the same pattern.
		/// </summary>
		public bool Uncollapsed
		{
			get { return (((this.PreviousState & GroupState.LVGS_COLLAPSED) == GroupState.LVGS_COLLAPSED) && ((this.CurrentState & GroupState.LVGS_COLLAPSED) != GroupState.LVGS_COLLAPSED)); }
		}

		public bool Unfocused
		{
			get { return (((this.PreviousState & GroupState.LVGS_FOCUSED) == GroupState.LVGS_FOCUSED) && ((this.CurrentState & GroupState.LVGS_FOCUSED) != GroupState.LVGS_FOCUSED)); }
		}

		public bool Unselected
		{
			get { return (((this.PreviousState & GroupState.LVGS_SELECTED) == GroupState.LVGS_SELECTED) && ((this.CurrentState & GroupState.LVGS_SELECTED) != GroupState.LVGS_SELECTED)); }
		}
	}
}
