/*
 * Handler type for NodeClick, which receives the clicked element and its node kind by ref.
 */
using System.Runtime.InteropServices;

namespace ObdeZo {
	[ComVisible(false)]
	public delegate void __SCLTreeView_NodeClickEventHandler([In, Out, MarshalAs(UnmanagedType.Interface)] ref ABBSCLMODEL_V1_0.ISCLElement sclElement, [In, Out] ref SCLTVNodeTypes nodeType);
}
