// Drag and drop with a component as the dragged picture (equipment fragments in C_Level_Equip); missing from the sources, written from this game's callers.
using FairyGUI;
using Pelrero.FragmentSystem;

namespace PelreroUI
{
    /// <summary>
    /// 与FairyGUI的DragDropManager相同（携带数据，放下时交给鼠标下的物体的onDrop），但拖动的是一个组件替身
    /// </summary>
    public class ComponentDragDropManager
    {
        private static ComponentDragDropManager m_inst;

        /// <summary>
        /// Created on first use and shared by every caller.
        /// </summary>
        public static ComponentDragDropManager inst => m_inst ??= new ComponentDragDropManager();

        private GObject m_standin;

        /// <summary>
        /// Each of the four setters builds a different fragment component and passes it to
        /// SetStandin along with the fragment and its color.
        /// </summary>
        public void SetStandin_EquipFragment_1(EquipmentFragment fragment, int colorIndex) => SetStandin(UI_C_EquipFragment_1.CreateInstance(), fragment, colorIndex);

        public void SetStandin_EquipFragment_2(EquipmentFragment fragment, int colorIndex) => SetStandin(UI_C_EquipFragment_2.CreateInstance(), fragment, colorIndex);

        public void SetStandin_EquipFragment_3(EquipmentFragment fragment, int colorIndex) => SetStandin(UI_C_EquipFragment_3.CreateInstance(), fragment, colorIndex);

        public void SetStandin_EquipFragment_4(EquipmentFragment fragment, int colorIndex) => SetStandin(UI_C_EquipFragment_4.CreateInstance(), fragment, colorIndex);

        private void SetStandin(IEquipFragmentUI standin, EquipmentFragment fragment, int colorIndex)
        {
            standin.SetFragment(fragment);
            standin.SetColor(colorIndex);
            m_standin?.Dispose();
            m_standin = (GObject)standin;
            // Not touchable, so it never catches the pointer and the drop reaches the object under
            // the mouse.
            m_standin.touchable = false;
        }

        /// <summary> 开始拖动source（owner中的物体）的数据，替身跟随拖动代理直到放下 </summary>
        public void StartDrag(GObject source, GComponent owner, object sourceData)
        {
            var agent = DragDropManager.inst.dragAgent;
            DragDropManager.inst.StartDrag(source, null, sourceData);
            m_standin.position = agent.position;
            GRoot.inst.AddChild(m_standin);
            // These handlers are added on every drag and removed in EndDrag, so they don't pile up
            // over repeated drags.
            agent.onDragMove.Add(FollowAgent);
            agent.onDragEnd.Add(EndDrag);
        }

        private void FollowAgent()
        {
            m_standin.position = DragDropManager.inst.dragAgent.position;
        }

        private void EndDrag()
        {
            var agent = DragDropManager.inst.dragAgent;
            agent.onDragMove.Remove(FollowAgent);
            agent.onDragEnd.Remove(EndDrag);
            m_standin.RemoveFromParent();
        }
    }
}
