/*
 * Lottery card view: a settable 2D grid index, a FairyGUI item list, the item resource URL and an
 * opening transition.
 */
using FairyGUI;
using UnityEngine;
namespace PelreroUI
{
	public interface ILottery_Card
	{
		Vector2Int Index { get; set; }

		GList List_Item { get; }

		string ItemURL { get; }

		Transition Transition_Open { get; }
	}
}
