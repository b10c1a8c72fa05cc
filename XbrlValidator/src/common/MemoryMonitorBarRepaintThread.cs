/*
 * A thread that repaints its enclosing MemoryMonitorBar once, then sleeps for one second and ends.
 */
using System;

namespace com.brarozo.xbrl.validator.common {
	
	internal sealed class MemoryMonitorBarRepaintThread : global::java.lang.Thread {
		
		internal global::com.brarozo.xbrl.validator.common.MemoryMonitorBar _enclosing;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal MemoryMonitorBarRepaintThread(global::com.brarozo.xbrl.validator.common.MemoryMonitorBar outer)
		{
			this._enclosing = outer;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void run()
		{
			this._enclosing.repaint();
			try
			{
				// The pause comes after the only repaint, so it just delays the thread's end. Each
				// further repaint needs a new thread.
				global::java.lang.Thread.sleep(1000L);
			}
			catch (global::System.Exception ex)
			{
				// An interrupted sleep or other Java exception is ignored, and non-Java exceptions
				// are rethrown.
				if (!(global::ikvm.runtime.Util.mapException(ex) is global::java.lang.Exception))
				{
					throw;
				}
			}
		}
	}
}
