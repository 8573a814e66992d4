/*
 * Kinds of tree node passed through SelectNode and the three events; no member has the value 1.
 */
using System;
using System.Runtime.InteropServices;

namespace ObdeZo {
	[Guid("A952254D-C8C3-4249-9E99-68C2EFEA107D")]
	public enum SCLTVNodeTypes {
		scltvDefault = 0,
		scltvInputs = 2,
		scltvLNRef = 3,
		scltvAccessPointConnection = 4,
		scltvTerminalRef = 5,
	}
}
