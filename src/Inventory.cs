/*
 * Stores items indexed two ways: m_itemKeyDict maps each item to the key it reported when added,
 * and m_keyItemAutoDict groups items under each key. Add and Remove update both maps, then call
 * OnAfterAdd or OnAfterRemove, which pass the key's current count to the overridable OnItemUpdate
 * hook. Reset hands the object to ResetUtility, and both maps carry ResetAttribute. The nested
 * InventorySaveData writes every item through the save context and re-adds each restored item
 * through Add, so both maps and the hooks stay in step on load.
 */
using System.Linq;
using System.Collections.Generic;
using Utility;
using Utility.GameSystem.SaveSystem;
using Utility.DataStructure;

/// <summary>
/// <para> 仓库 </para>
/// </summary>
public class Inventory<TKey,TItem>:IReset,ISavable
    where TItem : IInventoryItem<TKey>, ISavable
{
    #region core
    [ResetAttribute]
    protected Dictionary<TItem, TKey> m_itemKeyDict = new Dictionary<TItem, TKey>();//索引

    [ResetAttribute]
    protected AutoSetDictionary<TKey, TItem> m_keyItemAutoDict = new AutoSetDictionary<TKey, TItem>();//主表
    #endregion


    #region func
    public int Count
    {
        get { return this.m_itemKeyDict.Count; }
    }
    public Dictionary<TKey, Set<TItem>>.KeyCollection Keys
    {
        get { return this.m_keyItemAutoDict.Keys; }
    }
    public Dictionary<TItem, TKey>.KeyCollection Items
    {
        get { return this.m_itemKeyDict.Keys; }
    }

    public virtual void Reset()
    {
        ResetUtility.Reset(this);
    }
    public virtual void Add(TItem item)
    {
        var key = item.GetKey();
        // Dictionary.Add throws on an item already present, and it runs first, so a duplicate
        // leaves the key map untouched and skips the hook.
        m_itemKeyDict.Add(item, key);
        m_keyItemAutoDict.AddItem(key, item);
        OnAfterAdd(item);
    }
    /// <summary> 移除物品 </summary>
    public virtual bool Remove(TItem item)
    {
        // Removal uses the stored key rather than a fresh GetKey call, so the item is looked up
        // under the key it was added with.
        if (!m_itemKeyDict.TryGetValue(item, out var key))
        {
            return false;
        }
        else
        {
            m_itemKeyDict.Remove(item);
            m_keyItemAutoDict.RemoveItem(key, item, true);
            OnAfterRemove(item);
            return true;
        }
    }
    /// <summary> 返回目标物品，如果没有则返回默认值 </summary>
    public TItem GetOneByKey(TKey key)
    {
        // First() takes whichever item the set enumerates first, so with several items under one
        // key the caller gets just one of them.
        var set = m_keyItemAutoDict.Get(key, false);
        if (set == null|| set.Count == 0)
        {
            return default(TItem);
        }
        else
        {
            return set.First();
        }
    }
    public int GetItemCount(TKey key)
    {
        return m_keyItemAutoDict.GetItemCount(key);
    }
    #endregion

    #region invoke
    protected virtual void OnAfterAdd(TItem item)
    {
        // The key is read again from the item here, whereas Remove uses the stored key.
        var key = item.GetKey();
        OnItemUpdate(key, m_keyItemAutoDict.GetItemCount(key));
    }
    protected virtual void OnAfterRemove(TItem item)
    {
        var key = item.GetKey();
        OnItemUpdate(key, m_keyItemAutoDict.GetItemCount(key));
    }
    protected virtual void OnItemUpdate(TKey key, int count)
    {
    }
    #endregion

    #region save
    public System.Type SaveDataType
    {
        get
        {
            return typeof(InventorySaveData);
        }
    }
    public class InventorySaveData : BaseSaveData<Inventory<TKey, TItem>>
    {
        public override bool IsValid()
        {
            // A null or empty list counts as valid; otherwise every item is checked, since &= does
            // not short-circuit, and one invalid item makes the result false.
            if (items.IsNullOrEmpty())
                return true;
            var answer = true;
            foreach (var item in this.items)
            {
                answer &= item.IsValid();
            }
            return answer;
        }

        public List<BaseSaveData> items = new List<BaseSaveData>();

        protected override void OnLoadObj(LoadContext context)
        {
            foreach (var item in items)
            {
                var new_item = context.LoadObj<TItem>(item);
                // A restored item that reports IsValid false is skipped with a warning while the
                // remaining items still load.
                if (new_item.IsValid)
                {
                    Obj.Add(new_item);
                }
                else
                {
                    UnityEngine.Debug.LogWarning($"仓库物品加载失败: {item}");
                }
            }
        }

        protected override void OnSaveData(SaveContext context)
        {
            // Clearing first keeps repeated saves from appending to entries written by an earlier
            // save.
            items.Clear();
            foreach (var item in Obj.Items)
            {
                items.Add(context.SaveData(item));
            }
        }
    }
    #endregion
}
