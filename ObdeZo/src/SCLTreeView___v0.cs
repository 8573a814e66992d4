/*
 * Declares the COM interface for the tree's bound model, its current selection, and the refresh
 * and select calls. Model can be read and set, while SelectedNodeType and SelectedElement can only
 * be read; each accessor carries the same dispatch id as its property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ObdeZo {
	[Guid("E7B63788-00DE-4313-8080-32AC9418B075")]
	[ComImport]
	[TypeLibType((short)16)]
	public interface SCLTreeView___v0 {
		
		[DispId(1745027074)]
		ABBSCLMODEL_V1_0.SCLModel Model {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027074)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027074)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			set;
		}
		
		void _VtblGap7_482();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809351)]
		void RefreshTree();
		
		/// <summary>
		/// Only a getter is declared, so within this interface the selection changes only through
		/// SelectNode.
		/// </summary>
		[DispId(1745027073)]
		SCLTVNodeTypes SelectedNodeType {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027073)]
			get;
		}
		
		[DispId(1745027072)]
		ABBSCLMODEL_V1_0.ISCLElement SelectedElement {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027072)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809354)]
		void SelectNode([In, Out, MarshalAs(UnmanagedType.Interface)] ref ABBSCLMODEL_V1_0.ISCLElement sclElement, [In, Out] ref SCLTVNodeTypes tvNodeType);
	}
}
