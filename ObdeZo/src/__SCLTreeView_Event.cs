using System;
using System.Runtime.InteropServices;

namespace ObdeZo {
	/// <summary>
	/// The managed face of __SCLTreeView; subscriptions go to __SCLTreeView_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(__SCLTreeView), typeof(__SCLTreeView_EventProvider))]
	[TypeLibType((short)16)]
	[ComVisible(false)]
	public interface __SCLTreeView_Event {
		
		event __SCLTreeView_NodeClickEventHandler NodeClick;
		
		event __SCLTreeView_MouseUpEventHandler MouseUp;
		
		event __SCLTreeView_MouseDownEventHandler MouseDown;
	}
}
