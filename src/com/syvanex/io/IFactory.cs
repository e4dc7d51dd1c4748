namespace com.syvanex.io
{
	/// <summary>
	/// Creates a blank protocol of one type; each protocol's nested Factory implements it and
	/// CodecManager keeps one per PROTOCOL_TYPE.
	/// </summary>
	public interface IFactory
	{
		xio.Protocol Create();
	}
}
