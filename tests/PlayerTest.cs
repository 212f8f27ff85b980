using System;
using System.IO;
using FairyGUI;
using UnityEngine;
using Xunit;

// The engine's state (time scale, save manager, data path) is shared, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays from the player's own start, with its save file in a folder of its own.
/// </summary>
public abstract class PlayerTest : IDisposable {
    private readonly string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
    protected Player player;

    protected PlayerTest() {
        Application.persistentDataPath = folder;
        player = new Player();
    }

    public void Dispose() {
        if (Directory.Exists(folder)) {
            Directory.Delete(folder, true);
        }
    }

    protected static Save Saved => 保存数据代码._instance.save;
    protected static Shuju Slot => Saved.cunDang[Saved.cunDangNum];

    /// <summary>Runs the commands and fails when the player refuses one.</summary>
    protected void Play(params string[] lines) {
        foreach (string line in lines) {
            string output = player.Run(line);
            Assert.DoesNotMatch("there is no|is hidden|is disabled|is not an input|commands:", output);
        }
    }

    /// <summary>Starts a new run from the menu; setup changes the new slot while the narration shows.</summary>
    protected void StartGame(Action<Shuju> setup = null) {
        Play("click n2");
        setup?.Invoke(Slot);
        Play("click n2");
        Assert.Equal("游戏界面", player.sceneName);
        UnityEngine.Random.InitState(7);
    }

    /// <summary>Closes the player and starts it again, at the menu.</summary>
    protected void Restart() {
        player = new Player();
    }

    protected GObject Get(string path) {
        return (GObject)player.Find(path);
    }

    protected string Text(string path) {
        return Get(path).text;
    }

    protected bool Shown(string path) {
        return Player.Shown(Get(path));
    }

    protected int Rows(string path) {
        return Get(path).asList.numItems;
    }

    /// <summary>
    /// Waits out the party that is running. Returns the first wanted text that the party dialog
    /// n148 shows, leaving the dialog open, or null once the party ends; every other offer and road
    /// event is turned down and every message closed.
    /// </summary>
    protected string WaitParty(params string[] wanted) {
        for (int frame = 0; frame < 1000 && !Shown("n144"); frame++) {
            Play("wait 0.1");
            if (Shown("n189")) {
                Play("click n187");
            }
            if (!Shown("n148")) {
                continue;
            }
            string dialog = Text("n146") + Text("n147");
            foreach (string text in wanted) {
                if (dialog.Contains(text)) {
                    return text;
                }
            }
            if (Text("n151") == "给钱") {
                Play("click n149", "click n149");
            } else {
                Play("click n151");
            }
        }
        return null;
    }

    /// <summary>Goes on with friends' parties, one a month, until WaitParty finds a wanted text.</summary>
    protected string PartyUntil(params string[] wanted) {
        for (int party = 0; party < 60; party++) {
            if (!Shown("n140") || Shown("n144")) {
                if (Slot.isPengYouJiuHuiShiJian) {
                    Play("click n16");
                }
                Play("click n181");
            }
            string found = WaitParty(wanted);
            if (found != null) {
                return found;
            }
        }
        Assert.Fail("the parties never showed " + string.Join(" or ", wanted));
        return null;
    }
}
