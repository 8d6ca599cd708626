/*
 * Base for pooled, savable fragments that hold an ordered list of TItem and are keyed by a Guid.
 * The Guid is assigned on pool spawn and cleared to Guid.Empty on despawn. Life time is changed
 * through LifeTime_Set and LifeTime_Add, and the fragment counts as expired at zero or below. The
 * nested save data copies id, expiry battle number, life time and items out of the fragment and
 * back in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility;
using Utility.GameSystem.SaveSystem;
using Utility.PoolSystem;

namespace Pelrero.FragmentSystem
{
	public abstract class Fragment<TItem>
		: IInventoryItem<Guid>
		, ISavable
		, IPoolItem
	{
		public class FragmentSaveData : BaseSaveData<Fragment<TItem>>
		{
			public Guid id;
			public int expireBattleNumber;
			public int lifeTime;
			public List<TItem> items = new List<TItem>();

			public override bool IsValid()
			{
				return id != Guid.Empty;
			}
			protected override void OnLoadObj(LoadContext context)
			{
				Obj.id = id;
				Obj.expireBattleNumber = expireBattleNumber;
				Obj.lifeTime = lifeTime;
				
				foreach (var item in items)
				{
					Obj.Add(item);
				}
			}

			protected override void OnSaveData(SaveContext context)
			{
				if(Obj.id == Guid.Empty)
				{
					Debug.LogWarning("碎片Id不正确");
				}
				id = Obj.id;
				expireBattleNumber = Obj.expireBattleNumber;
				lifeTime = Obj.lifeTime;
				// The saved list is replaced, not appended to, so repeated saves do not duplicate
				// items.
				items.ClearAndAdd(Obj.Items);
			}
		}

		#region General

		[Reset]
		protected List<TItem> items = new List<TItem>();

		/// <summary>
		/// 碎片Id
		/// </summary>
		protected Guid id;
		public Guid Id => id;
		public IReadOnlyList<TItem> Items => items;
		public int Length => Items.Count;

		#endregion
		[Reset]
		protected int expireBattleNumber;
		[Reset]
		protected int lifeTime;
		public int LifeTime => lifeTime;
		public bool IsExpired => lifeTime <= 0;
		/// <summary>
		/// All four must hold: a non-empty id, life time above zero, at least one item and no
		/// default entry. For example, life time 1 with one non-default item passes, while life
		/// time 0 fails.
		/// </summary>
		public bool IsValid => id != Guid.Empty && !IsExpired && Length != 0 && !Items.Contains(default(TItem));

		public Type SaveDataType => typeof(FragmentSaveData);

		public void OnSpawn(PoolEventContext context)
		{
			id = Guid.NewGuid();
		}

		public void OnDespawn(PoolEventContext context)
		{
			id = Guid.Empty;
		}

		public Guid GetKey()
		{
			return id;
		}

		public void Add(TItem item)
		{
			items.Add(item);
		}

		/// <summary>
		/// Throws when the item is absent. With duplicates, only the first equal entry is removed.
		/// </summary>
		public void Remove(TItem item)
		{
			if (!items.Remove(item))
			{
				throw new System.Exception("Item not exist.");
			}
		}

		public void LifeTime_Set(int val)
		{
			lifeTime = val;
		}

		public void LifeTime_Add(int delta)
		{
			lifeTime += delta;
		}

	}
}
