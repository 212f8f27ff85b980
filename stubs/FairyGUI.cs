// Stand-in for the FairyGUI UI library: only the members the game's scripts call. Objects are built
// from the plain view files UI/<package>.xml (one <component> per FairyGUI component; its children are
// text, button, input, list, tree and group elements, plus controller elements); nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace FairyGUI {
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);
    public delegate void TreeNodeRenderDelegate(GTreeNode node, GComponent obj);

    public class EventContext {
        public object sender;
        public object data;
    }

    public class EventListener {
        private readonly object owner;
        private readonly List<Delegate> callbacks = new List<Delegate>();

        public EventListener(object owner) {
            this.owner = owner;
        }

        public void Add(EventCallback0 callback) { AddCallback(callback); }
        public void Add(EventCallback1 callback) { AddCallback(callback); }
        public void Remove(EventCallback0 callback) { callbacks.Remove(callback); }
        public void Remove(EventCallback1 callback) { callbacks.Remove(callback); }

        private void AddCallback(Delegate callback) {
            if (!callbacks.Contains(callback)) {
                callbacks.Add(callback);
            }
        }

        /// <summary>Runs the callbacks held when the event starts, with the owner as sender.</summary>
        public void Call(object data) {
            EventContext context = new EventContext { sender = owner, data = data };
            foreach (Delegate callback in callbacks.ToArray()) {
                if (callback is EventCallback1 withContext) {
                    withContext(context);
                } else {
                    ((EventCallback0)callback)();
                }
            }
        }
    }

    public class GObject {
        private EventListener _onClick;
        public string name = "";
        public string text = "";
        public bool visible = true;
        public bool enabled = true;
        public object data;
        public GComponent parent { get; internal set; }
        public GGroup group { get; internal set; }
        public GTreeNode treeNode { get; internal set; }

        public EventListener onClick => _onClick ??= new EventListener(this);
        public GComponent asCom => this as GComponent;
        public GList asList => this as GList;
        public GTree asTree => this as GTree;
        public GTextInput asTextInput => this as GTextInput;
    }

    public class GTextInput : GObject {
    }

    /// <summary>A group holds no children: its members sit in the same component and are shown only while it is.</summary>
    public class GGroup : GObject {
    }

    /// <summary>
    /// Changing selectedIndex raises no change event here, whereas FairyGUI's Controller calls its
    /// onChanged listeners.
    /// </summary>
    public class Controller {
        private int _selectedIndex;
        public string name;
        public int pageCount;

        public int selectedIndex {
            get => _selectedIndex;
            set {
                if (value < 0 || value >= pageCount) {
                    throw new ArgumentOutOfRangeException(nameof(value), "Invalid selected index of controller " + name);
                }
                _selectedIndex = value;
            }
        }
    }

    public class GComponent : GObject {
        private readonly List<GObject> children = new List<GObject>();
        public readonly List<Controller> Controllers = new List<Controller>();

        public int numChildren => children.Count;

        public GObject GetChild(string name) {
            return children.FirstOrDefault(child => child.name == name);
        }

        public GObject GetChildAt(int index) {
            return children[index];
        }

        public Controller GetController(string name) {
            return Controllers.FirstOrDefault(controller => controller.name == name);
        }

        public GObject AddChild(GObject child) {
            child.parent = this;
            children.Add(child);
            return child;
        }

        public void RemoveChild(GObject child) {
            if (children.Remove(child)) {
                child.parent = null;
            }
        }

        // Nothing is drawn, so a disposed child has nothing of its own to free.
        public void RemoveChildAt(int index, bool dispose = false) {
            RemoveChild(children[index]);
        }

        public void RemoveChildren() {
            while (children.Count > 0) {
                RemoveChildAt(0);
            }
        }
    }

    public class GList : GComponent {
        private EventListener _onClickItem;

        public int numItems => numChildren;
        public EventListener onClickItem => _onClickItem ??= new EventListener(this);
    }

    public class GTree : GList {
        public readonly GTreeNode rootNode;
        public TreeNodeRenderDelegate treeNodeRender;

        public GTree() {
            rootNode = new GTreeNode(true) { tree = this };
        }
    }

    /// <summary>A node gets its cell, drawn through the tree's treeNodeRender, when it joins a tree.</summary>
    public class GTreeNode {
        private readonly List<GTreeNode> children = new List<GTreeNode>();
        public object data;

        public GTreeNode(bool hasChild) {
            isFolder = hasChild;
        }

        public bool isFolder { get; }
        public GTreeNode parent { get; private set; }
        public GTree tree { get; internal set; }
        public GComponent cell { get; private set; }
        public string text => cell?.text;
        public int numChildren => children.Count;

        public GTreeNode GetChildAt(int index) {
            return children[index];
        }

        public GTreeNode AddChild(GTreeNode child) {
            child.parent = this;
            children.Add(child);
            if (tree != null) {
                child.Join(tree);
            }
            return child;
        }

        public void RemoveChildAt(int index) {
            children[index].parent = null;
            children.RemoveAt(index);
        }

        private void Join(GTree owner) {
            tree = owner;
            // The cell is a bare component that is never added to the tree's children. FairyGUI's
            // GTree instead builds the cell from the tree's item resource and adds it to the list.
            cell = new GComponent { parent = owner, treeNode = this };
            owner.treeNodeRender?.Invoke(this, cell);
            foreach (GTreeNode child in children) {
                child.Join(owner);
            }
        }
    }

    public static class UIPackage {
        private static readonly Dictionary<string, XElement> packages = new Dictionary<string, XElement>();

        public static GObject CreateObject(string pkgName, string resName) {
            if (!packages.TryGetValue(pkgName, out XElement package)) {
                package = XElement.Load(Path.Combine(AppContext.BaseDirectory, "UI", pkgName + ".xml"));
                packages[pkgName] = package;
            }
            XElement component = package.Elements("component").FirstOrDefault(e => (string)e.Attribute("name") == resName);
            if (component == null) {
                return null;
            }
            GComponent com = new GComponent { name = resName };
            foreach (XElement element in component.Elements()) {
                Build(pkgName, com, element, null);
            }
            return com;
        }

        private static void Build(string pkgName, GComponent com, XElement element, GGroup group) {
            if (element.Name == "controller") {
                com.Controllers.Add(new Controller { name = (string)element.Attribute("name"), pageCount = (int)element.Attribute("pages") });
                return;
            }
            GObject obj;
            switch (element.Name.LocalName) {
                case "list": obj = new GList(); break;
                case "tree": obj = new GTree(); break;
                case "input": obj = new GTextInput(); break;
                case "group": obj = new GGroup(); break;
                default: obj = new GObject(); break;
            }
            obj.name = (string)element.Attribute("name") ?? "";
            obj.text = (string)element.Attribute("text") ?? "";
            obj.visible = (string)element.Attribute("visible") != "false";
            obj.group = group;
            com.AddChild(obj);
            foreach (XElement child in element.Elements()) {
                if (child.Name == "item") {
                    obj.asList.AddChild(CreateObject(pkgName, (string)child.Attribute("src")));
                } else {
                    Build(pkgName, com, child, (GGroup)obj);
                }
            }
        }
    }

    public class UIPanel : MonoBehaviour {
        private GComponent _ui;
        public string packageName;
        public string componentName;

        public GComponent ui => _ui ??= UIPackage.CreateObject(packageName, componentName).asCom;
    }
}
