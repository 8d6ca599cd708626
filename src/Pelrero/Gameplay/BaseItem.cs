/*
 * Pooled list entry wrapping one UI_C_BaseItem created per instance. Setting IsSelect stores the
 * flag and switches the widget colour. Despawn resets the widget and clears selection, so a reused
 * entry starts unselected.
 */
using FairyGUI;
using UIPackage_Main;
using UnityEngine;
using Utility.PoolSystem;

namespace Pelrero.Gameplay
{
	public class BaseItem : IPoolItem
	{
		public UI_C_BaseItem UI_BaseItem { get; } = UI_C_BaseItem.CreateInstance();

		private bool m_isSelect;
		public bool IsSelect
		{
			get
			{
				return m_isSelect;
			}
			set
			{
				m_isSelect = value;
				if(value)
				{
                    UI_BaseItem.SetColorSelected();
				}
				else
				{
				    UI_BaseItem.SetColorDefault();
				}
			}
		}

		public virtual void OnDespawn(PoolEventContext context)
		{
			UI_BaseItem.Reset();
			IsSelect = false;
		}

		public virtual void OnSpawn(PoolEventContext context)
		{
		}

		public void AddRightClickCallback(EventCallback0 callback)
		{
			UI_BaseItem.onRightClick.Add(callback);
		}
	}
}
