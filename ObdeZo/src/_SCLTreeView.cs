/*
 * Declares the COM interface that SCLTreeViewClass implements for RefreshTree and SelectNode, with
 * the same dispatch ids as in SCLTreeView___v0.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ObdeZo {
	[Guid("75F1D8A9-9E26-45BA-90D3-905D7501BA69")]
	[ComImport]
	[TypeLibType((short)4304)]
	public interface _SCLTreeView {
		
		void _VtblGap7_482();
		
		[DispId(1610809351)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RefreshTree();
		
		[DispId(1610809354)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SelectNode([In, Out, MarshalAs(UnmanagedType.Interface)] ref ABBSCLMODEL_V1_0.ISCLElement sclElement, [In, Out] ref SCLTVNodeTypes tvNodeType);
	}
}
