/*
 * Runs the three parties from the game scene and checks their gates, the timeline log n139,
 * shengWang, the once-a-month flag, and the dialogs n148 raises for beggars, fraudsters, guests
 * and pitches. WaitParty steps 0.1 seconds at a time until the party ends or a wanted text shows,
 * declining everything else. PartyUntil repeats friends' parties month by month, and StartGame
 * seeds UnityEngine.Random with 7 so events repeat.
 */
using UnityEngine;
using Xunit;

public class PartyTests : PlayerTest {
    [Fact]
    public void FriendsPartyRunsItsTimelineOnceAMonth() {
        StartGame();
        Play("click n181");
        Assert.Equal("朋友酒会", Text("n141"));
        // n144 stays hidden while the party runs, and WaitParty treats its showing as the end.
        Assert.False(Shown("n144"));
        Assert.Null(WaitParty());
        string log = Text("n139");
        foreach (string step in new[] { "自行车(声望增加:-1)[/color]载着您去了", "(未有配偶-5声望)[/color]来到了酒店", "朋友酒会ing",
                     "自行车(声望增加:-1)[/color]载着您回去了", "天桥底下(声望增加:-1)[/color]住所" }) {
            Assert.Contains(step, log);
        }
        // -8 is the sum of the logged steps: bicycle out -1, no spouse -5, bicycle back -1,
        // lodging -1.
        Assert.Equal(-8, Slot.shengWang);
        Assert.True(Slot.isPengYouJiuHuiShiJian);
        Assert.False(Shown("n212"));
        Play("click n181");
        Assert.Equal("当月已参加过朋友酒会！", Text("n186"));
        Assert.False(Shown("n140"));
        // n187 closes the refusal and n16 moves to the next month, after which the party is
        // allowed again.
        Play("click n187", "click n16");
        Slot.PeiOu = new NvHaoYou { name = "张米琪" };
        Play("click n181");
        Assert.Null(WaitParty());
        Assert.Contains("带着配偶[color=#00FF00]张米琪(+5声望)", Text("n139"));
        // With a spouse the -5 becomes +5, so -8 -1 +5 -1 -1 gives -6.
        Assert.Equal(-6, Slot.shengWang);
    }

    [Fact]
    public void BusinessAndYachtPartiesNeedTheirVehicleAndReputation() {
        StartGame(slot => slot.shengWang = 100);
        Play("click n182");
        // Reputation 100 alone is not enough, so each party shows its reputation and vehicle gate
        // in n186 and does not start.
        Assert.StartsWith("声望达到50和购买直升机开放", Text("n186"));
        Play("click n187", "click n183");
        Assert.StartsWith("声望达到100和购买游艇开放", Text("n186"));
        Assert.False(Shown("n140"));
        Play("click n187", "click n211");
        StartGame(slot => {
            slot.shengWang = 49;
            slot.ziChans.Add(new ZiChangLei { name = "私人直升机", num = 1, jiaGe = 2500000 });
            slot.ziChans.Add(new ZiChangLei { name = "游艇", num = 1, jiaGe = 2000000 });
        });
        // Both vehicles are owned but reputation is 49, so n213 is hidden and the business party
        // is refused on reputation.
        Assert.False(Shown("n213"));
        Play("click n182");
        Assert.StartsWith("声望达到50", Text("n186"));
        Slot.shengWang = 100;
        Play("click n187", "wait 0.1");
        Assert.True(Shown("n213") && Shown("n214"));
        Play("click n182");
        Assert.Equal("商务酒会", Text("n141"));
        // Entering the business party adds 5 at once, 100 to 105, and its log then has no 遇到
        // entry.
        Assert.Equal(105, Slot.shengWang);
        Assert.Null(WaitParty());
        Assert.DoesNotContain("遇到", Text("n139"));
        Assert.True(Slot.isShangWuJiuHuiShiJian);
        Play("click n183");
        Assert.Equal("游艇酒会", Text("n141"));
        Assert.True(Shown("n140"));
    }

    [Fact]
    public void ARefusedBusinessPartyLeavesRoadEventsOn() {
        StartGame();
        // Seed 1 replaces StartGame's 7 so that this friends' party, started after a refused
        // business party, meets a beggar or fraudster.
        Random.InitState(1);
        Play("click n182", "click n187", "click n181");
        Assert.NotNull(WaitParty("乞丐:", "碰瓷者:"));
    }

    [Fact]
    public void TheYachtPartyRidesTheCarOut() {
        StartGame(slot => {
            slot.shengWang = 100;
            slot.ziChans.Add(new ZiChangLei { name = "游艇", num = 1, jiaGe = 2000000 });
            slot.ziChans.Add(new ZiChangLei { name = "BBA", num = 1, jiaGe = 320000 });
        });
        Play("click n183");
        // Owning a BBA makes the yacht party's log open with a driver in it at +1 reputation.
        Assert.StartsWith("司机开着[color=#00FF00]BBA(声望增加:1)", Text("n139"));
    }

    [Fact]
    public void BeggarTakesATypedAmountOrCanBeCancelled() {
        StartGame();
        PartyUntil("乞丐:");
        Play("click n151");
        Assert.True(Shown("n170"));
        Assert.False(Get("n149").enabled || Get("n151").enabled);
        // The amount panel n170 disables both dialog buttons, and 99999999 is more than the
        // 5,000,000 on hand, so the panel stays open and no money moves.
        Play("type n162 99999999", "click n167");
        Assert.True(Shown("n170"));
        Assert.Equal(5000000, Slot.keYongZiJin);
        Play("click n169");
        Assert.False(Shown("n170"));
        Assert.True(Shown("n148") && Get("n151").enabled);
        Play("click n151", "type n162 1000", "click n167");
        Assert.Equal(4999000, Slot.keYongZiJin);
        Assert.Equal(4999000, Slot.zongZiJin);
        Assert.False(Shown("n148") || Shown("n170"));
        // A gift of 1000 lowers keYongZiJin and zongZiJin alike and closes both panels, with time
        // scale back at 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RoadEventsCanBeTurnedAway() {
        StartGame();
        foreach (string who in new[] { "乞丐", "碰瓷者" }) {
            PartyUntil(who + ":");
            // The first n149 shows the refusal line in n147 and the second closes the dialog, so
            // funds stay at 5,000,000.
            Play("click n149");
            Assert.Equal(who + "骂骂咧咧的离开了！！", Text("n147"));
            Play("click n149");
            Assert.False(Shown("n148"));
        }
        Assert.Equal(5000000, Slot.keYongZiJin);
    }

    [Fact]
    public void FraudsterTakesATypedAmount() {
        StartGame();
        PartyUntil("碰瓷者:");
        Play("click n151", "type n162 500", "click n167");
        Assert.Equal(4999500, Slot.keYongZiJin);
        Assert.Equal(4999500, Slot.zongZiJin);
        Assert.False(Shown("n148"));
    }

    [Fact]
    public void ABeggarPaysBackUpToTwiceTheGift() {
        StartGame(slot => slot.shengWang = 1000);
        int answered = 0;
        // Gives each beggar 100 until two repayment offers come, within 60 parties; the first is
        // accepted and must add 1 to 199, and the second is declined with no change.
        for (int i = 0; i < 60 && answered < 2; i++) {
            if (PartyUntil("乞丐:", "回报") == "乞丐:") {
                Play("click n151", "type n162 100", "click n167");
                continue;
            }
            int before = Slot.keYongZiJin;
            Play(answered == 0 ? "click n149" : "click n151");
            if (answered == 0) {
                Assert.InRange(Slot.keYongZiJin - before, 1, 199);
            } else {
                Assert.Equal(before, Slot.keYongZiJin);
            }
            Assert.False(Shown("n148"));
            answered++;
        }
        Assert.Equal(2, answered);
    }

    [Fact]
    public void GuestsCanBeAddedAsFriendsOrTurnedAway() {
        StartGame(slot => slot.shengWang = 1000);
        PartyUntil("性别:女");
        Play("click n149");
        Assert.Equal("已添加“我”好友列表里！", Text("n186"));
        Assert.Single(Slot.nvHaoYou);
        // The added guest becomes one child of tree node n120/1, and time scale stays 0 until n187
        // closes the message.
        Assert.Equal(1, ((FairyGUI.GTreeNode)player.Find("n120/1")).numChildren);
        Assert.Equal(0, Time.timeScale);
        Play("click n187");
        Assert.Equal(1, Time.timeScale);
        PartyUntil("性别:男");
        Play("click n149");
        Assert.Single(Slot.nanHaoYou);
        Assert.Contains(Slot.nanHaoYou[0].name, ((FairyGUI.GTreeNode)player.Find("n120/0/0")).text);
        Play("click n187");
        PartyUntil("加个好友");
        Play("click n151");
        Assert.False(Shown("n148"));
        Assert.Equal(2, Slot.nvHaoYou.Count + Slot.nanHaoYou.Count);
    }

    [Fact]
    public void ADeclinedPitchIsPutBackOnce() {
        StartGame(slot => slot.shengWang = 1000);
        PartyUntil("需要投资");
        // n151 carries the pitched 公司属性, and declining must put that entry back into the 朋友酒会 pool
        // of the private 投资 field exactly once, read by reflection.
        公司属性 declined = (公司属性)Get("n151").data;
        Play("click n151");
        TouZi pools = (TouZi)typeof(GameMain).GetField("投资", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GameMain._instance);
        Assert.Single(pools.朋友酒会, declined);
    }

    [Fact]
    public void PitchesCanBeInvestedInDeclinedOrRefused() {
        StartGame(slot => slot.shengWang = 1000);
        PartyUntil("需要投资");
        string founder = Text("n146");
        Play("click n149");
        TouZiGongSiOrChanPin tz = Assert.Single(Slot.touZi);
        Assert.Equal(founder, tz.chuangShiRen);
        // Investing charges gouMaiJia and lists the product name, two spaces, then the founder
        // from n146.
        Assert.Equal(5000000 - tz.gouMaiJia, Slot.keYongZiJin);
        Assert.StartsWith(tz.chanPinName + "  " + founder, Text("n115/0/n1"));
        Assert.Equal("已添加“投资”列表里！", Text("n186"));
        Play("click n187");
        PartyUntil("需要投资");
        Play("click n151");
        Assert.False(Shown("n148"));
        Assert.Single(Slot.touZi);
        // With keYongZiJin at 0 the investment is refused with a funds message, and touZi keeps
        // its one entry.
        Slot.keYongZiJin = 0;
        PartyUntil("需要投资");
        Play("click n149");
        Assert.Equal("可用金币不足！", Text("n186"));
        Assert.Single(Slot.touZi);
    }
}
