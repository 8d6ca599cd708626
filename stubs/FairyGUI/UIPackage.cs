// Stand-in for FairyGUI (the UI library), written from this game's callers: packages, their items and the object factory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FairyGUI
{
    // An item (component, image...) of a package, known by its URL "ui://" + package id + item id.
    internal class PackageItem
    {
        public UIPackage owner;
        public string id, name;
        public Type type;

        public string url => "ui://" + owner.id + id;
    }

    // Packages are known by id and by name. Their items are learnt from the binders' SetPackageItemExtension calls for
    // now (a package description will give the rest: items without a class, their children, controllers, transitions).
    public class UIPackage
    {
        private static readonly Dictionary<string, UIPackage> s_byId = new Dictionary<string, UIPackage>();
        private static readonly Dictionary<string, UIPackage> s_byName = new Dictionary<string, UIPackage>();
        internal string id, name;
        private readonly Dictionary<string, PackageItem> m_itemsById = new Dictionary<string, PackageItem>();
        private readonly Dictionary<string, PackageItem> m_itemsByName = new Dictionary<string, PackageItem>();

        // The package's name is the file name of the asset path.
        public static UIPackage AddPackage(string assetPath) => Get(null, assetPath.Substring(assetPath.LastIndexOf('/') + 1));

        public static GObject CreateObject(string pkgName, string resName) => Create(FindItem(pkgName, resName));
        public static GObject CreateObjectFromURL(string url) => Create(ItemByURL(url, null));
        public static string GetItemURL(string pkgName, string resName) => FindItem(pkgName, resName)?.url;

        // Finds the package by id, else an id-less one of that name (added by name), else makes it; fills in what it lacked.
        internal static UIPackage Get(string id, string name)
        {
            UIPackage pkg = null;
            if (id != null)
                s_byId.TryGetValue(id, out pkg);
            if (pkg == null && name != null && s_byName.TryGetValue(name, out var named) && (named.id == null || id == null))
                pkg = named;
            pkg ??= new UIPackage();
            if (pkg.id == null && id != null)
                s_byId[pkg.id = id] = pkg;
            if (pkg.name == null && name != null && !s_byName.ContainsKey(name))
                s_byName[pkg.name = name] = pkg;
            return pkg;
        }

        // Item names are compared as the code generator turns them into class names (other characters become '_').
        private static string Key(string name) => new string(name.Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());

        private static PackageItem FindItem(string pkgName, string resName) =>
            s_byName.TryGetValue(pkgName, out var pkg) && pkg.m_itemsByName.TryGetValue(Key(resName), out var item) ? item : null;

        // The item of a URL ("ui://" + 8-character package id + item id); with a package name it is added when unknown.
        internal static PackageItem ItemByURL(string url, string pkgName)
        {
            if (url == null || !url.StartsWith("ui://") || url.Length <= 13)
                return null;
            string pkgId = url.Substring(5, 8), itemId = url.Substring(13);
            if (pkgName == null)
                return s_byId.TryGetValue(pkgId, out var known) && known.m_itemsById.TryGetValue(itemId, out var found) ? found : null;
            var pkg = Get(pkgId, pkgName);
            if (!pkg.m_itemsById.TryGetValue(itemId, out var item))
                pkg.m_itemsById[itemId] = item = new PackageItem { owner = pkg, id = itemId };
            return item;
        }

        internal void SetItemName(PackageItem item, string itemName)
        {
            item.name = itemName;
            m_itemsByName[Key(itemName)] = item;
        }

        private static GObject Create(PackageItem item)
        {
            if (item?.type == null)
                return null;
            var obj = (GObject)Activator.CreateInstance(item.type);
            obj.packageItem = item;
            (obj as GComponent)?.ConstructFromResource();
            return obj;
        }
    }

    public static class UIObjectFactory
    {
        // Registers the class of an item. A generated class is named "UI_" + item name in a namespace named as the
        // package, which gives the package and item names until a package description tells them.
        public static void SetPackageItemExtension(string url, Type type)
        {
            var item = UIPackage.ItemByURL(url, type.Namespace) ?? throw new ArgumentException("not a package item URL: " + url);
            item.type = type;
            if (item.name == null)
                item.owner.SetItemName(item, type.Name.StartsWith("UI_") ? type.Name.Substring(3) : type.Name);
        }
    }
}

namespace FairyGUI.Utils
{
    // The generated bindings receive it in ConstructFromXML; no member of it is used.
    public class XML
    {
    }
}
