/*
 * Shows one boss wave in the strip of upcoming bosses. Each time the entry is added to the stage
 * it resets to the live state, which matters because entries come from a pool and may still carry
 * State_Die. SetRestWave chooses between the defeated state, the under-attack animation and a
 * two-digit countdown of remaining waves.
 */
using FairyGUI;
using Pelrero.MonsterSystem;

namespace PelreroBattleUI
{
    public class UI_C_NextRound_Monster_BossShow : GButton
    {
        public Controller m_button;
        public Controller m_State;
        public GGraph m_Img_BackGround;
        public GLoader m_Loader_Boss;
        public GTextField m_Text_Round;
        public GTextField m_Label_1;
        public GTextField m_Label_2;
        public GTextField m_Text_UnderAtk;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToSelectedOver;
        public Transition m_SelectedOverToDown;
        public Transition m_DownToSelectedOver;
        public Transition m_SelectedOverToOver;
        public Transition m_DownToUp;
        public Transition m_UnderAtk;
        public Transition m_Die;
        public Transition m_Live;
        public const string URL = "ui://rkteh6xhf39i15y";

        public const int State_Live = 0;
        public const int State_Die = 1;

        public static UI_C_NextRound_Monster_BossShow CreateInstance()
        {
            return (UI_C_NextRound_Monster_BossShow)UIPackage.CreateObject("PelreroBattleUI", "C_NextRound_Monster_BossShow");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = base.GetControllerAt(0);
            m_State = base.GetControllerAt(1);
            m_Img_BackGround = (GGraph)base.GetChildAt(0);
            m_Loader_Boss = (GLoader)base.GetChildAt(1);
            m_Text_Round = (GTextField)base.GetChildAt(2);
            m_Label_1 = (GTextField)base.GetChildAt(3);
            m_Label_2 = (GTextField)base.GetChildAt(4);
            m_Text_UnderAtk = (GTextField)base.GetChildAt(5);
            m_UpToOver = base.GetTransitionAt(0);
            m_OverToUp = base.GetTransitionAt(1);
            m_OverToSelectedOver = base.GetTransitionAt(2);
            m_SelectedOverToDown = base.GetTransitionAt(3);
            m_DownToSelectedOver = base.GetTransitionAt(4);
            m_SelectedOverToOver = base.GetTransitionAt(5);
            m_DownToUp = base.GetTransitionAt(6);
            m_UnderAtk = base.GetTransitionAt(7);
            m_Die = base.GetTransitionAt(8);
            m_Live = base.GetTransitionAt(9);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            // Clearing first leaves this as the only added-to-stage handler. Play followed by
            // Stop(true, false) puts Live at its end state without running the animation through.
            onAddedToStage.Clear();
            onAddedToStage.Add(() =>
            {
                m_State.SetSelectedIndex(State_Live);
                m_Live.Play();
                m_Live.Stop(true, false);
            });
        }

        public void SetBoss(MonsterSetting setting)
        {
            m_Loader_Boss.url = Pelrero.ResourceManager.Inst.GetTextureUrl(setting.Icon);
        }

        /// <summary>
        /// A negative value sets the defeated state, and 0 plays the under-attack transition
        /// without touching the round text. A positive value is written with two digits, so 3 shows
        /// "03" and 12 shows "12".
        /// </summary>
        public void SetRestWave(int restWave)
        {
            if (restWave < 0)
            {
                SetDefeated();
            }
            else
            if (restWave == 0)
            {
                m_UnderAtk.Play();
            }
            else
            {
                m_Text_Round.text = restWave.ToString("00");
            }
        }

        /// <summary>
        /// The button controller moves through pages 2, 3 and 1, with selected set to true after
        /// the first, ending on page 1.
        /// </summary>
        public void Unfold()
        {
            m_button.SetSelectedIndex(2);
            selected = true;
            m_button.SetSelectedIndex(3);
            m_button.SetSelectedIndex(1);
        }

        public void SetDefeated()
        {
            m_State.selectedIndex = State_Die;
        }

        public void SetAlive()
        {
            m_State.selectedIndex = State_Live;
        }
    }
}
