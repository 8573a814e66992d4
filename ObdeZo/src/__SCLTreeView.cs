/*
 * Declares the outgoing event interface the tree view calls: NodeClick, MouseUp and MouseDown,
 * with dispatch ids 1 to 3. __SCLTreeView_SinkHelper implements it and is advised on the
 * connection point, so these methods are where COM delivers each event.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ObdeZo {
	/// <summary>
	/// Value 2 makes this a dispatch-only interface, so calls arrive by the DispId values below
	/// rather than by method order.
	/// </summary>
	[InterfaceType((short)2)]
	[Guid("7FBC32C3-45A4-4FE3-BFBE-53C08EEC1E5A")]
	[ComImport]
	[TypeLibType((short)4240)]
	public interface __SCLTreeView {
		
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void NodeClick([In, Out, MarshalAs(UnmanagedType.Interface)] ref ABBSCLMODEL_V1_0.ISCLElement sclElement, [In, Out] ref SCLTVNodeTypes nodeType);
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseUp([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y, [In, Out, MarshalAs(UnmanagedType.Interface)] ref ABBSCLMODEL_V1_0.ISCLElement sclElement, [In, Out] ref SCLTVNodeTypes nodeType);
		
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		void MouseDown([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y, [In, Out, MarshalAs(UnmanagedType.Interface)] ref ABBSCLMODEL_V1_0.ISCLElement sclElement, [In, Out] ref SCLTVNodeTypes nodeType);
	}
}
