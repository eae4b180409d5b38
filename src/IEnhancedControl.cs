namespace Dbasic
{
	/// <summary>
	/// A control that hooks one of its events to a sub while the program runs.
	/// </summary>
	public interface IEnhancedControl
	{
		void AddRunTimeEvent(string eventName, string subName);
	}
}
