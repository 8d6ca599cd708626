/*
 * Keeps one pooled core HP item on screen for each core construct. Reload removes the current
 * items and adds one for every core the construct logic lists. Each item comes from a GObjectPool,
 * is added as a child and is recorded in a dictionary keyed by construct. A core's destroy and
 * after-remove events both lead to RemoveCoreHP, which detaches the item, returns it to the pool
 * and drops both subscriptions. Init and Clear pair the subscription to the battle's
 * place-construct event, and Clear also removes every item.
 */
namespace PelreroBattleUI
{
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
    using Pelrero.ConstructSystem;
    using Pelrero.Gameplay;
    using static Utility.Buffers;

    public class UI_C_CoreHP_Manager : GComponent
    {
        public const string URL = "ui://rkteh6xhq8ox15x";

        public static UI_C_CoreHP_Manager CreateInstance()
        {
            return (UI_C_CoreHP_Manager) UIPackage.CreateObject("PelreroBattleUI", "C_CoreHP_Manager");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }

        private Battle Battle
        {
            get { return Main.Battle; }
        }

        /// <summary>
        /// Maps each core construct to the item shown for it; a construct missing from this map has
        /// no item and no event subscriptions from this class.
        /// </summary>
        private Dictionary<Construct, UI_C_CoreHp_Item> m_coreHPDict = new Dictionary<Construct, UI_C_CoreHp_Item>();

        /// <summary>
        /// Creates the pool when the component is built from its resource, which must happen before
        /// AddCoreHP or RemoveCoreHP use m_pool.
        /// </summary>
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Pool_Init();
        }

        #region public method

        public void Init()
        {
            Battle.onPlaceConstruct += OnPlaceConstruct;
        }

        /// <summary>
        /// Must follow Init, because it removes the same handler that Init added.
        /// </summary>
        public void Clear()
        {
            Battle.onPlaceConstruct -= OnPlaceConstruct;
            RemoveAllCoreHP();
        }

        public void Update()
        {
            for (int i = 0; i < numChildren; i++)
            {
                var child = (UI_C_CoreHp_Item)GetChildAt(i);
            }
        }

        /// <summary>
        /// Removing everything first means calling this repeatedly does not stack items; for
        /// example, three cores give exactly three children afterwards.
        /// </summary>
        public void Reload()
        {
            RemoveAllCoreHP();
            foreach (var core in Main.Battle.ConstructLogic.Constructs.Cores)
			{
                AddCoreHP(core);
            }
        }

        #endregion

        #region private method

        private void AddCoreHP(Construct core)
        {
            var coreHp = (UI_C_CoreHp_Item)Pool_Get(UI_C_CoreHp_Item.URL);
            AddChild(coreHp);
            m_coreHPDict[core] = coreHp;
            // Both events route to the same remover, so the item goes away whether the core is
            // destroyed or removed.
            core.onDestroy += RemoveCoreHP;
            core.onAfterRemove += RemoveCoreHP;
        }

        /// <summary>
        /// Runs on whichever of the two events fires first. Unsubscribing both here stops the other
        /// event from calling it again, which would otherwise throw KeyNotFoundException on the
        /// dictionary lookup.
        /// </summary>
        private void RemoveCoreHP(Construct core)
        {
            RemoveChild(m_coreHPDict[core]);
            Pool_Return(m_coreHPDict[core]);
            m_coreHPDict.Remove(core);
            core.onDestroy -= RemoveCoreHP;
            core.onAfterRemove -= RemoveCoreHP;
        }

        private void RemoveAllCoreHP()
        {
            // Iterates a copy of the keys because RemoveCoreHP removes entries, and changing a
            // Dictionary while enumerating its Keys throws InvalidOperationException.
            using (var list = SpawnList<Construct>(m_coreHPDict.Keys))
            {
                foreach (var core in list)
                {
                    RemoveCoreHP(core);
                }
            }
        }

        private void OnPlaceConstruct(Construct construct)
        {
            if (construct?.Setting?.ConstructType != ConstructTypes.Core) return;
        }

        #endregion

        #region Pool operations

        GObjectPool m_pool;

        private void Pool_Init()
        {
            // Pooled objects are kept under this component's own transform.
            m_pool = new GObjectPool(container.cachedTransform);
        }

        private GObject Pool_Get(string url)
        {
            return m_pool.GetObject(url);
        }

        private void Pool_Return(GObject obj)
        {
            m_pool.ReturnObject(obj);
        }

        #endregion
    }
}
