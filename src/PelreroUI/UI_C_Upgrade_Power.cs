/*
 * Button tile for one GameUpgrade. On construction its click listeners are cleared, and each time
 * it is added to the stage it snaps back to its idle visual state. SetAll caches the upgrade, then
 * sets the name and icon, switches the Type controller by whether any level is owned, and scales a
 * lock mask to the unowned fraction of levels. Last, it plays the unlock animation once if the
 * upgrade's data flags a fresh unlock. SetLock, SetIconMask and SetAnim read the cached upgrade,
 * so SetAll must run first.
 */
namespace PelreroUI
{
	using Pelrero;
	using Pelrero.Gameplay;
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Upgrade_Power : GButton
	{
		public Controller m_button;
		public Controller m_Type;
		public GGraph m_Img_Shadow;
		public GGraph m_Img_Touch;
		public UI_C_Upgrade_Power_Mod m_C_Item;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_Lock;
		public Transition m_Unlock;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public Transition m_UnlockAnim;
		public const string URL = "ui://jsuuai76hj98172";
		/// <summary>
		/// Set only by SetAll; the public setters that use it dereference it without a null check.
		/// </summary>
		private GameUpgrade m_GameUpgrade;

        public UI_C_Upgrade_Power()
        {
        }

        public static UI_C_Upgrade_Power CreateInstance()
        {
            return (UI_C_Upgrade_Power)UIPackage.CreateObject("PelreroUI", "C_Upgrade_Power");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_button = this.GetControllerAt(0);
            this.m_Type = this.GetControllerAt(1);
            this.m_Img_Shadow =  (GGraph)this.GetChildAt(0);
            this.m_Img_Touch = (GGraph)this.GetChildAt(1);
            this.m_C_Item = (UI_C_Upgrade_Power_Mod)this.GetChildAt(2);
            this.m_UpToOver = this.GetTransitionAt(0);
            this.m_OverToUp = this.GetTransitionAt(1);
            this.m_Lock = this.GetTransitionAt(2);
            this.m_Unlock = this.GetTransitionAt(3);
            this.m_OverToDown = this.GetTransitionAt(4);
            this.m_DownToOver = this.GetTransitionAt(5);
            this.m_DownToUp = this.GetTransitionAt(6);
            this.m_UnlockAnim = this.GetTransitionAt(7);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Each time the tile enters the stage, the button controller is reset to page 0.
            // OverToUp is started and then stopped with setToComplete true and callbacks off,
            // which jumps straight to its end state without animating.
            this.onAddedToStage.Add(() =>
            {
                this.m_button.SetSelectedIndex(0);
                this.m_OverToUp.Play();
                this.m_OverToUp.Stop(true, false);
            });
            // Clearing onClick removes any listeners registered up to this point. Listeners added
            // by callers after construction still fire.
            this.onClick.Clear();
        }
        
        public void SetAll(GameUpgrade gameUpgrade)
        {
            m_GameUpgrade = gameUpgrade;
            var setting = m_GameUpgrade.Setting;
            SetName(setting.GetLocalName());
			SetIcon(setting.Icon);
        	SetLock();
            SetIconMask();
            SetAnim();
        }

        public void SetName(string name)
        {
            m_C_Item.m_Text_Effect.text = name;
            // The text is assigned and the same name is then also fed to the "val" template
            // variable, so the display is filled either way.
            m_C_Item.m_Text_Effect.SetVar("val",name).FlushVars();
        }

        public void SetIcon(UnityEngine.Texture2D icon)
        {
            m_C_Item.m_Loader_Powwe.m_Loader_Powwe.url = ResourceManager.Inst.GetTextureUrl(icon);
        }

        public void SetLock()
        {
            // Type page 1 means at least one level is owned, and page 0 means none. For example,
            // level 0 selects 0 and level 2 selects 1.
            if (m_GameUpgrade.CurrentLevel > 0)
            {
                this.m_Type.SetSelectedIndex(1);
            }
            else
            {
                this.m_Type.SetSelectedIndex(0);
            }
        }

        public void SetIconMask()
        {
            // The lock mask shrinks vertically to the unowned fraction. For example, level 1 of 4
            // gives (4 - 1) / 4 = 0.75, and level 4 of 4 gives 0. The float cast keeps the
            // division from truncating to 0.
            m_C_Item.m_C_Level.m_Img_Lock.scaleY = (m_GameUpgrade.MaxLevel-m_GameUpgrade.CurrentLevel)/(float)m_GameUpgrade.MaxLevel;
        }

        public void SetAnim()
        {
            // The flag is cleared right after the animation starts, so the unlock animation plays
            // only on the first SetAll after an unlock, not on later refreshes.
            if (m_GameUpgrade.Data.justUnlock)
            {
                UnityEngine.Debug.Log("刚刚解锁"+this.m_GameUpgrade.Setting.GetLocalName());
                m_UnlockAnim.Play();
                m_GameUpgrade.Data.justUnlock = false;
            }
        }
	}
}
