/*
 * Shows every SystemPluginSetting from SettingCenter as a row in a pooled list. An unlocked plugin
 * shows its localized name and a hover message, and a locked plugin shows the locked state.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility.SettingSystem;

namespace PelreroUI
{
	public class UI_HandBook_PlugIn : GComponent
	{
		public GImage m_n56;
		public GList m_List_PlugIns;
		public UI_C_HandBook_Plugin_Message m_C_Message;
		public Transition m_Show;
		public Transition m_Hide;
		public const string URL = "ui://jsuuai76k6p16a";

		public static UI_HandBook_PlugIn CreateInstance()
		{
			return (UI_HandBook_PlugIn)UIPackage.CreateObject("PelreroUI", "HandBook_PlugIn");
		}

		public  override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n56 = (GImage)GetChildAt(0);
			m_List_PlugIns = (GList)GetChildAt(1);
			m_C_Message = (UI_C_HandBook_Plugin_Message)GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}
		public void Reload()
		{
			// Puts the current rows back into the pool, so repeated Reload calls do not pile up
			// rows.
			m_List_PlugIns.RemoveChildrenToPool();
			foreach (Pelrero.Gameplay.SystemPluginSetting setting in SettingCenter.GetSettings<Pelrero.Gameplay.SystemPluginSetting>())
			{
				// The `as` cast gives null if the pooled resource is not this class, and the next
				// member access would then throw.
				UI_C_HandBook_Plugin_Show_Item_Normal item = m_List_PlugIns.AddItemFromPool("ui://jsuuai76ukwgzb2vf") as UI_C_HandBook_Plugin_Show_Item_Normal;

				// A plugin counts as unlocked when its Key is in Main.Game.Data.unlockedPluginSet.
				if (Main.Game.Data.unlockedPluginSet.Contains(setting.Key))
				{
					item.m_State.SetSelectedIndex(1);

					item.m_C_Normal.m_Text_PlugIn_Name.text = setting.GetLocalName();

                    // Pooled rows keep handlers from their earlier use. Clearing them first stops
                    // a hover from showing a previous setting.
                    item.onRollOver.Clear();
                    item.onRollOver.Add(() =>
                    {
                        // Shows the message panel before filling it with this row's setting.
                        m_C_Message.Show();
                        m_C_Message.SetMessage(setting);
                    });

                    item.onRollOut.Clear();
                    item.onRollOut.Add(() =>
                    {
                        m_C_Message.Hide();
                    });
                }
				else
				{
					// Controller page 0 is the locked look, and page 1 is the unlocked look.
					item.m_State.SetSelectedIndex(0);
				}
			}
		}
	}
}
