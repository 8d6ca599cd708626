/*
 * Error window component that binds its images, log path text, version text, content list and two
 * buttons by position. After base construction it connects the Quit button to Application.Quit and
 * the Restart button to ApplicationUtility.Restart.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility;

namespace PelreroUI
{
	public class UI_View_ErrorWindow : GComponent
	{
		public GLoader m_n13;
		public GTextField m_n2;
		public GImage m_n7;
		public GImage m_n9;
		public GImage m_n10;
		/// <summary>
		/// Rich text field at child 5 that shows the log path.
		/// </summary>
		public GRichTextField m_RichText_LogPath;
		public GTextField m_Text_Version;
		public UI_Btn_Error_Quit m_Btn_Quit;
		/// <summary>
		/// Both buttons use the same UI_Btn_Error_Quit class. Only the handler wired in
		/// ConstructFromResource tells them apart.
		/// </summary>
		public UI_Btn_Error_Quit m_Btn_Restart;
		public GList m_List_Content;
		public const string URL = "ui://jsuuai76hpxqb1je";

		public static UI_View_ErrorWindow CreateInstance()
		{
			return (UI_View_ErrorWindow)UIPackage.CreateObject("PelreroUI", "View_ErrorWindow");
		}

		public  override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n13 = (GLoader)GetChildAt(0);
			m_n2 = (GTextField)GetChildAt(1);
			m_n7 = (GImage)GetChildAt(2);
			m_n9 = (GImage)GetChildAt(3);
			m_n10 = (GImage)GetChildAt(4);
			m_RichText_LogPath = (GRichTextField)GetChildAt(5);
			m_Text_Version = (GTextField)GetChildAt(6);
			m_Btn_Quit = (UI_Btn_Error_Quit)GetChildAt(7);
			m_Btn_Restart = (UI_Btn_Error_Quit)GetChildAt(8);
			// The content list sits at child 9, last in the layout.
			m_List_Content = (GList)GetChildAt(9);
		}
		public  override void ConstructFromResource()
		{
			base.ConstructFromResource();

			// Application.Quit is passed as a method group callback. Unity ignores
			// Application.Quit when running in the editor.
			m_Btn_Quit.onClick.Add(Application.Quit);
			// Handlers are added after base.ConstructFromResource, so the button fields are bound
			// by then.
			m_Btn_Restart.onClick.Add(ApplicationUtility.Restart);
		}
	}
}
