/*
 * Connects managed handlers for the tree view's three events to the COM object's connection point.
 * Each add creates its own __SCLTreeView_SinkHelper, advises it and stores it with its cookie.
 * Each remove unadvises and drops the first sink that holds an equal delegate. Init creates the
 * connection point and sink list lazily on the first add, and both are released when the last sink
 * goes, so a later add starts over. Every add and remove locks on this instance, which guards the
 * shared list and connection point.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ObdeZo {
	internal sealed partial class __SCLTreeView_EventProvider : ObdeZo.__SCLTreeView_Event, IDisposable {
		
		/// <summary>
		/// Advised sinks in add order; null until Init runs, and null again after the last sink is
		/// removed.
		/// </summary>
		private ArrayList /* System.Collections.ArrayList */ m_aEventSinkHelpers;
		
		private UCOMIConnectionPoint /* System.Runtime.InteropServices.UCOMIConnectionPoint */ m_ConnectionPoint;
		
		/// <summary>
		/// Set by the constructor and used only by Init; the constructor's cast throws if the
		/// object passed in is not a connection point container.
		/// </summary>
		private UCOMIConnectionPointContainer /* System.Runtime.InteropServices.UCOMIConnectionPointContainer */ m_ConnectionPointContainer;
		
		private void Init() {
			UCOMIConnectionPoint connectionPoint;
			connectionPoint = null;
			Guid eventsGuid;
			// These 16 bytes form the interface id passed to FindConnectionPoint, so changing any
			// byte asks the container for a different connection point.
			byte[] guidBytes = new byte[16];
			guidBytes[0] = 195;
			guidBytes[1] = 50;
			guidBytes[2] = 188;
			guidBytes[3] = 127;
			guidBytes[4] = 164;
			guidBytes[5] = 69;
			guidBytes[6] = 227;
			guidBytes[7] = 79;
			guidBytes[8] = 191;
			guidBytes[9] = 190;
			guidBytes[10] = 83;
			guidBytes[11] = 192;
			guidBytes[12] = 142;
			guidBytes[13] = 236;
			guidBytes[14] = 30;
			guidBytes[15] = 90;
			eventsGuid = new Guid(guidBytes);
			this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
			return;
		}
		
		public void add_MouseDown(__SCLTreeView_MouseDownEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				{
					// The first add, or the first add after the last remove released the
					// connection, runs Init.
					if ( (this.m_ConnectionPoint == null)) {
						this.Init();
					}

					__SCLTreeView_SinkHelper sinkHelper;
					int cookie;
					sinkHelper = new __SCLTreeView_SinkHelper();
					cookie = 0;
					// Advise returns the cookie that remove needs for Unadvise. The delegate is
					// set only after Advise, so an event that arrives in between finds a null
					// delegate and is ignored.
					this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_MouseDownDelegate = handler;
					this.m_aEventSinkHelpers.Add(sinkHelper);
					return;
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void remove_MouseDown(__SCLTreeView_MouseDownEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				{
					__SCLTreeView_SinkHelper sinkHelper;
					int count;
					int index;
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					// Scans up to the count taken before removal and stops at the first match. A
					// handler added twice therefore needs two removes, and an unknown handler
					// changes nothing.
					if ( (0 < count)) {
						do {
							sinkHelper = ((__SCLTreeView_SinkHelper)(this.m_aEventSinkHelpers[index]));
							if ( ((sinkHelper.m_MouseDownDelegate != null) && sinkHelper.m_MouseDownDelegate.Equals(handler))) {
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count is the size before RemoveAt, so count <= 1 means the
								// removed sink was the last. With three sinks and a match at index
								// 1, count is 3 and the connection stays open.
								if ( (count <= 1)) {
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}

								break;
							}

							index = index + 1;
						}
						while ( (index < count));
					}

					return;
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void add_MouseUp(__SCLTreeView_MouseUpEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				{
					if ( (this.m_ConnectionPoint == null)) {
						this.Init();
					}

					__SCLTreeView_SinkHelper sinkHelper;
					int cookie;
					sinkHelper = new __SCLTreeView_SinkHelper();
					cookie = 0;
					this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_MouseUpDelegate = handler;
					this.m_aEventSinkHelpers.Add(sinkHelper);
					return;
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void remove_MouseUp(__SCLTreeView_MouseUpEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				{
					__SCLTreeView_SinkHelper sinkHelper;
					int count;
					int index;
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					if ( (0 < count)) {
						do {
							sinkHelper = ((__SCLTreeView_SinkHelper)(this.m_aEventSinkHelpers[index]));
							// Matches only on m_MouseUpDelegate, so sinks for the other events are
							// never removed by this call.
							if ( ((sinkHelper.m_MouseUpDelegate != null) && sinkHelper.m_MouseUpDelegate.Equals(handler))) {
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if ( (count <= 1)) {
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}

								break;
							}

							index = index + 1;
						}
						while ( (index < count));
					}

					return;
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void add_NodeClick(__SCLTreeView_NodeClickEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				{
					if ( (this.m_ConnectionPoint == null)) {
						this.Init();
					}

					__SCLTreeView_SinkHelper sinkHelper;
					int cookie;
					sinkHelper = new __SCLTreeView_SinkHelper();
					cookie = 0;
					this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_NodeClickDelegate = handler;
					this.m_aEventSinkHelpers.Add(sinkHelper);
					return;
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void remove_NodeClick(__SCLTreeView_NodeClickEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				{
					__SCLTreeView_SinkHelper sinkHelper;
					int count;
					int index;
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					if ( (0 < count)) {
						do {
							sinkHelper = ((__SCLTreeView_SinkHelper)(this.m_aEventSinkHelpers[index]));
							// Matches only on m_NodeClickDelegate; otherwise the steps are the
							// same as in remove_MouseDown.
							if ( ((sinkHelper.m_NodeClickDelegate != null) && sinkHelper.m_NodeClickDelegate.Equals(handler))) {
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if ( (count <= 1)) {
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}

								break;
							}

							index = index + 1;
						}
						while ( (index < count));
					}

					return;
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Only stores the container; no COM call happens until the first handler is added.
		/// </summary>
		public __SCLTreeView_EventProvider(object connectionPointContainer) {
			this.m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(connectionPointContainer));
		}
		
		/// <summary>
		/// Explicit event implementations let the provider serve as __SCLTreeView_Event; each
		/// simply forwards to the matching add_ or remove_ method.
		/// </summary>
		event __SCLTreeView_NodeClickEventHandler __SCLTreeView_Event.NodeClick { add { this.add_NodeClick(value); } remove { this.remove_NodeClick(value); } }
		
		event __SCLTreeView_MouseUpEventHandler __SCLTreeView_Event.MouseUp { add { this.add_MouseUp(value); } remove { this.remove_MouseUp(value); } }
		
		event __SCLTreeView_MouseDownEventHandler __SCLTreeView_Event.MouseDown { add { this.add_MouseDown(value); } remove { this.remove_MouseDown(value); } }
		
		/// <summary>
		/// Only suppresses finalization; sinks are unadvised only by the remove methods.
		/// </summary>
		public void Dispose() {
			GC.SuppressFinalize(this);
		}
	}
}
