/*
 * Registers package item URLs with C# classes so that FairyGUI builds each item as its registered
 * class. Some registrations use the class's URL constant and others use a string literal. BindAll
 * has to run before any of these items is created. Otherwise UIPackage.CreateObject yields a plain
 * component, the casts in each CreateInstance fail, and the overridden ConstructFromXML and
 * ConstructFromResource never run.
 */
namespace UIPackage_Main
{
	public class UIPackage_MainBinder
	{
		/// <summary>
		/// Each call pairs one URL with one type. A URL missing here is built as a plain component,
		/// so any code that casts that item to its custom class fails.
		/// </summary>
		public static void BindAll()
		{
			// Literal URLs must match the export exactly. Classes with a URL constant pass that
			// constant instead, which keeps the binder and the class in step.
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkf6y6rr", typeof(UI_View_FragmentLottery));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_FragmentLotterySlot.URL, typeof(UI_C_FragmentLotterySlot));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_Fragment.URL, typeof(UI_C_Fragment));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkf6y6rx", typeof(UI_View_BattlePrepare));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_BaseList.URL, typeof(UI_C_BaseList));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkfip9e0", typeof(UI_View_MainMenu));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkfjd94o", typeof(UI_C_Recipe));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkfm6hxa", typeof(UI_ProgressBar_HP));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkfm6hxb", typeof(UI_C_TurretAmmo));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkfm6hxd", typeof(UI_ProgressBar_Reload));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkfm6hxe", typeof(UI_C_TurretProperty));
			// UI_C_Fragment asks its name list's pool for this same literal and casts the result
			// to UI_Label_Default, so the two strings must stay equal.
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkfnc9oq", typeof(UI_Label_Default));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkfqyzh1", typeof(UI_View_GameUI));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_EquipmentInventory.URL, typeof(UI_C_EquipmentInventory));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_Equipment.URL, typeof(UI_C_Equipment));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkfr0dbh", typeof(UI_C_TurretEquipment));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_GameUpgrade.URL, typeof(UI_C_GameUpgrade));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkft5nf10", typeof(UI_C_PluginFragment_Target));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkft5nf11", typeof(UI_C_PluginFragment_TargetSlot));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_FragmentInventory.URL, typeof(UI_C_FragmentInventory));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkftv3l9", typeof(UI_C_MonsterHP));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_Craft.URL, typeof(UI_C_Craft));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_GainConstruct.URL, typeof(UI_C_GainConstruct));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_ConstructInventory.URL, typeof(UI_C_ConstructInventory));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_GainByGroup.URL, typeof(UI_C_GainByGroup));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkfugq67", typeof(UI_C_Preset));
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_ListItem.URL, typeof(UI_C_ListItem));
			// UI_C_Craft.AddRecipeItem takes items from a pool by this URL and casts them to
			// UI_C_BaseItem, which works only because of this registration.
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_C_BaseItem.URL, typeof(UI_C_BaseItem));
			FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://y3kotzkfw8e014", typeof(UI_C_TurretEquipment_Light));
		}
	}
}
