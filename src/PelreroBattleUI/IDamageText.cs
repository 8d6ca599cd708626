/*
 * Damage number display built on FairyGUI. It takes a value, position and scale, and GetHide
 * returns the hide Transition for the caller to play.
 */
using FairyGUI;
using UnityEngine;
namespace PelreroBattleUI
{
	public interface IDamageText
	{
		Transition GetHide();
		void SetDamage(double value);
		void SetPosition(Vector3 position);
		void SetScale(float ratio);
		void UpdatePosition();
	}
}
