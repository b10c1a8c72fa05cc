namespace com.brarozo.xbrl.validator.util
{
	/// <summary>
	/// An input stream that recognises a Unicode byte order mark (UTF-8, UTF-16 or UTF-32) at the
	/// start of the wrapped stream; skipBOM drops it so that a reader never sees it.
	/// </summary>
	public class UnicodeBOMInputStream : java.io.InputStream
	{
		private readonly java.io.InputStream input;
		private readonly byte[] head = new byte[4];
		private int headLength;
		private int headPosition;
		private readonly int bomLength;

		public UnicodeBOMInputStream(java.io.InputStream input)
		{
			this.input = input;
			while (headLength < head.Length)
			{
				int b = input.read();
				if (b == -1)
				{
					break;
				}
				head[headLength++] = (byte)b;
			}
			if (startsWith(0x00, 0x00, 0xFE, 0xFF) || startsWith(0xFF, 0xFE, 0x00, 0x00))
			{
				bomLength = 4;
			}
			else if (startsWith(0xEF, 0xBB, 0xBF))
			{
				bomLength = 3;
			}
			else if (startsWith(0xFE, 0xFF) || startsWith(0xFF, 0xFE))
			{
				bomLength = 2;
			}
		}

		private bool startsWith(params int[] bom)
		{
			if (headLength < bom.Length)
			{
				return false;
			}
			for (int i = 0; i < bom.Length; i++)
			{
				if (head[i] != bom[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Skips the byte order mark, if there is one and nothing has been read yet.
		/// </summary>
		public virtual UnicodeBOMInputStream skipBOM()
		{
			if (headPosition == 0)
			{
				headPosition = bomLength;
			}
			return this;
		}

		public override int read()
		{
			if (headPosition < headLength)
			{
				return head[headPosition++];
			}
			return input.read();
		}

		public override void close()
		{
			input.close();
		}
	}
}
