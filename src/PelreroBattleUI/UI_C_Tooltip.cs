/*
 * Shows a tooltip near the mouse whose title and body come from the "Tooltip" localization table,
 * looked up by object name. SetTooltip places it just below the cursor, calls AdjustPosition to
 * keep it inside the root view, and then fills both texts. The SetVar helpers fill template
 * variables in the text afterwards.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using System;
    using UnityEngine;
    using Utility.GameSystem.LocalizationSystem;

    public class UI_C_Tooltip : GComponent
    {
        public GGraph m_n0;
        public GTextField m_Text_ToolTip_Title;
        public GTextField m_Text_ToolTip;
        public const string URL = "ui://rkteh6xhu2lbb1zu";

        public static UI_C_Tooltip CreateInstance()
        {
            return (UI_C_Tooltip) UIPackage.CreateObject("PelreroBattleUI", "C_Tooltip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n0 = (GGraph) base.GetChildAt(0);
            this.m_Text_ToolTip_Title = (GTextField) base.GetChildAt(1);
            this.m_Text_ToolTip = (GTextField) base.GetChildAt(2);
        }

        public void SetTooltip(string objName)
        {
            // Unity's mouse y counts up from the bottom, so it is flipped to count down from the
            // top and then moved 48 pixels lower: on a 1080-pixel screen with mouse y at 300, the
            // point lands at 828.
            Vector2 vec = new Vector2(Input.mousePosition.x, (Screen.height - Input.mousePosition.y) + 48f);
            base.position = GRoot.inst.GlobalToLocal(vec);
            this.AdjustPosition();
            this.m_Text_ToolTip_Title.text = this.GetTitle(objName);
            this.m_Text_ToolTip.text = this.GetContent(objName);
        }

        public void AdjustPosition()
        {
            float minY = 0f;
            // X is clamped to the range from 0 to root width minus tooltip width: with a root
            // width of 1920, a tooltip width of 400 and x at 1700, x becomes 1520. If the tooltip
            // is wider than the root, Min runs last and gives a negative x.
            float maxY = GRoot.inst.height - base.height;
            float minX = 0f;
            float maxX = GRoot.inst.width - base.width;
            float resultX = Math.Max(base.position.x, minX);
            resultX = Math.Min(resultX, maxX);
            float resultY = Math.Max(base.position.y, minY);
            // A tooltip that would run past the bottom flips above the cursor instead: with a
            // screen height of 1080, mouse y at 100 and a tooltip height of 200, it sits at 780
            // before conversion. This flipped value is not clamped again.
            if (resultY > maxY)
            {
                resultY = GRoot.inst.GlobalToLocal(new Vector2(0f, (Screen.height - Input.mousePosition.y) - base.height)).y;
            }
            base.position = new Vector2(resultX, resultY);
        }

        public string GetTitle(string key)
        {
            return LocalizationCenter.GetText("Tooltip", key, "Title");
        }

        public string GetContent(string key)
        {
            return LocalizationCenter.GetText("Tooltip", key, "Instruction");
        }

        public string GetOverTime(string key)
        {
            return LocalizationCenter.GetText("Tooltip", key, "OverTime");
        }

        public void SetVar_Title(string name, string value)
        {
            // FlushVars applies the variable so the text is rebuilt right away.
            this.m_Text_ToolTip_Title.SetVar(name, value).FlushVars();
        }

        public void SetVar_Content(string name, string value)
        {
            this.m_Text_ToolTip.SetVar(name, value).FlushVars();
        }
    }
}
