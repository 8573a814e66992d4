/*
 * Receives the tree view's event calls from COM and forwards each one to a single managed
 * delegate. __SCLTreeView_EventProvider creates one sink per added handler and fills only one
 * delegate field, so when an event fires, only the sinks holding that event's delegate do
 * anything.
 */
namespace ObdeZo {
	/// <summary>
	/// Value 0 means no class interface is generated, so COM reaches the sink only through
	/// __SCLTreeView.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface((short)0)]
	public sealed class __SCLTreeView_SinkHelper : __SCLTreeView {
		
		/// <summary>
		/// Cookie returned by Advise, which the provider passes to Unadvise when this sink's
		/// handler is removed.
		/// </summary>
		public int m_dwCookie;
		
		public __SCLTreeView_MouseDownEventHandler m_MouseDownDelegate;
		
		public __SCLTreeView_MouseUpEventHandler m_MouseUpDelegate;
		
		public __SCLTreeView_NodeClickEventHandler m_NodeClickDelegate;
		
		public void MouseDown(ref short Button, ref short Shift, ref float x, ref float y, ref ABBSCLMODEL_V1_0.ISCLElement sclElement, ref SCLTVNodeTypes nodeType) {
			__SCLTreeView_MouseDownEventHandler MouseDownDelegate;
			// The field is read into a local once, so the null check and the call use the same
			// delegate.
			MouseDownDelegate = this.m_MouseDownDelegate;
			if ( (MouseDownDelegate != null)) {
				MouseDownDelegate.Invoke(ref Button, ref Shift, ref x, ref y, ref sclElement, ref nodeType);
				return;
			}

		}
		
		public void MouseUp(ref short Button, ref short Shift, ref float x, ref float y, ref ABBSCLMODEL_V1_0.ISCLElement sclElement, ref SCLTVNodeTypes nodeType) {
			__SCLTreeView_MouseUpEventHandler MouseUpDelegate;
			MouseUpDelegate = this.m_MouseUpDelegate;
			if ( (MouseUpDelegate != null)) {
				MouseUpDelegate.Invoke(ref Button, ref Shift, ref x, ref y, ref sclElement, ref nodeType);
				return;
			}

		}
		
		public void NodeClick(ref ABBSCLMODEL_V1_0.ISCLElement sclElement, ref SCLTVNodeTypes nodeType) {
			__SCLTreeView_NodeClickEventHandler NodeClickDelegate;
			NodeClickDelegate = this.m_NodeClickDelegate;
			if ( (NodeClickDelegate != null)) {
				NodeClickDelegate.Invoke(ref sclElement, ref nodeType);
				return;
			}

		}
		internal __SCLTreeView_SinkHelper() {
			this.m_dwCookie = 0;
			this.m_MouseDownDelegate = null;
			this.m_MouseUpDelegate = null;
			this.m_NodeClickDelegate = null;
		}
	}
}
