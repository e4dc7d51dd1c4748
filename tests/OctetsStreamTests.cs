/*
 * Checks that OctetsStream reads back what it wrote: compact lengths at each byte width, and a run
 * of mixed fields in their order. It also checks that a read past the written bytes, or of a
 * string whose bytes were cut short, raises MarshalException instead of returning data.
 */
using System;
using com.syvanex.io;
using Xunit;

public class OctetsStreamTests
{
	/// <summary>
	/// The first three values are all-ones values of 7, 14 and 29 bits, each expected to fit its
	/// width, and -1, with all 32 bits set, is expected to need five bytes.
	/// </summary>
	[Theory]
	[InlineData(0x7F, 1)]
	[InlineData(0x3FFF, 2)]
	[InlineData(0x1FFFFFFF, 4)]
	[InlineData(-1, 5)]
	public void CompactLengthsRoundTripAtEveryWidth(int value, int width)
	{
		OctetsStream os = new OctetsStream(0).compact_uint32(value);
		Assert.Equal(width, os.size());
		Assert.Equal(value, OctetsStream.wrap(os).uncompact_uint32());
	}

	[Fact]
	public void FieldsComeBackInOrderAndReadingPastTheEndThrows()
	{
		OctetsStream os = new OctetsStream(0);
		// The fields mix widths and signs, so a read that lands one byte off shows up in the next
		// field. The string is written as utf-16 and must be read back with the same encoding.
		os.marshal(-2).marshal((short)-3).marshal(1L << 40).marshal(1.5f).marshal((byte)200)
			.marshal("名字", "utf-16").marshal(new Octets(new byte[] { 1, 2, 3 }));
		OctetsStream read = OctetsStream.wrap(os);
		Assert.Equal(-2, read.unmarshal_int());
		Assert.Equal(-3, read.unmarshal_short());
		Assert.Equal(1L << 40, read.unmarshal_long());
		Assert.Equal(1.5f, read.unmarshal_float());
		Assert.Equal(200, read.unmarshal_byte());
		Assert.Equal("名字", read.unmarshal_String("utf-16"));
		Assert.Equal(new Octets(new byte[] { 1, 2, 3 }), read.unmarshal_Octets());
		// A remain of zero shows every written byte was read, so the one more read below must
		// fail; the exception is matched by its type name.
		Assert.Equal(0, read.remain());
		Exception e = Record.Exception(() => read.unmarshal_int());
		Assert.Equal("MarshalException", e.GetType().Name);
	}

	[Fact]
	public void AStringLongerThanWhatArrivedThrowsInsteadOfReadingGarbage()
	{
		byte[] bytes = new OctetsStream(0).marshal("abcdef", "utf-16").getBytes();
		// The wrap length is one less than was written, so the string's length prefix promises a
		// byte that never arrived.
		OctetsStream cut = OctetsStream.wrap(Octets.wrap(bytes, bytes.Length - 1));
		Assert.Equal("MarshalException", Record.Exception(() => cut.unmarshal_String("utf-16")).GetType().Name);
	}
}
