/*
 * A panel wrapping the next-round monster view, whose update methods pass their work to that
 * child. ConstructFromXML binds the child and four transitions by index, and ConstructFromResource
 * runs Init after the base setup. Show makes the panel visible and plays the anim transition
 * forward. Hide makes it invisible and plays the same transition reversed.
 */
using FairyGUI;

/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

namespace PelreroBattleUI
{
    public class UI_C_NextRoundPanel : GComponent
    {
        public UI_C_NextRound_Monster m_C_NextRound_Monster;
        public Transition m_Test;
        public Transition m_Anim;
        public Transition m_ShowBossHp;
        public Transition m_HideBossHp;
        public const string URL = "ui://rkteh6xhaver1l";

        public static UI_C_NextRoundPanel CreateInstance()
        {
            return (UI_C_NextRoundPanel)UIPackage.CreateObject("PelreroBattleUI", "C_NextRoundPanel");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_C_NextRound_Monster = (UI_C_NextRound_Monster)GetChildAt(0);
            m_Test = GetTransitionAt(0);
            m_Anim = GetTransitionAt(1);
            m_ShowBossHp = GetTransitionAt(2);
            m_HideBossHp = GetTransitionAt(3);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Init();
        }

        private void Init()
        {
            Btns_Init();
        }

        private void Btns_Init()
        {
        }

        public void UpdateUIMonster()
        {
            // Monster info is refreshed before the boss UI.
            m_C_NextRound_Monster.Monster_Update();
            m_C_NextRound_Monster.BossUI_Update();
        }

        public void UpdateUINextBoss()
        {
            m_C_NextRound_Monster.UpdateUINextBoss();
        }


        public void UpdateUIOwnSystemPluginEffect()
        {


        }


        public void Show()
        {
            visible = true;
            m_Anim.Play();
        }

        public void Hide()
        {
            visible = false;
            m_Anim.PlayReverse();
        }
    }
}
