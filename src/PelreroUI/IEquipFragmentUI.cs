/*
 * The UI slot for an equipment fragment: assign it and read it back, toggle selection, and choose
 * a color by integer index.
 */
using Pelrero.FragmentSystem;
namespace PelreroUI
{
	public interface IEquipFragmentUI
	{
		EquipmentFragment Fragment { get; }

		void SetFragment(EquipmentFragment fragment);
		void SetSelected(bool selected);
		void SetColor(int index);
	}
}
