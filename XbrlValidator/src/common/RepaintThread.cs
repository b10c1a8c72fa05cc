/*
 * A thread that repaints the bar it was given once, then sleeps for one second before run returns.
 */
namespace com.brarozo.xbrl.validator.common
{
	using System;

    internal sealed class RepaintThread : java.lang.Thread
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 143, 231, 90})]
		internal RepaintThread(MemoryMonitorBar bar) : base()
		{
			this.monitorBar = bar;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 173, 107, 127, 37})]
		public override void  run()
		{
			this.monitorBar.repaint();
			try
			{
				java.lang.Thread.sleep(1000L);
			}
			catch (System.Exception ex)
			{
				// An interruption or any other Java exception during the sleep is swallowed; only
				// exceptions that ikvm does not map to java.lang.Exception are rethrown.
				if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
				{
					throw;
				}
			}
		}

        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
		internal MemoryMonitorBar monitorBar;
	}
}
