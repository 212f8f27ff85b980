/*
 * Drives the menu through Player commands and checks the save data behind it. It covers how
 * starting a run adds a slot, how list n7 shows stored slots, loading a slot, deleting a slot so
 * the change lasts across Restart, and the analytics session log.
 */
using System;
using System.IO;
using Xunit;

public class MenuTests : PlayerTest {
    [Fact]
    public void NewRunMakesASlotAndTheNarrationLeadsOnToTheGame() {
        // The first click already stores the slot while the narration shows, which is why
        // StartGame can change it between its two clicks.
        Play("click n2");
        Assert.Equal("旁白界面", player.sceneName);
        Assert.Single(Saved.cunDang);
        Play("click n2");
        Assert.Equal("游戏界面", player.sceneName);
        Assert.Equal("总资产:5,000,000", Text("n12"));
        Assert.Equal("年月:2000.1", Text("n18"));
    }

    [Fact]
    public void SaveListIsEmptyWithoutASaveAndShowsARowPerSlot() {
        Play("click n5");
        Assert.Equal(0, Rows("n7"));

        StartGame();
        Play("click n211");
        // This slot starts with zongZiJin 0, so the rows keep slot order: row 0 shows 5,000,000
        // and row 1 shows 0.
        StartGame(slot => slot.zongZiJin = 0);
        Play("click n211", "click n5");
        Assert.Equal(2, Rows("n7"));
        Assert.Equal("总资金:5,000,000\n用时:0年1月", Text("n7/0/n6"));
        Assert.Equal("总资金:0\n用时:0年1月", Text("n7/1/n6"));
    }

    [Fact]
    public void EnteringASlotOpensTheGameWithWhatWasSaved() {
        StartGame();
        // Spends 1,000,000 of the 5,000,000 on the first n114 item, moves on a month, then returns
        // to the menu through n211.
        Play("click n3", "click n114/0/n2", "click n187", "click n16", "click n211");
        StartGame();
        // A second run is left current, and Restart reloads from the folder, so cunDangNum 0 shows
        // that row 0 was the one entered.
        Restart();
        Play("click n5", "click n7/0/n4");
        Assert.Equal("游戏界面", player.sceneName);
        Assert.Equal(0, Saved.cunDangNum);
        Assert.Equal("可用资金:4,000,000", Text("n13"));
        Assert.Equal("年月:2000.2", Text("n18"));
        Assert.StartsWith("民宅房(1)", Text("n191/0/n1"));
    }

    [Fact]
    public void DeletingASlotRenumbersTheListAndLasts() {
        StartGame(slot => slot.yue = 1);
        Play("click n211");
        StartGame(slot => slot.yue = 2);
        Play("click n211");
        StartGame(slot => slot.yue = 3);
        Play("click n211", "click n5", "click n7/0/n5");
        Assert.Equal(2, Rows("n7"));
        // Row 1's delete button carries index 1, renumbered from 2 once row 0 went; deleting it
        // leaves the yue 2 slot, shown as 0年2月 after Restart.
        Assert.Equal(1, Get("n7/1/n5").data);
        Play("click n7/1/n5");
        Restart();
        Play("click n5");
        Assert.Equal(1, Rows("n7"));
        Assert.EndsWith("用时:0年2月", Text("n7/0/n6"));
    }

    [Fact]
    public void AnalyticsSessionStartsWithTheMenuAndStopsOnPause() {
        // The session messages go to Console.Error, which is captured here and restored in finally
        // for later tests.
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try {
            Restart();
            Assert.Contains("session started", log.ToString());
            Assert.DoesNotContain("session stopped", log.ToString());
            Play("resume");
            Assert.DoesNotContain("session stopped", log.ToString());
            Play("pause");
            Assert.Contains("session stopped", log.ToString());
        } finally {
            Console.SetError(error);
        }
    }
}
