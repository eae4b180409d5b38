namespace Dbasic
{
	/// <summary>
	/// Any stream kept in htStreams: readers, writers and random-access files are all closed
	/// through this one type.
	/// </summary>
	public interface IStream
	{
		void Close();
	}
}
