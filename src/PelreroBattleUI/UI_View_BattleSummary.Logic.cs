/*
 * Runs the end-of-battle summary screen as a per-frame state machine that counts the reward up in
 * stages. SetSummary picks the win or loss layout, shows the view and takes the reward factors
 * from the current Battle. From then on OnUpdate calls TimeLine each frame. Each PhaseN state
 * ramps one displayed value toward its target, and each AfterPhaseN state snaps that value to its
 * exact target and starts the next Show transition, whose completion callback moves on to the next
 * PhaseN. The shared fields hold the targets and the animated current values, and the award text
 * is rebuilt from them at every step.
 */
using FairyGUI;
using System;
using UnityEngine;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public partial class UI_View_BattleSummary : GComponent
    {
        /// <summary>
        /// Reads Main.Battle on every access rather than caching it, so Init sees whichever battle
        /// is current when it runs.
        /// </summary>
        private Battle Battle => Main.Battle;

        /// <summary>
        /// Resets the state to Before and plays m_Show_0. Its completion callback Phase_1_Start is
        /// what starts the count-up, so nothing animates until that transition finishes.
        /// </summary>
        public void Show()
        {
            phase = Phase.Before;
            m_Init.Play();
            visible = true;
            m_Show_0.Play(Phase_1_Start);
            Debug.Log("开始结算");
        }

        public void Init()
        {
            // The number of passed waves is both the bar target for Phase1 and the input to the
            // wave factor.
            finishWaveNumber = Battle.Statistic_GetLevel("Battle_Sum_PassedWaveNumber_Base");

            waveFactor = Battle.CalWaveFactor((int)finishWaveNumber);
            difficultyFactor = Battle.CalDifficultyFactor(Battle.Difficulty_LevelFull);
            lotteryFactor = Battle.CalLotteryFactor();
            tempFactor = Battle.CalTempFactor();
            // The endless reward is what is left of the battle's total once the product of the
            // four factors is taken out, so the final award set in AdjustPhase5 equals
            // VarCoinReward_Total. For example, a total of 500 with a product of 360 leaves 140.
            endlessVarcoin = Battle.VarCoinReward_Total - waveFactor * difficultyFactor * lotteryFactor * tempFactor;

            // Start the bar and the award text at zero so the Phase1 count-up begins from empty.
            m_n35.m_Bar_Level.value = 0;
            m_Text_Award.SetVar("val", "0").FlushVars();
        }

        public void Hide()
        {
            visible = false;
        }

        /// <summary>
        /// Index 0 of the m_Type controller is the win layout and index 1 the loss layout.
        /// </summary>
        public void SetWin(bool isWin)
        {
            if (isWin == true)
            {
                m_Type.selectedIndex = 0;
            }
            else
            {
                m_Type.selectedIndex = 1;
            }
        }

        public void SetSummary()
        {
            SetWin(Main.Game.BattleResult.isWin);

            // Show runs before Init, but both finish within this call, so the targets are set
            // before the first OnUpdate tick can reach Phase1.
            Show();
            Init();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // TimeLine runs before the click check, so a click while in Phase6 reaches ClickToExit
            // in the same frame.
            TimeLine();

            // A left or right click in any state jumps every stage to its final value. Play
            // followed at once by Stop brings each Show transition to its end, and the Adjust
            // calls snap the counters and the award text.
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) == true)
            {
                m_Show_0.Play();
                m_Show_0.Stop();

                m_Show_1.Play();
                m_Show_1.Stop();

                m_Show_2.Play();
                m_Show_2.Stop();

                m_Show_3.Play();
                m_Show_3.Stop();

                m_Show_4.Play();
                m_Show_4.Stop();

                m_Show_5.Play();
                m_Show_5.Stop();

                AdjustPhase1();
                SetDifficulty();
                AdjustPhase2();
                SetLevel();
                AdjustPhase3();
                AdjustPhase4();
                // The state is left at Phase5 rather than past it, so the endless counter still
                // ramps up, and AfterPhase5 then plays m_Show_6.
                phase = Phase.Phase5;
            }
        }

        private void TimeLine()
        {
            // A PhaseN state ticks one counter per frame until it reaches its target. An
            // AfterPhaseN state repeats every frame until the next transition's completion
            // callback changes the state.
            switch (phase)
            {
                default: break;
                case Phase.Phase1: ProgressBar_Play(10); break;
                case Phase.AfterPhase1:
                    AdjustPhase1();

                    SetDifficulty();

                    // The playing check keeps the transition from restarting on every frame spent
                    // waiting in AfterPhase1. The later After states use the same guard.
                    if (m_Show_2.playing == false)
                    {
                        m_Show_2.Play(Phase_2_Start);
                    }
                    break;
                case Phase.Phase2: SetDifficultyFactor(); break;
                case Phase.AfterPhase2:
                    AdjustPhase2();
                    SetLevel();

                    if (m_Show_3.playing == false)
                    {
                        m_Show_3.Play(Phase_3_Start);
                    }
                    break;
                case Phase.Phase3: SetLevelValue(); break;
                case Phase.AfterPhase3:
                    AdjustPhase3();

                    if (m_Show_4.playing == false)
                    {
                        m_Show_4.Play(Phase_4_Start);
                    }
                    break;
                case Phase.Phase4: SetTempFactor(); break;
                case Phase.AfterPhase4:
                    AdjustPhase4();

                    if (m_Show_5.playing == false)
                    {
                        m_Show_5.Play(Phase_5_Start);
                    }
                    break;
                case Phase.Phase5: SetEndlessVarcoin(); break;
                case Phase.AfterPhase5:
                    AdjustPhase5();

                    if (m_Show_6.playing == false)
                    {
                        m_Show_6.Play(Phase_6_Start);
                    }
                    break;
                case Phase.Phase6: ClickToExit(); break;
            }
        }

        private enum Phase
        {
            Before, Phase1, AfterPhase1,
            Phase2, AfterPhase2,
            Phase3, AfterPhase3,
            Phase4, AfterPhase4,
            Phase5, AfterPhase5,
            Phase6
        }

        public void Phase_1_Start()
        {
            phase = Phase.Phase1;
        }

        /// <summary>
        /// Advances the bar by speed waves per second, scaled by frame time; with speed 10 and 20
        /// waves the bar fills in about two seconds. Once the bar's value reaches finishWaveNumber,
        /// it is clamped there and the state moves to AfterPhase1.
        /// </summary>
        public void ProgressBar_Play(float speed)
        {
            var _wave = m_n35.m_Bar_Level.value;
            if (_wave < finishWaveNumber)
            {
                _wave += speed * Time.deltaTime;

                m_n35.m_Bar_Level.TweenValue(_wave, 0.01f);
            }
            else
            {
                _wave = finishWaveNumber;
                m_n35.m_Bar_Level.value = _wave;
                phase = Phase.AfterPhase1;
            }

            // The award text follows the bar's fractional value, so it counts up along with the
            // bar.
            SetReward_Phase1((float)_wave);
        }

        /// <summary>
        /// Counts each wave once, waves past the 7th a second time and waves past the 17th a third
        /// time. Wave 20 gives (20 + 13 + 3) × 10 = 360, and wave 5 gives 50. ToString("0") rounds
        /// mid-animation fractions for display.
        /// </summary>
        public void SetReward_Phase1(float wave)
        {
            // 每关10精粹
            currentAward = (wave + Math.Max(0, wave - 7) + Math.Max(0, wave - 17)) * 10;
            m_Text_Award.SetVar("val", currentAward.ToString("0")).FlushVars();
        }

        private void AdjustPhase1()
        {
            // Snaps to the exact targets. From here on the award shown is waveFactor itself, not
            // the per-wave formula above.
            m_n35.m_Bar_Level.value = finishWaveNumber;
            currentAward = waveFactor;
            m_Text_Award.SetVar("val", currentAward.ToString("0")).FlushVars();
        }

        public void Phase_2_Start()
        {
            phase = Phase.Phase2;
        }

        public void SetDifficulty()
        {
            var difficultyName = Main.Game.DifficultyCurrent.Setting.GetLocalName();
            m_Text_Difficulty.text = difficultyName;
        }

        /// <summary>
        /// currentLevel starts at 1 and grows by half the target per second, so it reaches any
        /// target above 1 in under two seconds; a target of 4 takes 1.5 seconds. A target at or
        /// below 1 is clamped on the first tick, and the state moves on at once.
        /// </summary>
        public void SetDifficultyFactor()
        {
            if (currentLevel < difficultyFactor)
            {
                currentLevel += difficultyFactor / 2 * Time.deltaTime;
            }

            if (currentLevel >= difficultyFactor)
            {
                currentLevel = difficultyFactor;
                phase = Phase.AfterPhase2;
            }

            m_Text_Difficulty_Value.text = $"×{currentLevel.ToString("0")}";
            SetReward_Phase2();
        }

        public void SetReward_Phase2()
        {
            // Shows waveFactor times the ramping multiplier; currentAward itself is set only in
            // AdjustPhase2.
            m_Text_Award.SetVar("val", (waveFactor * currentLevel).ToString("0")).FlushVars();
        }

        private void AdjustPhase2()
        {
            currentAward = waveFactor * difficultyFactor;
            m_Text_Award.SetVar("val", currentAward.ToString("0")).FlushVars();
            currentLevel = difficultyFactor;
            m_Text_Difficulty_Value.text = $"×{currentLevel.ToString("0")}";
        }

        public void Phase_3_Start()
        {
            phase = Phase.Phase3;
        }

        public void SetLevel()
        {
            m_Text_Level.text = "LV" + Main.FragmentLottery.LotteryLevel.ToString();
        }

        /// <summary>
        /// The same ramp as SetDifficultyFactor, applied to the lottery multiplier.
        /// </summary>
        public void SetLevelValue()
        {
            if (currentLotteryFactor < lotteryFactor)
            {
                currentLotteryFactor += lotteryFactor / 2 * Time.deltaTime;
            }

            if (currentLotteryFactor >= lotteryFactor)
            {
                currentLotteryFactor = lotteryFactor;
                phase = Phase.AfterPhase3;
            }

            m_Text_Level_Value.text = $"×{currentLotteryFactor.ToString("0")}";
            SetReward_Phase3();
        }

        private void SetReward_Phase3()
        {
            currentAward = waveFactor * difficultyFactor * currentLotteryFactor;
            m_Text_Award.SetVar("val", currentAward.ToString("0")).FlushVars();
        }

        private void AdjustPhase3()
        {
            currentLotteryFactor = lotteryFactor;
            m_Text_Level_Value.text = $"×{currentLotteryFactor.ToString("0")}";
            currentAward = waveFactor * difficultyFactor * lotteryFactor;
            m_Text_Award.SetVar("val", currentAward.ToString("0")).FlushVars();
        }

        private void Phase_4_Start()
        {
            phase = Phase.Phase4;
        }

        /// <summary>
        /// The same ramp for the temp multiplier; its text goes to the field inside m_List_Temp.
        /// </summary>
        private void SetTempFactor()
        {
            if (currentTempFactor < tempFactor)
            {
                currentTempFactor += tempFactor / 2 * Time.deltaTime;
            }

            if (currentTempFactor >= tempFactor)
            {
                currentTempFactor = tempFactor;
                phase = Phase.AfterPhase4;
            }

            m_List_Temp.m_Text_.SetVar("val", currentTempFactor.ToString("0")).FlushVars();
            SetReward_Phase4();
        }

        private void SetReward_Phase4()
        {
            currentAward = waveFactor * difficultyFactor * lotteryFactor * currentTempFactor;
            m_Text_Award.SetVar("val", currentAward.ToString("0")).FlushVars();
        }

        private void AdjustPhase4()
        {
            currentTempFactor = tempFactor;
            m_List_Temp.m_Text_.SetVar("val", currentTempFactor.ToString("0")).FlushVars();
            currentAward = waveFactor * difficultyFactor * lotteryFactor * tempFactor;
            m_Text_Award.SetVar("val", currentAward.ToString("0")).FlushVars();
        }

        private void Phase_5_Start()
        {
            phase = Phase.Phase5;
        }

        /// <summary>
        /// Unlike the multipliers, this counter starts at 0 and is added to the award rather than
        /// multiplied. An endlessVarcoin of 0 or less is reached on the first tick.
        /// </summary>
        private void SetEndlessVarcoin()
        {
            if (currentEndlessVarcoin < endlessVarcoin)
            {
                currentEndlessVarcoin += endlessVarcoin / 2 * Time.deltaTime;
            }

            if (currentEndlessVarcoin >= endlessVarcoin)
            {
                currentEndlessVarcoin = endlessVarcoin;
                phase = Phase.AfterPhase5;
            }

            m_List_Endless.m_Text_.SetVar("val", currentEndlessVarcoin.ToString("0")).FlushVars();
            SetReward_Phase5();
        }

        private void SetReward_Phase5()
        {
            // The displayed award is the product of the four factors plus the endless amount
            // counted so far.
            currentAward = waveFactor * difficultyFactor * lotteryFactor * tempFactor + currentEndlessVarcoin;
            m_Text_Award.SetVar("val", currentAward.ToString("0")).FlushVars();
        }

        private void AdjustPhase5()
        {
            currentEndlessVarcoin = endlessVarcoin;
            m_List_Endless.m_Text_.SetVar("val", currentEndlessVarcoin.ToString("0")).FlushVars();
            currentAward = waveFactor * difficultyFactor * lotteryFactor * tempFactor + endlessVarcoin;
            m_Text_Award.SetVar("val", currentAward.ToString("0")).FlushVars();
        }

        private void Phase_6_Start()
        {
            phase = Phase.Phase6;
        }

        /// <summary>
        /// Returns to the menu on a left or right button press. It is reached only in Phase6, after
        /// m_Show_6 has finished.
        /// </summary>
        private void ClickToExit()
        {
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) == true)
            {
                Main.Inst.Battle_MoveToMenu();
            }
        }


        private Phase phase;
        private double currentAward;
        /// <summary>
        /// The multiplier counters start at 1, the neutral value, so each ×N text counts up from
        /// ×1.
        /// </summary>
        private double currentLevel = 1;
        private double currentLotteryFactor = 1;
        private double currentTempFactor = 1;
        private double finishWaveNumber;
        private double waveFactor;
        private double difficultyFactor;
        private double lotteryFactor;
        private double tempFactor;

        private double endlessVarcoin;
        /// <summary>
        /// Starts at 0 because this amount is added rather than multiplied.
        /// </summary>
        private double currentEndlessVarcoin;
    }
}
