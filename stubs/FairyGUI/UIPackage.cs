// Stand-in for FairyGUI (the UI library), written from this game's callers: packages, their items and the object factory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace FairyGUI
{
    // An item (component) of a package, known by its URL "ui://" + package id + item id. Its parts are the description's
    // records in order: k (controller), c (child: kind, name[, item id]), t (transition), i (list, item ids pre-filled in
    // it), d (list, its default item id), h (names of the children that start hidden), n (names of the children that take no
    // touch), x (text field, its text as the editor sets it), s (a child's position and size: name, "x y width height"),
    // S (the component's own size: "width height"), a (a child button that turns a controller of the component to a page
    // when clicked: button, controller, page), g (a child shown only on one page of a controller: child, controller, page).
    internal class PackageItem
    {
        public UIPackage owner;
        public string id, name, kind;
        public readonly List<string[]> parts = new List<string[]>();

        public string url => "ui://" + owner.id + id;
    }

    // A package is read from resources/UI/<name>.txt (the folder is searched from the running assembly's folder and the
    // current directory upwards): tab-separated lines "package name id", then per component "C id name kind" and its parts.
    public class UIPackage
    {
        private static readonly Dictionary<string, UIPackage> s_byId = new Dictionary<string, UIPackage>();
        private static readonly Dictionary<string, UIPackage> s_byName = new Dictionary<string, UIPackage>();
        private static readonly Dictionary<string, Type> s_kinds = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            ["component"] = typeof(GComponent), ["button"] = typeof(GButton), ["label"] = typeof(GLabel),
            ["progressbar"] = typeof(GProgressBar), ["slider"] = typeof(GSlider), ["combobox"] = typeof(GComboBox),
            ["image"] = typeof(GImage), ["graph"] = typeof(GGraph), ["movieclip"] = typeof(GMovieClip), ["loader"] = typeof(GLoader),
            ["list"] = typeof(GList), ["text"] = typeof(GTextField), ["richtext"] = typeof(GRichTextField), ["input"] = typeof(GTextInput),
        };
        internal string id, name;
        private readonly Dictionary<string, PackageItem> m_items = new Dictionary<string, PackageItem>();

        // The package's name is the file name of the asset path.
        public static UIPackage AddPackage(string assetPath)
        {
            var name = assetPath.Substring(assetPath.LastIndexOf('/') + 1);
            if (s_byName.TryGetValue(name, out var pkg))
                return pkg;
            var file = new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() }
                .SelectMany(start => Ancestors(new DirectoryInfo(start))).Select(dir => Path.Combine(dir.FullName, "resources", "UI", name + ".txt"))
                .FirstOrDefault(File.Exists) ?? throw new FileNotFoundException("No description of UI package " + name + " in resources/UI");
            pkg = new UIPackage();
            PackageItem item = null;
            foreach (var f in File.ReadAllLines(file).Where(l => l.Length > 0).Select(l => l.Split('\t')))
                if (f[0] == "package")
                    (pkg.name, pkg.id) = (f[1], f[2]);
                else if (f[0] == "C")
                    pkg.m_items[f[1]] = item = new PackageItem { owner = pkg, id = f[1], name = f[2], kind = f[3] };
                else
                    item.parts.Add(f);
            return s_byName[pkg.name] = s_byId[pkg.id] = pkg;
        }

        private static IEnumerable<DirectoryInfo> Ancestors(DirectoryInfo dir)
        {
            for (; dir != null; dir = dir.Parent)
                yield return dir;
        }

        public static GObject CreateObject(string pkgName, string resName) =>
            Create(s_byName.TryGetValue(pkgName, out var pkg) ? pkg.m_items.Values.FirstOrDefault(i => i.name == resName) : null);

        // "ui://" + 8-character package id + item id; an unknown URL gives an empty component.
        public static GObject CreateObjectFromURL(string url) =>
            Create(url != null && url.Length > 13 && s_byId.TryGetValue(url.Substring(5, 8), out var pkg) ? pkg.Item(url.Substring(13)) : null);

        private PackageItem Item(string itemId) => m_items.TryGetValue(itemId, out var item) ? item : null;

        // The class registered for the item, else the plain kind; a component then makes its parts (ConstructFromResource).
        private static GObject Create(PackageItem item)
        {
            if (item == null)
                return new GComponent();
            var obj = (GObject)Activator.CreateInstance(UIObjectFactory.TypeOf(item.url) ?? s_kinds[item.kind]);
            obj.packageItem = item;
            (obj as GComponent)?.ConstructFromResource();
            return obj;
        }

        // Adds the described controllers, children (named, components made from their item), transitions, the items
        // pre-filled in lists and the lists' default items, the text fields' texts, hides the children that start hidden,
        // makes untouchable those that take no touch, sizes the component, places and sizes the children laid out, links
        // buttons to pages and shows children only on their page, in the description's order.
        internal static void MakeParts(GComponent com)
        {
            var pkg = com.packageItem.owner;
            GObject Child(string name) => com.GetChildren().First(c => c.name == name);
            GList List(string name) => (GList)Child(name);
            Controller Named(string name) => com.controllers.First(c => c.name == name);
            foreach (var p in com.packageItem.parts)
                if (p[0] == "k")
                    com.controllers.Add(new Controller { name = p[1] });
                else if (p[0] == "t")
                    com.transitions.Add(new Transition());
                else if (p[0] == "c")
                {
                    var child = p.Length > 3 ? Create(pkg.Item(p[3])) : (GObject)Activator.CreateInstance(s_kinds[p[1]]);
                    child.name = p[2];
                    com.AddChild(child);
                }
                else if (p[0] == "i")
                    foreach (var itemId in p[2].Split(' '))
                        List(p[1]).AddChild(Create(pkg.Item(itemId)));
                else if (p[0] == "d")
                    List(p[1]).defaultItem = "ui://" + pkg.id + p[2];
                else if (p[0] == "h")
                    foreach (var name in p[1].Split(' '))
                        Child(name).visible = false;
                else if (p[0] == "n")
                    foreach (var name in p[1].Split(' '))
                        Child(name).touchable = false;
                else if (p[0] == "s" || p[0] == "S")
                {
                    var child = p[0] == "s" ? Child(p[1]) : com;
                    var v = p[p.Length - 1].Split(' ').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                    if (v.Length > 2)
                        child.SetPosition(v[0], v[1], 0);
                    child.width = child.initWidth = (int)v[v.Length - 2];
                    child.height = child.initHeight = (int)v[v.Length - 1];
                }
                else if (p[0] == "a")
                {
                    var controller = Named(p[2]);
                    Child(p[1]).onClick.Add(() => controller.selectedIndex = int.Parse(p[3]));
                }
                else if (p[0] == "g")
                {
                    var (controller, child, page) = (Named(p[2]), Child(p[1]), int.Parse(p[3]));
                    controller.displays.Add((child, page));
                    child.visible = controller.selectedIndex == page;
                }
                else if (p[0] == "x")
                    ((GTextField)Child(p[1])).text = p[2];
        }
    }

    public static class UIObjectFactory
    {
        private static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        // Registers the class of an item: objects of that URL are made of this class.
        public static void SetPackageItemExtension(string url, Type type) => s_types[url] = type;

        internal static Type TypeOf(string url) => s_types.TryGetValue(url, out var type) ? type : null;
    }
}

namespace FairyGUI.Utils
{
    // The generated bindings receive it in ConstructFromXML; no member of it is used.
    public class XML
    {
    }
}
