/*
 * Handler type for MouseDown; every argument is [In, Out] by ref, so values a handler writes are
 * passed back to the caller.
 */
using System.Runtime.InteropServices;

namespace ObdeZo {
	[ComVisible(false)]
	public delegate void __SCLTreeView_MouseDownEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y, [In, Out, MarshalAs(UnmanagedType.Interface)] ref ABBSCLMODEL_V1_0.ISCLElement sclElement, [In, Out] ref SCLTVNodeTypes nodeType);
}
