/*
 * Drives the floating tip that explains why a building cannot be placed at the cursor. Callers
 * show or hide it with its two transitions, move it to the mouse with SetPosition, and fill its
 * text with SetContent. SetContent maps each Map.BuildTestResults value to a localized string from
 * the Misc table. Hide keeps the component visible until its transition ends, and SetPosition cuts
 * that fade short if the tip is moved again.
 */
using System;
using FairyGUI;
using FairyGUI.Utils;
using static Pelrero.Gameplay.Map;

namespace PelreroBattleUI
{
    public class UI_C_PlaceTip : GComponent
    {
        public GImage m_n0;
        public GTextField m_Text_Tip;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhcbxqb296";

        public static UI_C_PlaceTip CreateInstance()
        {
            return (UI_C_PlaceTip)UIPackage.CreateObject("PelreroBattleUI", "C_PlaceTip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_n0 = (GImage)(GetChildAt(0));
            m_Text_Tip = (GTextField)(GetChildAt(1));
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
        }

        public void Show()
        {
            // The component must be visible before the show transition plays.
            visible = true;
            m_Show.Play();
        }

        public void Hide()
        {
            // Visibility drops only in the completion callback, after the hide transition has
            // finished.
            m_Hide.Play(() => { visible = false; });
        }

        public void SetPosition()
        {
            // FairyGUI's default Stop does not run the completion callback, so visibility is
            // cleared here by hand, doing what the callback would have done.
            if (m_Hide.playing)
            {
                m_Hide.Stop();
                visible = false;
            }

            UnityEngine.Vector3 pos = UnityEngine.Input.mousePosition;
            // Unity's mouse position counts y upward from the bottom of the screen, while FairyGUI
            // counts downward from the top. On a 1080-pixel screen, a mouse y of 1000 becomes 80.
            pos.y = UnityEngine.Screen.height - pos.y;
            // The flipped screen point is converted into GRoot's local space before being assigned
            // as the tip's position.
            position = GRoot.inst.GlobalToLocal(pos);
        }

        public void SetContent(BuildTestResults result)
        {
            string content = string.Empty;
            switch (result)
            {
                case BuildTestResults.Unknown:
                    content = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", "Unknown", "Name");
                    break;
                case BuildTestResults.OutOfMap:
                    content = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", "OutOfMap", "Name");
                    break;
                case BuildTestResults.Blocked:
                    content = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", "Blocked", "Name");
                    break;
                case BuildTestResults.InvalidFoundation:
                    content = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", "InvalidFoundation", "Name");
                    break;
                // A placeable result leaves content empty, which clears the tip text.
                case BuildTestResults.CanBuild:
                    break;
                case BuildTestResults.FloorFullyOverlapped:
                    content = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", "FloorFullyOverlapped", "Name");
                    break;
                case BuildTestResults.FloorPartialOverlapped:
                    content = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", "FloorPartialOverlapped", "Name");
                    break;
                case BuildTestResults.ExceedMapHeightLimit:
                    content = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", "ExceedMapHeightLimit", "Name");
                    break;
                case BuildTestResults.DisableBySetting:
                    content = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", "DisableBySetting", "Name");
                    break;
                default:
                    // Any result value not listed above throws before the text is touched.
                    throw new ArgumentOutOfRangeException(nameof(result), result, null);
            }

            m_Text_Tip.text = content;
        }
    }
}
