/*
 * Drives the game's scripts outside Unity from text commands. The constructor points
 * SceneManager.sceneLoader at a field, so a script's LoadScene only records the wanted name. Run,
 * Click and Wait call LoadRequestedScene after the script code returns, so a scene is never
 * replaced in the middle of a callback. Load builds a GameObject holding a UIPanel and that
 * scene's scripts. Everything the player reports goes into one shared buffer, which TakeOutput
 * drains. Find, Reach and Shown resolve and check each PATH before a click or typed text reaches
 * the panel.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does Unity's part for the game: builds the scenes, calls Awake (all of them before any Start),
/// Start, Update and OnApplicationPause, runs frames, and clicks, types and shows on the panel.
/// </summary>
public class Player {
    /// <summary>
    /// Seconds of game time per simulated frame, so "wait 0.1" runs exactly one frame.
    /// </summary>
    public const float FrameLength = 0.1f;
    private const string Usage = "commands: click PATH | type PATH TEXT | wait SECONDS | show | pause | resume\n";
    private readonly StringBuilder output = new StringBuilder();
    private GameObject scene;
    private string sceneToLoad;

    public Player() {
        Time.timeScale = 1;
        // Several requests made before the next LoadRequestedScene overwrite each other, and only
        // the last one is loaded.
        SceneManager.sceneLoader = name => sceneToLoad = name;
        // Output already holds the first "scene:" line before any command runs, and Program prints
        // it with TakeOutput.
        Load("菜单界面");
    }

    public string sceneName { get; private set; }
    /// <summary>
    /// Reads the panel of the current scene, so it refers to a new object after every scene load.
    /// </summary>
    public GComponent ui => scene.GetComponent<UIPanel>().ui;

    /// <summary>Runs one command line and returns what the player prints for it.</summary>
    public string Run(string line) {
        // At most three words, so the text of a type command keeps its spaces: "type n237 a b"
        // types "a b".
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length == 0 ? "" : words[0]) {
            case "":
                break;
            case "click" when words.Length == 2:
                Click(words[1]);
                break;
            case "type" when words.Length >= 2:
                Type(words[1], words.Length == 3 ? words[2] : "");
                break;
            case "wait" when words.Length == 2:
                // InvariantCulture parses "0.1" the same under any locale; a malformed number
                // throws, and Program prints that as an error.
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                break;
            case "pause":
            case "resume":
                // Scripts receive true for pause and false for resume as the single argument.
                Send("OnApplicationPause", words[0] == "pause");
                break;
            // Unknown words and wrong word counts, such as "click" with no path, print the usage
            // line.
            default:
                output.Append(Usage);
                break;
        }
        // Catches scene changes requested by any command, including pause and resume, which load
        // nothing on their own.
        LoadRequestedScene();
        return TakeOutput();
    }

    public string TakeOutput() {
        string text = output.ToString();
        output.Clear();
        return text;
    }

    private void Load(string name) {
        // The old GameObject is dropped, so the previous scene's scripts get no more messages.
        scene = new GameObject();
        UIPanel panel = scene.AddComponent<UIPanel>();
        panel.componentName = "Main";
        switch (name) {
            case "菜单界面":
                panel.packageName = "xuanzejiemian";
                scene.AddComponent<保存数据代码>();
                scene.AddComponent<MenuStart>();
                break;
            case "旁白界面":
                panel.packageName = "pangbai";
                scene.AddComponent<PangBai>();
                break;
            case "游戏界面":
                panel.packageName = "Package1";
                scene.AddComponent<GameMain>();
                break;
            default:
                throw new ArgumentException("there is no scene " + name);
        }
        sceneName = name;
        output.Append("scene: " + name + "\n");
        // Every script gets Awake before any gets Start, so Start can rely on what Awake set up,
        // such as 保存数据代码._instance.
        Send("Awake");
        Send("Start");
    }

    private void LoadRequestedScene() {
        // Loops because the new scene's Awake or Start may itself request another scene.
        while (sceneToLoad != null) {
            string name = sceneToLoad;
            // Cleared before Load, so a request made during that Load is kept for the next pass.
            sceneToLoad = null;
            Load(name);
        }
    }

    /// <summary>Calls the named message on every script of the scene that has it, as Unity does.</summary>
    private void Send(string message, params object[] args) {
        foreach (MonoBehaviour script in scene.GetComponents<MonoBehaviour>()) {
            // Finds public and private instance methods; scripts that lack the message are skipped
            // by the null check below.
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try {
                method?.Invoke(script, args);
            } catch (TargetInvocationException e) {
                // Rethrows the script's own exception with its original stack, not the reflection
                // wrapper.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    /// <summary>
    /// Walks PATH from the panel: children by name, list rows and tree nodes by index. Returns a
    /// GObject or a GTreeNode, or null when there is no such object.
    /// </summary>
    public object Find(string path) {
        object current = ui;
        foreach (string part in path.Split('/')) {
            // A numeric part is taken as an index and any other part as a child name. For example,
            // "n116/0/n2" means child n116 (a list), row 0, then child n2 of that row.
            bool isIndex = int.TryParse(part, out int index);
            switch (current) {
                case GTree tree when isIndex:
                    current = index < tree.rootNode.numChildren ? tree.rootNode.GetChildAt(index) : null;
                    break;
                case GTreeNode node when isIndex:
                    current = index < node.numChildren ? node.GetChildAt(index) : null;
                    break;
                case GList list when isIndex:
                    current = index < list.numItems ? list.GetChildAt(index) : null;
                    break;
                // Lists and trees are components too, so name steps work on them, while an index
                // step on a plain component falls to default.
                case GComponent com when !isIndex:
                    current = com.GetChild(part);
                    break;
                default:
                    current = null;
                    break;
            }
            if (current == null) {
                return null;
            }
        }
        return current;
    }

    /// <summary>Whether the object is visible, with its group and every parent.</summary>
    public static bool Shown(GObject obj) {
        // Null ends the recursion, so an object with no group and no parent counts as shown. A
        // tree cell's parent is its GTree, so the cell is hidden whenever the tree is.
        return obj == null || (obj.visible && Shown(obj.group) && Shown(obj.parent));
    }

    /// <summary>Finds what PATH names, or says why it can't be used.</summary>
    private GObject Reach(string path, out GTreeNode node) {
        object found = Find(path);
        node = found as GTreeNode;
        // A tree node is checked and clicked through its cell.
        GObject obj = node != null ? node.cell : found as GObject;
        if (obj == null) {
            output.Append("there is no " + path + "\n");
        } else if (!Shown(obj)) {
            output.Append(path + " is hidden\n");
        } else if (!obj.enabled) {
            output.Append(path + " is disabled\n");
        } else {
            return obj;
        }
        return null;
    }

    public void Click(string path) {
        GObject obj = Reach(path, out GTreeNode node);
        if (obj == null) {
            return;
        }
        if (node != null) {
            // Tree nodes raise the tree's onClickItem and list rows the list's onClickItem, each
            // passing the clicked object; any other object raises its own onClick with no data.
            node.tree.onClickItem.Call(obj);
        } else if (obj.parent is GList list) {
            list.onClickItem.Call(obj);
        } else {
            obj.onClick.Call(null);
        }
        // Lets a direct call from a test switch scenes too, not only calls made through Run.
        LoadRequestedScene();
    }

    public void Type(string path, string text) {
        GObject obj = Reach(path, out GTreeNode node);
        if (obj == null) {
            return;
        }
        if (obj.asTextInput == null) {
            output.Append(path + " is not an input\n");
            return;
        }
        obj.text = text;
    }

    /// <summary>Runs frames of FrameLength, each with Update on every script, scaled by Time.timeScale.</summary>
    public void Wait(float seconds) {
        // The frame count is seconds / FrameLength rounded: 0.1 gives 1 frame, 60 gives 600, and
        // 0.04 gives none.
        for (int frame = 0; frame < Math.Round(seconds / FrameLength); frame++) {
            // timeScale is read every frame, so a script that changes it affects the following
            // frames.
            Time.deltaTime = FrameLength * Time.timeScale;
            Send("Update");
            // Loading between frames means the remaining frames update the new scene.
            LoadRequestedScene();
        }
    }

    /// <summary>Prints every visible object with its text; rows, nodes and group members indented.</summary>
    public void Show() {
        // The header line lists the scene and each controller's page, for example "[游戏界面] c2=0".
        output.Append("[" + sceneName + "]");
        foreach (Controller controller in ui.Controllers) {
            output.Append(" " + controller.name + "=" + controller.selectedIndex);
        }
        output.Append("\n");
        ShowChildren(ui, null, "");
    }

    private void ShowChildren(GComponent com, GGroup group, string indent) {
        for (int i = 0; i < com.numChildren; i++) {
            GObject child = com.GetChildAt(i);
            // List rows are labelled by index to match Find's numeric paths. Other children print
            // only at their own group's level, so group members appear under their GGroup.
            if (com is GList) {
                ShowObject(child, i.ToString(), indent);
            } else if (child.group == group) {
                ShowObject(child, child.name, indent);
            }
        }
    }

    private void ShowObject(GObject obj, string label, string indent) {
        // A hidden object and everything under it are left out.
        if (!obj.visible) {
            return;
        }
        string line = indent + label + (obj is GTextInput ? " (input)" : "") + (obj.enabled ? "" : " (disabled)");
        if (obj.text != "") {
            // Continuation lines are indented four spaces past the current indent.
            line += " " + obj.text.Replace("\n", "\n" + indent + "    ");
        }
        output.Append(line + "\n");
        if (obj is GGroup group) {
            // A group's members are siblings in the parent component, so the parent is walked
            // again, filtered to this group.
            ShowChildren(obj.parent, group, indent + "  ");
        } else if (obj is GTree tree) {
            ShowNodes(tree.rootNode, indent + "  ");
        } else if (obj is GComponent com) {
            ShowChildren(com, null, indent + "  ");
        }
    }

    private void ShowNodes(GTreeNode parent, string indent) {
        for (int i = 0; i < parent.numChildren; i++) {
            GTreeNode node = parent.GetChildAt(i);
            output.Append(indent + i + " " + node.text.Replace("\n", "\n" + indent + "    ") + "\n");
            ShowNodes(node, indent + "  ");
        }
    }
}
