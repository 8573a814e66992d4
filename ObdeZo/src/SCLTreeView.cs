using System;
using System.Runtime.InteropServices;

namespace ObdeZo {
	/// <summary>
	/// The coclass interface: _SCLTreeView is the default interface and __SCLTreeView_Event
	/// carries the events, so SCLTreeViewClass is created through this name.
	/// </summary>
	[CoClass(typeof(SCLTreeViewClass))]
	[Guid("75F1D8A9-9E26-45BA-90D3-905D7501BA69")]
	[ComImport]
	public interface SCLTreeView : _SCLTreeView, __SCLTreeView_Event {
	}
}
