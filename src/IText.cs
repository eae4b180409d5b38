namespace Dbasic
{
	/// <summary>
	/// A control whose text is read and written without knowing its kind.
	/// </summary>
	public interface IText
	{
		string Text { get; set; }
	}
}
