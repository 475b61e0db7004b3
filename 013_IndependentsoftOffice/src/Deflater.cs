/// <summary>
/// Drives a DeflateEngine to produce compressed output, adding a zlib header and an Adler checksum
/// trailer unless noHeader is set. Callers feed data with SetInput, call Deflate repeatedly with
/// output space, and request the end of output with SetFlush or SetFinish. Each Deflate call first
/// drains the shared PendingBuffer, then asks the engine for more, moving through the header, busy,
/// flushing, finishing and finished states. Reset returns everything to the start for reuse.
/// </summary>
internal class Deflater
{
	private const int SetDictionaryFlag = 0x01;
	private const int FlushingFlag = 0x04;
	private const int FinishingFlag = 0x08;

	/// <summary>
	/// States are bit sets. Flushing is busy plus the flushing flag, finishing adds the finishing
	/// flag, and finished adds one more bit, so flags set by SetFlush and SetFinish combine
	/// directly with BusyState.
	/// </summary>
	private const int InitState = 0x00;
	private const int BusyState = 0x10;
	private const int FlushingState = 0x14;
	private const int FinishingState = 0x1c;
	private const int FinishedState = 0x1e;

	private int level;
	private bool noHeader;
	private int state;
	private long byteCount;
	private PendingBuffer pending;
	private DeflateEngine engine;

	internal Deflater() : this(-1, false)
	{
	}

	internal Deflater(int level, bool noHeader)
	{
		if(level == -1)
		{
			level = 6;
		}

		pending = new PendingBuffer(65536);
		engine = new DeflateEngine(pending);
		this.noHeader = noHeader;
		SetStrategy(0);
		SetLevel(level);
		Reset();
	}

	internal void Reset()
	{
		// Without a header the state starts at busy, so Deflate never writes the two-byte header
		// or a trailer.
		state = noHeader ? BusyState : InitState;
		byteCount = 0;
		pending.Reset();
		engine.Reset();
	}

	internal long TotalIn
	{
		get{ return byteCount;}
	}

	internal void SetFlush()
	{
		state |= FlushingFlag;
	}

	internal void SetFinish()
	{
		// Finishing also sets the flushing flag, which yields the 0x1c finishing state once the
		// state is busy.
		state |= FlushingFlag | FinishingFlag;
	}

	internal bool IsFinished
	{
		// Reaching the finished state is not enough: bytes still waiting in the pending buffer
		// must also have been copied out.
		get{ return state == FinishedState && pending.IsFlushed;}
	}

	internal bool NeedsInput
	{
		get{ return engine.NeedsInput();}
	}

	internal void SetInput(byte[] buffer, int offset, int count)
	{
		engine.SetInput(buffer, offset, count);
		// Counts bytes handed to the engine, not bytes it has already compressed.
		byteCount += count;
	}

	internal void SetLevel(int level)
	{
		if(level == -1)
		{
			level = 6;
		}

		if(this.level != level)
		{
			this.level = level;
			engine.SetLevel(level);
		}
	}

	internal int GetLevel()
	{
		return level;
	}

	internal void SetStrategy(byte strategy)
	{
		engine.Strategy = strategy;
	}

	internal int Deflate(byte[] output, int offset, int length)
	{
		int requested = length;

		if(state < BusyState)
		{
			int header = 30720;
			// Example: level 6 gives (6-1)>>1 = 2. Level 0 gives -1 and level 9 gives 4, and both
			// are clamped to 3.
			int levelBits = (level - 1) >> 1;

			if(levelBits < 0 || levelBits > 3)
			{
				levelBits = 3;
			}

			header |= levelBits << 6;

			if((state & SetDictionaryFlag) != 0)
			{
				header |= 32;
			}

			// The low five bits are zero at this point, so adding 1 to 31 fills only them and
			// makes the value a multiple of 31 without changing the level bits. For level 6 the
			// header is 30848, remainder 3, giving 30876.
			header += 31 - (header % 31);
			pending.WriteShortMSB(header);

			if((state & SetDictionaryFlag) != 0)
			{
				int checksum = engine.Adler;
				engine.ResetAdler();
				pending.WriteShortMSB(checksum >> 16);
				pending.WriteShortMSB(checksum & 0xffff);
			}

			// Keeps any flush or finish request made before the first call.
			state = BusyState | (state & (FlushingFlag | FinishingFlag));
		}

		while(true)
		{
			int written = pending.Flush(output, offset, length);
			offset += written;

			length -= written;

			if(length == 0 || state == FinishedState)
			{
				break;
			}

			if(engine.Deflate((state & FlushingFlag) != 0, (state & FinishingFlag) != 0))
			{
				continue;
			}

			// Without a flush or finish request the engine has nothing more to emit, so the call
			// returns the bytes written so far and waits for input.
			if(state == BusyState)
			{
				return requested - length;
			}

			if(state == FlushingState)
			{
				if(level != 0)
				{
					// Writes 10-bit groups until the bits needed to reach a byte boundary plus 8
					// are covered. With BitCount 3, (-3)&7 is 5, so 13 bits take two groups.
					for(int bits = 8 + ((-pending.BitCount) & 7); bits > 0; bits -= 10)
					{
						pending.WriteBits(2, 10);
					}
				}

				state = BusyState;
			}
			else if(state == FinishingState)
			{
				pending.AlignToByte();

				if(!noHeader)
				{
					int checksum = engine.Adler;
					pending.WriteShortMSB(checksum >> 16);
					pending.WriteShortMSB(checksum & 0xffff);
				}

				// The next loop pass copies the trailer out and then stops on the finished state.
				state = FinishedState;
			}
		}

		return requested - length;
	}
}
