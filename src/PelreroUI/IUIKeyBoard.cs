namespace PelreroUI
{
	/// <summary>
	/// Same members as PelreroBattleUI.IBattleUIKeyBoard, but it is a separate type with no
	/// relation to it.
	/// </summary>
	public interface IUIKeyBoard
	{
		void SetOn();
		void SetOff();
		void SetUnselected();
		void SetSelected();
	}
}
