/*
 * Pooled list view that owns a UI_C_BaseList widget, exposes its confirm and cancel click
 * listeners and adds item widgets as children. SelectedItems is kept by AddSelectedItem and
 * RemoveSelectedItem, separately from the items' own IsSelect flags.
 */
using FairyGUI;
using System.Collections.Generic;
using UIPackage_Main;
using UnityEngine;
using Utility.PoolSystem;

namespace Pelrero.Gameplay
{
	public class BaseList<TBaseItem> : IPoolItem where TBaseItem : BaseItem
	{
		public UI_C_BaseList UI_BaseList { get; } = UI_C_BaseList.CreateInstance();

		public EventListener OnClickConfirm { get { return UI_BaseList.m_Btn_Confirm.onClick; } }
		public EventListener OnClickCancel { get { return UI_BaseList.m_Btn_Cancel.onClick; } }


		public List<TBaseItem> SelectedItems { get; } = new List<TBaseItem>();

		/// <summary>
		/// Clearing both click listeners keeps handlers from an earlier use from firing on the
		/// recycled list.
		/// </summary>
		public virtual void OnDespawn(PoolEventContext context)
		{
			SelectedItems.Clear();
			OnClickConfirm.Clear();
			OnClickCancel.Clear();
			UI_BaseList.Reset();
		}

		public virtual void OnSpawn(PoolEventContext context)
		{
		}

		public void Show()
		{
			UI_BaseList.Show();
		}

		public void Hide()
		{
			UI_BaseList.Hide();
		}

		#region Selection

		public void AddSelectedItem(TBaseItem item)
		{
			// No duplicate check; adding an item twice needs two removals.
			SelectedItems.Add(item);
		}

		public void RemoveSelectedItem(TBaseItem item)
		{
			SelectedItems.Remove(item);
		}

		#endregion

		public void AddItem(TBaseItem item)
		{
            UI_BaseList.m_List.AddChild(item.UI_BaseItem);
		}
	}
}
