/*
 * Drives background music as a tree of states: music lists, the groups in each list, and the
 * variants in each group. OnConstruct builds one child state per list key, one per group named by
 * its index, and one per variant key, and gives each its setting. The public switch calls go
 * through the root script, which keeps one list active. An active list shuffles its groups, plays
 * one at a time and queues the next before the current one ends. A group plays one variant, and
 * switching variants carries the playback position across.
 */
using System.Collections.Generic;
using Utility;
using Utility.FSMSystem;
using Utility.GameSystem.AudioSystem;
using Utility.Mathematics;
using Utility.Random;
using Utility.SettingSystem;
using Utility.TaskSystem;
using Utility.TaskSystem.Internal;

namespace Pelrero
{
    public class MusicFsm : FSM
    {
        public MusicGeneralSetting generalSetting;

        /// <summary>
        /// Builds the whole state tree once from settings. Variant states are named by their
        /// dictionary keys and group states by their list index as a string, which SS_MusicList
        /// later looks up with i.ToString().
        /// </summary>
        protected override void OnConstruct()
        {
            base.OnConstruct();
            generalSetting = SettingCenter.GetSetting<MusicGeneralSetting>();
            Root.AddNewScript<Ss_MusicRoot>();

            foreach (var pairP in generalSetting.MusicLists)
            {
                var listKey = pairP.Key;
                var listSetting = pairP.Value;

                var list = Root.AddNewChild(listKey);
                list.AddNewScript<SS_MusicList>().setting = listSetting;

                var groups = listSetting.List;
                for (var i = 0; i < groups.Count; i++)
                {
                    var groupSetting = groups[i];

                    var group = list.AddNewChild(i.ToString());
                    group.AddNewScript<SS_MusicGroup>().setting = groupSetting;

                    foreach (var pairV in groupSetting.Variants)
                    {
                        var variantKey = pairV.Key;
                        var variantSetting = pairV.Value;

                        var variant = group.AddNewChild(variantKey);
                        variant.AddNewScript<SS_MusicVariant>().setting = variantSetting;
                    }
                }
            }
        }

        public void SwitchMusicList(string newMusicListKey)
        {
            // Does nothing when the root has no Ss_MusicRoot script; otherwise the root script
            // decides whether anything changes.
            Root.GetScript<Ss_MusicRoot>()?.SwitchMusicList(newMusicListKey);
        }

        public void SwitchVariant(string newVariant)
        {
            Root.GetScript<Ss_MusicRoot>()?.SwitchVariant(newVariant);
        }

        /// <summary>
        /// Shared base for every music state script, giving access to the music player on MainUObj
        /// and to linear fade parameters built from the general setting.
        /// </summary>
        public class SS : FSMStateScript<MusicFsm>
        {
            protected MusicAudioPlayer Player => SingletonBehaviour<MainUObj>.Inst.audioPlayer_music;

            protected MusicGeneralSetting GeneralSetting => FSM.generalSetting;

            /// <summary>
            /// Fade used when lists or groups change and when a variant ends by itself; e.g. a
            /// MusicSwitchTime of 3 gives a 3 second linear tween.
            /// </summary>
            protected TweenParam MusicSwitch => (GeneralSetting.MusicSwitchTime, ProgressionModels.Linear);

            protected TweenParam VariantSwitch => (GeneralSetting.VariantSwitchTime, ProgressionModels.Linear);
        }

        public class Ss_MusicRoot : SS
        {
            /// <summary>
            /// Key of the list last entered; null or empty means none, and OnExit resets it so the
            /// next entry picks a list again.
            /// </summary>
            public string currentMusicList;

            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);
                // Runs only on a fresh entry and starts the first list in the MusicLists
                // enumeration, since the loop breaks after one key; with no lists nothing starts.
                if (currentMusicList.IsNullOrEmpty())
                {
                    foreach (var pair in GeneralSetting.MusicLists)
                    {
                        var listKey = pair.Key;
                        SwitchMusicList(listKey);
                        break;
                    }
                }
            }

            public override void OnExit(FSMTransitionContext context)
            {
                base.OnExit(context);
                // Lists are exited without a tween parameter, but SS_MusicList.OnExit still fades
                // its own active groups out with MusicSwitch.
                for (var i = 0; i < ActiveChildCount; i++)
                {
                    var list = State.GetChild(i);
                    if (list != null && list.IsActive) list.Exit();
                }
                currentMusicList = null;
            }

            public void SwitchMusicList(string newMusicListKey)
            {
                // Asking for the current list again is ignored, so the running group keeps
                // playing.
                if (currentMusicList == newMusicListKey) return;

                if (!currentMusicList.IsNullOrEmpty())
                {
                    var lastList = State.GetChild(currentMusicList);
                    // The old list fades out with MusicSwitch while the new one fades in with the
                    // same tween, which gives a crossfade.
                    if (lastList != null && lastList.IsActive) lastList.Exit(MusicSwitch);
                }

                var newList = State.GetChild(newMusicListKey);
                // currentMusicList changes only when the new key names an inactive child. For an
                // unknown key the old list has already been exited, but currentMusicList keeps its
                // old value.
                if (newList != null && !newList.IsActive)
                {
                    State.EnterTo(newList, MusicSwitch);
                    currentMusicList = newMusicListKey;
                }
            }

            public void SwitchVariant(string newVariant)
            {
                // Only the current, active list receives the variant change; a group entered later
                // starts from its first variant.
                if (!currentMusicList.IsNullOrEmpty())
                {
                    var list = State.GetChild(currentMusicList);
                    if (list != null && list.IsActive) list.GetScript<SS_MusicList>().SwitchVariant(newVariant);
                }
            }
        }

        public class SS_MusicList : SS
        {
            public MusicGeneralSetting.MusicListSetting setting;

            /// <summary>
            /// Shuffled group indices: the first element is the group to play and the last slot
            /// holds the group just played.
            /// </summary>
            public List<int> orderList;
            /// <summary>
            /// Index of the group that is playing, which is also its child state name.
            /// </summary>
            public int currentIndex;

            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);

                // Every entry reshuffles, so a list restarts at a random group rather than where
                // it left off.
                Init();
                currentIndex = orderList.First();

                for (var i = 0; i < setting.List.Count; i++)
                {
                    var group = State.GetChild(i.ToString());

                    // Only the chosen group is entered; any group still active from earlier is
                    // faded out.
                    if (i == currentIndex)
                    {
                        if (!group.IsActive)
                        {
                            State.EnterTo(group, MusicSwitch);
                            // Schedules the next switch one fade before the group's Length, the
                            // longest variant clip, so the crossfade ends as the group ends; e.g.
                            // Length 120 with MusicSwitchTime 3 fires SwitchMusic after 117
                            // seconds.
                            var task = Tasks.WaitTime(setting.List[currentIndex].Length - MusicSwitch.duration);
                            task.E_OnSuccess.Add(SwitchMusic);
                            State.AddTask(task);
                        }
                    }
                    else if (group.IsActive) group.Exit(MusicSwitch);
                }
            }

            public override void OnUpdate(Utility.UpdaterSystem.UpdateContext context)
            {
                base.OnUpdate(context);
                // Starts the next group as soon as no group is active, without waiting for the
                // timer.
                if (!State.IsAnyChildActive) SwitchMusic();
            }

            public override void OnExit(FSMTransitionContext context)
            {
                base.OnExit(context);
                // Fades out every active group, including one that is still fading from a recent
                // switch.
                for (var i = 0; i < setting.List.Count; i++)
                {
                    var group = State.GetChild(i.ToString());
                    if (group.IsActive) group.Exit(MusicSwitch);
                }
            }

            public void SwitchVariant(string newVariant)
            {
                // Forwards the change to every active group, so during a crossfade both the
                // outgoing and the incoming group change variant.
                for (var i = 0; i < setting.List.Count; i++)
                {
                    var group = State.GetChild(i.ToString());
                    if (group != null && group.IsActive)
                    {
                        var ss_MusicGroup = group.GetScript<SS_MusicGroup>();
                        ss_MusicGroup?.SwitchVariant(newVariant);
                    }
                }
            }

            private void Init()
            {
                var num = setting.List.Count;
                // The list is reused between entries and rebuilt as 0..Count-1 before the shuffle;
                // e.g. 3 groups give [0,1,2] in random order.
                orderList ??= new List<int>();
                orderList.Clear();
                for (var i = 0; i < num; i++)
                {
                    orderList.Add(i);
                }

                SystemRandom.Inst.Shuffle(orderList, 0, -1);
            }

            private void SwitchMusic()
            {
                var last = State.GetChild(currentIndex.ToString());
                if (last != null && last.IsActive) last.Exit(MusicSwitch);

                // Moves the group just played to the last slot and reshuffles the slots before it,
                // so the next pick comes from the front. For example, orderList [2,0,1] with
                // currentIndex 2 becomes [1,0,2], then the front is shuffled and its first element
                // becomes currentIndex.
                var current = orderList.IndexOf(currentIndex);
                orderList.Swap(current, orderList.Count - 1);
                SystemRandom.Inst.Shuffle(orderList, 0, orderList.Count - 2);
                currentIndex = orderList.First();

                var next = State.GetChild(currentIndex.ToString());
                // Enters the new group with the same tween and schedules the next switch the same
                // way OnEnter does, so the cycle continues.
                if (next != null && !next.IsActive)
                {
                    State.EnterTo(next, MusicSwitch);
                    var task = Tasks.WaitTime(setting.List[currentIndex].Length - MusicSwitch.duration);
                    task.E_OnSuccess.Add(SwitchMusic);
                    State.AddTask(task);
                }
            }
        }

        public class SS_MusicGroup : SS
        {
            public MusicGeneralSetting.MusicGroupSetting setting;

            /// <summary>
            /// Key of the variant that is playing or was last chosen; it is reset to the first
            /// Variants key on every entry.
            /// </summary>
            public string currentVariant;

            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);

                // Takes the first key of the Variants enumeration and breaks; an empty Variants
                // leaves the previous value.
                foreach (var pair in setting.Variants)
                {
                    currentVariant = pair.Key;
                    break;
                }

                // Fades out, with VariantSwitch, any variant still active from an earlier visit
                // before starting fresh.
                for (var i = 0; i < State.ChildCount; i++)
                {
                    var child = State.GetChild(i);
                    if (child != null && child.IsActive) child.Exit(VariantSwitch);
                }

                // Entering a group needs a TweenParam in context.Param. Both callers pass
                // MusicSwitch, whose duration becomes the fade-in of the first variant, which
                // starts at time 0.
                var param = (TweenParam)context.Param;
                var newVariant = State.GetChild(currentVariant);
                if (!newVariant.IsActive)
                    State.EnterTo(newVariant, new SwitchParam { duration = param.duration, startTime = 0f });
            }

            public override void OnExit(FSMTransitionContext context)
            {
                base.OnExit(context);
                // Variants are faded out only when the exit carries a tween; a bare Exit forwards
                // nothing here.
                if (context.Param != null)
                {
                    var param = (TweenParam)context.Param;
                    for (var i = 0; i < State.ChildCount; i++)
                    {
                        var child = State.GetChild(i);
                        if (child != null && child.IsActive) child.Exit(param);
                    }
                }
            }

            public void SwitchVariant(string newVariant)
            {
                // No-op when the variant is already current.
                if (currentVariant == newVariant) return;

                var startTime = 0f;
                if (!currentVariant.IsNullOrEmpty())
                {
                    var last = State.GetChild(currentVariant);
                    if (last != null && last.IsActive)
                    {
                        var ss_last = last.GetScript<SS_MusicVariant>();
                        // Reads how far the current variant has played so the new one resumes at
                        // that point; e.g. at 42.5 seconds the next variant enters with startTime
                        // 42.5 and fades in over VariantSwitchTime.
                        startTime = Player.GetPerformTime(ss_last.setting);
                        last.Exit(VariantSwitch);
                    }
                }

                // Also fades out any other variant that is still active, such as one still fading
                // from a previous quick switch.
                for (var i = 0; i < State.ChildCount; i++)
                {
                    var child = State.GetChild(i);
                    if (child != null && child.IsActive) child.Exit(VariantSwitch);
                }

                // currentVariant is set even when the key has no child; in that case no new
                // variant is entered.
                currentVariant = newVariant;
                var next = State.GetChild(currentVariant);
                if (next != null && !next.IsActive)
                    State.EnterTo(next, new SwitchParam { duration = GeneralSetting.VariantSwitchTime, startTime = startTime });
            }
        }

        public class SS_MusicVariant : SS
        {
            public MusicSetting setting;

            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);

                // Entry needs a SwitchParam in context.Param, which SS_MusicGroup supplies with
                // the start position and the fade-in length.
                var param = (SwitchParam)context.Param;

                Player.Play(setting, param.startTime, (param.duration, ProgressionModels.Linear));

                // Schedules the variant to fade itself out one MusicSwitch fade before its clip
                // length, counted from entry; e.g. a 90 second clip with MusicSwitchTime 2 exits
                // after 88 seconds.
                var task = Tasks.WaitTime(setting.Clip.length - MusicSwitch.duration);
                task.E_OnSuccess.Add(() => { State.Exit(MusicSwitch); });
                State.AddTask(task);
            }

            public override void OnExit(FSMTransitionContext context)
            {
                base.OnExit(context);

                // With a tween the player fades the clip out; without one, the Stop overload that
                // takes no tween is used.
                if (context.Param != null)
                {
                    var param = (TweenParam)context.Param;
                    Player.Stop(setting, param);
                }
                else Player.Stop(setting);
            }
        }

        /// <summary>
        /// Entry parameter for variant states: startTime is the playback position to begin at and
        /// duration is the fade-in length, both passed to Player.Play.
        /// </summary>
        public struct SwitchParam
        {
            public float startTime;

            public float duration;
        }
    }
}
