/*
 * Runs the guide panel: a main task text whose pathLength variable follows the battle, and a
 * scrolling list of tip lines that never shows the same text twice. ConstructFromXML binds the
 * children, and ConstructFromResource then empties the tip list. While the panel is visible, each
 * OnUpdate refreshes the path length. AddUniqueTips and ClearTips share m_addedTextSet with the
 * list, so the set and the list must be changed together.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using System.Collections.Generic;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_C_Guide : GButton
    {
        public Controller m_button;
        public GGraph m_n68;
        public UI_C_Guide_Tip_List m_List_GuideTip;
        public GImage m_Background;
        public UI_C_Guide_Task m_C_Guide_Task;
        public GTextField m_Text_Tip;
        public GGraph m_n69;
        public Transition m_Show;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhgrwub29n";

        /// <summary>
        /// Holds each tip text added since the last clear; the default string comparer makes it
        /// exact and case-sensitive, so "Wave" and "wave" are treated as two tips.
        /// </summary>
        private HashSet<string> m_addedTextSet = new HashSet<string>();

        public static UI_C_Guide CreateInstance()
        {
            return (UI_C_Guide)UIPackage.CreateObject("PelreroBattleUI", "C_Guide");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_n68 = (GGraph)GetChildAt(0);
            m_List_GuideTip = (UI_C_Guide_Tip_List)GetChildAt(1);
            m_Background = (GImage)GetChildAt(2);
            m_C_Guide_Task = (UI_C_Guide_Task)GetChildAt(3);
            m_Text_Tip = (GTextField)GetChildAt(4);
            m_n69 = (GGraph)GetChildAt(5);
            m_Show = GetTransitionAt(0);
            m_UpToOver = GetTransitionAt(1);
            m_OverToUp = GetTransitionAt(2);
        }

        /// <summary>
        /// The actual GList lives inside the UI_C_Guide_Tip_List child, so it can only be reached
        /// after ConstructFromXML has set m_List_GuideTip.
        /// </summary>
        GList GListTips => m_List_GuideTip.m_List_GuideTip;

        /// <summary>
        /// Counts the list's current children, which is the number of tips added since the last
        /// clear.
        /// </summary>
        public int TipsCount => GListTips.numChildren;

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            // 虽然一开始就会运行，但保险起见。
            GListTips.RemoveChildrenToPool();
        }

        protected override void OnUpdate()
        {
            // Skips the path query while hidden, so a hidden panel can show a stale length until
            // it is visible again or SetMainTip runs.
            if (visible == true)
            {
                UpdateVars();
            }

            base.OnUpdate();
        }

        private void UpdateVars()
        {
            // Writes the length of the standard path into the task text's pathLength variable and
            // applies it; if GetPathLength returns 12, that variable shows "12".
            m_C_Guide_Task.m_Text_Tip
                .SetVar("pathLength", Main.Battle.PathLogic.GetPathLength(PathTypes.Standard).ToString())
                .FlushVars();
        }

        public void Show()
        {
            // Visibility is turned on before playing so the show animation is seen from its first
            // frame.
            visible = true;
            m_Show.Play();
        }

        public void Hide()
        {
            // Runs Show backwards and sets visible to false only in the completion callback, so
            // the panel stays on screen until the reverse animation ends.
            m_Show.PlayReverse(() => visible = false);
        }

        public void SetMainTip(string text)
        {
            m_C_Guide_Task.m_Text_Tip.text = text;
            // Setting new text replaces the template, so the variables are filled again at once,
            // even when the panel is hidden.
            UpdateVars();
        }

        public void AddUniqueTips(string text)
        {
            // 防止重复添加相同的文本。
            if (m_addedTextSet.Contains(text))
            {
                return;
            }
            // The text is recorded before the item is created, so a repeated call with the same
            // string returns early and adds no second line.
            m_addedTextSet.Add(text);

            var list = GListTips;
            // Reuses a pooled item if one exists; the object made from UI_C_Guide_Tip.URL is cast
            // to UI_C_Guide_Tip so SetText can be used.
            var tip = (UI_C_Guide_Tip)list.AddItemFromPool(UI_C_Guide_Tip.URL);
            tip.SetText(text);

            // 自动滚动到最后一个。
            list.ScrollToView(list.numChildren - 1);

            // 可以让提示条悄悄长出来。
            m_List_GuideTip.m_Tip.Play();
        }

        public void ClearTips()
        {
            // Both the list and the set are cleared; clearing only the set would allow duplicate
            // lines, and clearing only the list would block texts that were removed.
            GListTips.RemoveChildrenToPool();
            m_addedTextSet.Clear();
        }
    }
}
