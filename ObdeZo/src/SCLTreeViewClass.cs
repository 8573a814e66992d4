/*
 * A COM-imported tree view whose members are all extern, so every call goes to the COM object
 * itself. RefreshTree and SelectNode use the same dispatch ids as in _SCLTreeView, and the three
 * events are raised through the __SCLTreeView source interface named in ComSourceInterfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ObdeZo {
	[ComSourceInterfaces("ObdeZo.__SCLTreeView\0\0")]
	[ClassInterface((short)0)]
	[Guid("346D2DFC-6388-4E3F-9EEE-1E862852B1BA")]
	[ComImport]
	[TypeLibType((short)32)]
	public class SCLTreeViewClass : _SCLTreeView, SCLTreeView, __SCLTreeView_Event {
		
		public virtual extern void _VtblGap7_482();
		
		public virtual extern event __SCLTreeView_NodeClickEventHandler NodeClick;
		
		public virtual extern event __SCLTreeView_MouseUpEventHandler MouseUp;
		
		public virtual extern event __SCLTreeView_MouseDownEventHandler MouseDown;
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809351)]
		public virtual extern void RefreshTree();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809354)]
		public virtual extern void SelectNode([In, Out, MarshalAs(UnmanagedType.Interface)] ref ABBSCLMODEL_V1_0.ISCLElement sclElement, [In, Out] ref SCLTVNodeTypes tvNodeType);
	}
}
