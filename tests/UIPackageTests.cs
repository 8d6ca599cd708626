// Tests of the UI packages: the generated classes are created from the package descriptions with every part bound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FairyGUI;
using Xunit;

public class UIPackageTests
{
    private static readonly Assembly s_game = typeof(PelreroUI.UI_View_ErrorWindow).Assembly;

    // As the program's start (UICenter.Init) does: the three packages, then the three binders.
    static UIPackageTests()
    {
        UIPackage.AddPackage("PelreroBattleUI");
        UIPackage.AddPackage("PelreroUI");
        UIPackage.AddPackage("UIPackage_Main");
        // The binders come after the packages; without them, children are created as plain
        // FairyGUI objects and the typed m_ fields do not match.
        PelreroBattleUI.PelreroBattleUIBinder.BindAll();
        PelreroUI.PelreroUIBinder.BindAll();
        UIPackage_Main.UIPackage_MainBinder.BindAll();
    }

    // Classes with a public const URL and a static CreateInstance.
    private static IEnumerable<Type> GeneratedClasses() => s_game.GetTypes().Where(t =>
        t.GetField("URL", BindingFlags.Public | BindingFlags.Static) is FieldInfo f && f.IsLiteral
        && t.GetMethod("CreateInstance", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null) != null);

    // Each m_ field holding a part (child, controller, transition) must hold one of the declared kind, in nested
    // components too.
    private static void CheckParts(object obj, string path, List<string> failures)
    {
        foreach (var field in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Where(f => f.Name.StartsWith("m_") && (typeof(GObject).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(Controller) || f.FieldType == typeof(Transition))))
        {
            var value = field.GetValue(obj);
            // IsInstanceOfType is false for null, so an unset field is reported as "null".
            if (!field.FieldType.IsInstanceOfType(value))
                failures.Add($"{path}.{field.Name}: {value?.GetType().Name ?? "null"}, not {field.FieldType.Name}");
            else if (value is GComponent && field.FieldType.GetField("URL") != null)
                CheckParts(value, path + "." + field.Name, failures);
        }
    }

    [Fact]
    public void EveryGeneratedClassIsCreatedWithItsPartsBound()
    {
        var failures = new List<string>();
        var classes = GeneratedClasses().ToList();
        foreach (var type in classes)
        {
            try
            {
                // An exception thrown inside CreateInstance comes wrapped in a
                // TargetInvocationException; the handler below records the inner one.
                CheckParts(type.GetMethod("CreateInstance", Type.EmptyTypes).Invoke(null, null), type.FullName, failures);
            }
            catch (Exception e)
            {
                failures.Add($"{type.FullName}: {(e as TargetInvocationException)?.InnerException ?? e}");
            }
        }
        // If the search found no classes, no failures would be recorded and the test would pass
        // having checked nothing; this count guards against that.
        Assert.True(classes.Count > 500, $"only {classes.Count} generated classes found");
        Assert.True(failures.Count == 0, string.Join("\n", failures));
    }

    // The shortcut tips come with six items put in the editor (the battle view reads them by index); an item of the
    // other package, added by URL as the config pages do, arrives as its class.
    [Fact]
    public void ListsHoldTheirPrefilledItemsAndItemsAddedByURL()
    {
        var list = PelreroBattleUI.UI_C_ShortCutTip.CreateInstance().m_List_ShortCuts;
        Assert.Equal(6, list.numChildren);
        Assert.All(list.GetChildren(), item => Assert.IsType<PelreroBattleUI.UI_C_ShortCut_Item>(item));

        var added = list.AddItemFromPool(PelreroUI.UI_C_Config_Shortcut_Item.URL);
        Assert.IsType<PelreroUI.UI_C_Config_Shortcut_Item>(added);
        // The six prefilled items take indexes 0 to 5, so the added item is expected at index 6.
        Assert.Same(added, list.GetChildAt(6));
    }
}
