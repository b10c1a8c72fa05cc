/*
 * An empty class with only a public no-argument constructor and no state or behaviour of its own.
 */
using System;

namespace com.brarozo.xbrl.validator.common {
	
	public class LineNumber : global::java.lang.Object {
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LineNumber()
		{
		}
	}
}
