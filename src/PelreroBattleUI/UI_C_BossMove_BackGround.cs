/*
 * Runs a background of repeated loop-show components. GeneratingSnake spawns one, and each spawn
 * starts the next when its Show transition reaches the NextStart label, so the chain keeps itself
 * going once started. Init removes the current children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_BossMove_BackGround : GComponent
    {
		public UI_C_Boss_17_LoopBossShow m_C_Boos_17_0;
		public UI_C_Boss_17_LoopBossShow m_C_Boos_17_1;
		public Transition m_Idel;
		public const string URL = "ui://rkteh6xhwkuk137";

		public static UI_C_BossMove_BackGround CreateInstance()
		{
			return (UI_C_BossMove_BackGround)UIPackage.CreateObject("PelreroBattleUI", "C_BossMove_BackGround");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_C_Boos_17_0 = (UI_C_Boss_17_LoopBossShow)GetChildAt(0);
			m_C_Boos_17_1 = (UI_C_Boss_17_LoopBossShow)GetChildAt(1);
			m_Idel = GetTransitionAt(0);
		}
        
		public void Init()
		{
			this.RemoveChildren();
		}
		public void GeneratingSnake()
        {
            UI_C_Boss_17_LoopBossShow snake = UI_C_Boss_17_LoopBossShow.CreateInstance();
            this.AddChild(snake);
            // The hook fires when Show reaches its NextStart label, starting the next instance
            // while this one still plays. Each instance disposes itself when its own Show
            // completes.
            snake.m_Show.SetHook("NextStart",NextStart);
            snake.m_Show.Play(() => { snake.Dispose(); });
        }

        private void NextStart()
        {
            GeneratingSnake();
        }
    }
}
