/*
 * Handler type for MouseUp, with the same signature as the MouseDown handler and all arguments
 * [In, Out] by ref.
 */
using System.Runtime.InteropServices;

namespace ObdeZo {
	[ComVisible(false)]
	public delegate void __SCLTreeView_MouseUpEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y, [In, Out, MarshalAs(UnmanagedType.Interface)] ref ABBSCLMODEL_V1_0.ISCLElement sclElement, [In, Out] ref SCLTVNodeTypes nodeType);
}
