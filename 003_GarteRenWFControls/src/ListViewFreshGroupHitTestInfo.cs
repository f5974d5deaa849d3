/*
 * Holds one group hit test: mouse position, pressed buttons, group id, group state and flags, all
 * set once by the internal constructor and read-only afterwards through private setters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarteRen.WF.Controls
{
	internal class ListViewFreshGroupHitTestInfo
	{
		internal ListViewFreshGroupHitTestInfo(Point mousePosition, MouseButtons mouseButtons, int idGroup, GroupState groupState, int flags)
		{
			MousePosition = mousePosition;
			MouseButtons = mouseButtons;
			IdGroup = idGroup;
			State = groupState;
			Flags = flags;
		}

		public Point MousePosition
		{
			get;
			private set;
		}

		public MouseButtons MouseButtons
		{
			get;
			private set;
		}

		public int IdGroup
		{
			get;
			private set;
		}

		public GroupState State
		{
			get;
			private set;
		}

		public int Flags
		{
			get;
			private set;
		}
	}
}
