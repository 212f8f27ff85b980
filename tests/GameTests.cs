/*
 * Plays the game scene through Player commands and checks panel text, visibility and slot values.
 * Each test begins with StartGame, sometimes passing a lambda that adjusts the slot first. Clicks
 * use panel paths such as n116/0/n2 (list n116, row 0, child n2) or n120/1/0 (tree n120, top node
 * 1, its first child). Assertions read the panel through Text, Rows and Shown and the data through
 * Slot and Saved. Most expected sums start from the 5,000,000 balance asserted in the first test.
 */
using System.Collections.Generic;
using Xunit;

public class GameTests : PlayerTest {
    /// <summary>
    /// Women get xingBie 0 and men get 1; the marrying test relies on this difference for its
    /// same-sex refusal.
    /// </summary>
    private static NvHaoYou Woman(string name, int haoGandu) {
        return new NvHaoYou { name = name, haoGandu = haoGandu, nianLing = 30, yanZhi = 60, renPin = 50, xingBie = 0 };
    }

    private static NanHaoYou Man(string name, int haoGandu) {
        return new NanHaoYou { name = name, haoGandu = haoGandu, nianLing = 40, yanZhi = 70, renPin = 60, xingBie = 1 };
    }

    [Fact]
    public void OpeningASlotShowsEverythingSaved() {
        StartGame(slot => {
            slot.gongSiMing = "大宇";
            slot.nanHaoYou.Add(Man("王恺", 10));
            slot.nvHaoYou.Add(Woman("李又蓝", 20));
            slot.PeiOu = Woman("张米琪", 100);
            slot.ziChans.Add(new ZiChangLei { name = "BBA", num = 2, jiaGe = 320000 });
            slot.touZi.Add(new TouZiGongSiOrChanPin { chanPinName = "网不易", chuangShiRen = "丁三石", gouMaiJia = 700000, xianJia = 800000, jiuHui = 2 });
        });
        // Amounts are shown with thousands separators: the slot starts with 5,000,000 in both
        // total and available funds, health 100 and the date 2000.1.
        Assert.Equal(new[] { "总资产:5,000,000", "可用资金:5,000,000", "声望:0", "健康值:100", "年月:2000.1" },
            new[] { Text("n12"), Text("n13"), Text("n99"), Text("n10"), Text("n18") });
        Assert.Equal("大宇公司", Text("n49"));
        // The male friend is checked through element 2 of the node's data array rather than
        // through its text.
        Assert.Contains("王恺", ((string[])((FairyGUI.GTreeNode)player.Find("n120/0/0")).data)[2]);
        // Tree n120 has three top nodes, as these paths use them: 0 holds men, 1 holds women and 2
        // holds the spouse.
        Assert.Contains("李又蓝", ((FairyGUI.GTreeNode)player.Find("n120/1/0")).text);
        Assert.Contains("张米琪", ((FairyGUI.GTreeNode)player.Find("n120/2/0")).text);
        Assert.Equal("离婚", Text("n209"));
        Assert.Equal("BBA(2)\n购买价:320,000", Text("n191/0/n1"));
        Assert.Equal("网不易  丁三石\n购买价:700,000\n现价:800,000", Text("n115/0/n1"));
        // Eight charity rows, one for each offer drawn per month.
        Assert.Equal(8, Rows("n116"));
        Assert.Equal(4, Rows("n196"));
        Assert.True(Shown("n212"));
        Assert.False(Shown("n213") || Shown("n214") || Shown("n228") || Shown("n221") || Shown("n236"));
    }

    [Fact]
    public void AReachedEndingIsShownAgain() {
        // Each ending dialog is closed with its own button (n227, n235) before the next StartGame.
        // isLose 0 shows the bankruptcy dialog n236 and isLose 1 shows the time-up dialog n221.
        StartGame(slot => slot.isWin = true);
        Assert.True(Shown("n228"));
        Play("click n227");
        StartGame(slot => slot.isLose = 0);
        Assert.True(Shown("n236"));
        Play("click n235");
        StartGame(slot => slot.isLose = 1);
        Assert.True(Shown("n221"));
    }

    [Fact]
    public void CompanyNameIsShownAndKept() {
        StartGame();
        // n238 confirms the typed name, and n49 shows it with 公司 appended.
        Play("type n237 大宇", "click n238");
        Assert.Equal("大宇公司", Text("n49"));
        // Goes to the menu through n211 and comes back through n5 and row 0 of list n7, so the
        // name must survive leaving the game.
        Play("click n211", "click n5", "click n7/0/n4");
        Assert.Equal("大宇公司", Text("n49"));
    }

    [Fact]
    public void PagesSwitchControllerC2() {
        StartGame();
        Play("click n3");
        Assert.Equal(3, player.ui.GetController("c2").selectedIndex);
        Play("click n2");
        Assert.Equal(0, player.ui.GetController("c2").selectedIndex);
    }

    [Fact]
    public void NextMonthRollsTheYearAgesFriendsAndRepricesInvestments() {
        StartGame(slot => {
            // Month 12, so one click of n16 rolls the date to 2001.1 and every age rises from 30
            // to 31.
            slot.yue = 12;
            slot.nvHaoYou.Add(Woman("李又蓝", 0));
            slot.PeiOu = Woman("张米琪", 100);
            slot.touZi.Add(new TouZiGongSiOrChanPin { chanPinName = "网不易", chuangShiRen = "丁三石", gouMaiJia = 700000, xianJia = 700000, jiuHui = 2 });
            slot.isPengYouJiuHuiShiJian = true;
        });
        // n212 stays hidden while isPengYouJiuHuiShiJian is set, and shows again once the month
        // clears it.
        Assert.False(Shown("n212"));
        // Donating first leaves seven rows, so the later count of 8 proves the month drew a fresh
        // set.
        Play("click n116/0/n2", "click n16");
        Assert.Equal("年月:2001.1", Text("n18"));
        Assert.Equal(31, Slot.nvHaoYou[0].nianLing);
        Assert.Equal(31, Slot.PeiOu.nianLing);
        Assert.Contains("年龄:31", ((FairyGUI.GTreeNode)player.Find("n120/1/0")).text);
        int moved = System.Math.Abs(Slot.touZi[0].xianJia - 700000);
        // The new price lies 200,000 to 299,999 away from 700,000 in either direction; for
        // example, 950,000 passes.
        Assert.InRange(moved, 200000, 299999);
        Assert.Equal(1, Rows("n115"));
        Assert.EndsWith("现价:" + Slot.touZi[0].xianJia.ToString("###,###"), Text("n115/0/n1"));
        Assert.Equal(8, Rows("n116"));
        Assert.False(Slot.isPengYouJiuHuiShiJian);
        Assert.True(Shown("n212"));
        Assert.Equal(1, Slot.yongShiNian);
    }

    [Fact]
    public void MonthQuarterAndYearProfitAreSummed() {
        StartGame(slot => slot.yue = 10);
        // From month 10: open page 3, buy shop row 0 for 1,000,000, close with n187, then end the
        // month.
        Play("click n3", "click n114/0/n2", "click n187", "click n16");
        Assert.Equal("上月总盈利[color=#00FF00]-1,000,000[/color]元。", Text("n60"));
        // Two more months reach 2001.1, closing the quarter (months 10 to 12) and the year, both
        // still summing the same -1,000,000. The next month has no spending, so its profit is 0.
        Play("click n16", "click n16");
        Assert.Equal("上季度总盈利[color=#00FF00]-1,000,000[/color]元。", Text("n125"));
        Assert.Equal("去年总盈利[color=#00FF00]-1,000,000[/color]元。", Text("n64"));
        Play("click n16");
        Assert.Equal("上月总盈利[color=#00FF00]0[/color]元。", Text("n60"));
    }

    [Fact]
    public void NextMonthChecksWinAndLoss() {
        // 100,000,000 in total funds wins. Total funds of 0 lose by bankruptcy (isLose 0). Passing
        // 2029.12 loses on time (isLose 1) without winning.
        StartGame(slot => slot.zongZiJin = 100000000);
        Play("click n16");
        Assert.True(Slot.isWin);
        Assert.True(Shown("n228"));
        Play("click n227");
        StartGame(slot => slot.zongZiJin = 0);
        Play("click n16");
        Assert.Equal(0, Slot.isLose);
        Assert.True(Shown("n236"));
        Play("click n235");
        StartGame(slot => { slot.nian = 2029; slot.yue = 12; });
        Play("click n16");
        Assert.Equal(1, Slot.isLose);
        Assert.True(Shown("n221"));
        Assert.False(Slot.isWin);
    }

    [Fact]
    public void BuyingAddsAWarehouseRowWithACount() {
        StartGame();
        Play("click n3", "click n114/0/n2", "click n187");
        // Available funds fall by the 1,000,000 price, while total funds stay at 5,000,000.
        Assert.Equal(4000000, Slot.keYongZiJin);
        Assert.Equal(5000000, Slot.zongZiJin);
        Assert.Equal("民宅房(1)\n购买价:1,000,000", Text("n191/0/n1"));
        // A second house stacks into the same warehouse row with count 2, and row 0 of shop n100
        // adds a BBA as a new row.
        Play("click n114/0/n2", "click n187", "click n100/0/n2", "click n187");
        Assert.Equal("民宅房(2)\n购买价:1,000,000", Text("n191/0/n1"));
        Assert.Equal("BBA(1)\n购买价:320,000", Text("n191/1/n1"));
        // 5,000,000 − 2 × 1,000,000 − 320,000 = 2,680,000 left.
        Assert.Equal(5000000 - 2000000 - 320000, Slot.keYongZiJin);
        // Row 3 of n114 costs 4,000,000, more than the 2,680,000 left, so only the message n186
        // appears and nothing is bought.
        Play("click n114/3/n2");
        Assert.Equal("对不起，您得可用金币不足!", Text("n186"));
        Assert.Equal(2, Rows("n191"));
        Assert.Equal(2680000, Slot.keYongZiJin);
    }

    [Fact]
    public void EveryShopRowIsPricedByItsName() {
        StartGame(slot => slot.keYongZiJin = 20000000);
        for (int row = 0; row < 4; row++) {
            Play("click n114/" + row + "/n2", "click n100/" + row + "/n2");
        }
        // Clicks alternate between n114 and n100, so names and prices interleave: the houses come
        // from n114 and the vehicles from n100.
        Assert.Equal(new[] { "民宅房", "BBA", "学区房", "限量跑车", "复式房", "私人直升机", "大别墅", "游艇" },
            Slot.ziChans.ConvertAll(zi => zi.name));
        Assert.Equal(new[] { 1000000, 320000, 2000000, 1000000, 3000000, 2500000, 4000000, 2000000 },
            Slot.ziChans.ConvertAll(zi => zi.jiaGe));
        // 1,000,000 + 320,000 + 2,000,000 + 1,000,000 + 3,000,000 + 2,500,000 + 4,000,000 +
        // 2,000,000 = 15,820,000.
        Assert.Equal(20000000 - 15820000, Slot.keYongZiJin);
    }

    [Fact]
    public void SellingAWarehouseItemRefundsItAndRecomputesTheVehicle() {
        StartGame(slot => slot.ziChans.Add(new ZiChangLei { name = "BBA", num = 2, jiaGe = 320000 }));
        // Each sale refunds the 320,000 purchase price: 5,320,000 after one and 5,640,000 after
        // two. With a BBA still owned, zaiJu stays BBA; with none, it falls back to 自行车.
        Play("click n191/0/n2");
        Assert.Equal("BBA(1)\n购买价:320,000", Text("n191/0/n1"));
        Assert.Equal(5320000, Slot.keYongZiJin);
        Assert.Equal("BBA", Slot.zaiJu);
        Play("click n191/0/n2");
        Assert.Equal(0, Rows("n191"));
        Assert.Empty(Slot.ziChans);
        Assert.Equal(5640000, Slot.keYongZiJin);
        Assert.Equal("自行车", Slot.zaiJu);
    }

    [Fact]
    public void DonatingChargesTheSlotInPlayOnly() {
        StartGame();
        Play("click n211");
        // A second game follows the first, and the donation must leave the first saved slot,
        // cunDang[0], at 5,000,000.
        StartGame();
        // The amount and reputation are read from row 0's labels, since which offer lands there is
        // drawn.
        int jinE = int.Parse(Text("n116/0/n5").Replace("捐款金额:", "").Replace(",", ""));
        int shengWang = int.Parse(Text("n116/0/n6").Replace("获得声望:", ""));
        Play("click n116/0/n2");
        Assert.Equal(7, Rows("n116"));
        Assert.Equal(5000000 - jinE, Slot.zongZiJin);
        Assert.Equal(5000000 - jinE, Slot.keYongZiJin);
        Assert.Equal(shengWang, Slot.shengWang);
        Assert.Equal("声望:" + shengWang, Text("n99"));
        Assert.Equal(5000000, Saved.cunDang[0].zongZiJin);
        Assert.Equal(5000000, Saved.cunDang[0].keYongZiJin);
    }

    [Fact]
    public void DonatingIsRefusedWhenFundsAreShort() {
        // 10,000 is below the smallest offer of 50,000, so row 0 is refused and all eight rows
        // stay.
        StartGame(slot => slot.keYongZiJin = 10000);
        Play("click n116/0/n2");
        Assert.Equal(8, Rows("n116"));
        Assert.Equal(10000, Slot.keYongZiJin);
        Play("click n211");
        // With negative available funds, every row is refused even though total funds are
        // 2,000,000.
        StartGame(slot => { slot.keYongZiJin = -600000; slot.zongZiJin = 2000000; });
        for (int row = 0; row < 8; row++) {
            Play("click n116/" + row + "/n2");
        }
        Assert.Equal(8, Rows("n116"));
        Assert.Equal(-600000, Slot.keYongZiJin);
        Assert.Equal(2000000, Slot.zongZiJin);
    }

    [Fact]
    public void SellingAnInvestmentCreditsItsCurrentPrice() {
        TouZi offers = new TouZi();
        List<公司属性> all = new List<公司属性>(offers.朋友酒会);
        all.AddRange(offers.商务酒会);
        all.AddRange(offers.游艇酒会);
        int total = 0;
        StartGame(slot => {
            foreach (公司属性 offer in all) {
                slot.touZi.Add(new TouZiGongSiOrChanPin { chanPinName = offer.公司名或产品名, chuangShiRen = offer.创始人名字,
                    gouMaiJia = offer.融资金额, xianJia = offer.融资金额 + 1000, jiuHui = offer.哪个酒会, zhang = offer.是否涨多 });
                total += offer.融资金额 + 1000;
            }
        });
        while (Rows("n115") > 0) {
            // Always sells row 0, because each sale removes that row.
            Play("click n115/0/n2");
        }
        Assert.Empty(Slot.touZi);
        Assert.Equal(5000000 + total, Slot.keYongZiJin);
        // Leaving and reopening the slot must not bring the sold investments back.
        Play("click n211", "click n5", "click n7/0/n4");
        Assert.Equal(0, Rows("n115"));
    }

    [Fact]
    public void ClickingAFriendOpensTheDetails() {
        StartGame(slot => {
            slot.nvHaoYou.Add(Woman("李又蓝", 20));
            slot.PeiOu = Woman("张米琪", 100);
        });
        Play("click n120/1/0");
        Assert.True(Shown("n156"));
        Assert.Equal(new[] { "名字:李又蓝", "好感度:20%", "年龄:30岁", "颜值:60%", "人品:50%", "娶TA" },
            new[] { Text("n171"), Text("n172"), Text("n173"), Text("n174"), Text("n175"), Text("n209") });
        // The gift (n154) and delete (n155) buttons are enabled for a friend but disabled for the
        // spouse.
        Assert.True(Get("n154").enabled && Get("n155").enabled);
        Play("click n159");
        Assert.False(Shown("n156"));
        Play("click n120/2/0");
        Assert.Equal("离婚", Text("n209"));
        Assert.False(Get("n154").enabled || Get("n155").enabled);
    }

    [Fact]
    public void GiftsChangeAffectionWithinZeroToHundred() {
        StartGame(slot => {
            slot.nvHaoYou.Add(Woman("李又蓝", 0));
            slot.nanHaoYou.Add(Man("王恺", 98));
        });
        // Gift list n196 cannot be used until the gift button n154 opens panel n199.
        Assert.Contains("is hidden", player.Run("click n196/1/n6"));
        Play("click n120/1/0", "click n154");
        Assert.True(Shown("n199"));
        // The four gifts cost 120,000 in total, taken from both available and total funds, and the
        // woman's affection stays at 0, its lower bound.
        Play("click n196/0/n6", "click n196/1/n6", "click n196/2/n6", "click n196/3/n6");
        Assert.Equal(0, Slot.nvHaoYou[0].haoGandu);
        Assert.Equal(5000000 - 120000, Slot.keYongZiJin);
        Assert.Equal(5000000 - 120000, Slot.zongZiJin);
        Play("click n196/2/n6");
        Assert.Equal(5000000 - 120000, Slot.keYongZiJin);
        // The man starts at 98: gift row 1 leaves him at 98 and row 0 raises him to 99.
        Play("click n205", "click n120/0/0", "click n154", "click n196/1/n6");
        Assert.Equal(98, Slot.nanHaoYou[0].haoGandu);
        Play("click n196/0/n6");
        Assert.Equal(99, Slot.nanHaoYou[0].haoGandu);
        Assert.Equal("好感度:99%", Text("n172"));
        Play("click n205");
        Assert.False(Shown("n199"));
    }

    [Fact]
    public void DeletingAFriendRemovesItFromTreeAndSave() {
        StartGame(slot => {
            slot.nvHaoYou.Add(Woman("李又蓝", 0));
            slot.nvHaoYou.Add(Woman("李云溪", 0));
        });
        Play("click n120/1/0", "click n155");
        Assert.False(Shown("n156"));
        Assert.Equal("李云溪", Assert.Single(Slot.nvHaoYou).name);
        // The women's node keeps only the remaining friend.
        Assert.Equal(1, ((FairyGUI.GTreeNode)player.Find("n120/1")).numChildren);
    }

    [Fact]
    public void MarryingNeedsAWomanAtFullAffectionAndOnlyOne() {
        StartGame(slot => {
            slot.nvHaoYou.Add(Woman("李又蓝", 100));
            slot.nvHaoYou.Add(Woman("李云溪", 50));
            slot.nanHaoYou.Add(Man("王恺", 100));
        });
        // n120/0/0 is the man, so marrying him is refused as same-sex. 李云溪 at 50 is refused for
        // affection below 100. 李又蓝 at 100 marries and moves to node 2, which makes 李云溪 n120/1/0.
        // n187 closes each message.
        Play("click n120/0/0", "click n209");
        Assert.Equal("不可以娶同性！", Text("n186"));
        Play("click n187", "click n120/1/1", "click n209");
        Assert.Equal("好感到未到100%,不能娶之！", Text("n186"));
        Play("click n187", "click n120/1/0", "click n209");
        Assert.Equal("李又蓝", Slot.PeiOu.name);
        Assert.Equal("李云溪", Assert.Single(Slot.nvHaoYou).name);
        Assert.Contains("李又蓝", ((FairyGUI.GTreeNode)player.Find("n120/2/0")).text);
        Play("click n187", "click n120/1/0", "click n209");
        Assert.Equal("只能娶一个配偶！", Text("n186"));
        // On the spouse, n209 means divorce: PeiOu is cleared and the spouse node empties.
        Play("click n187", "click n120/2/0", "click n209");
        Assert.Null(Slot.PeiOu);
        Assert.Equal(0, ((FairyGUI.GTreeNode)player.Find("n120/2")).numChildren);
    }

    [Fact]
    public void AdAddsCoinsThenCoolsDown() {
        StartGame();
        Play("click n230");
        // One ad adds 100,000: 5,000,000 becomes 5,100,000, and total assets are redrawn.
        Assert.Equal(5100000, Slot.keYongZiJin);
        Assert.Equal("总资产:5,100,000", Text("n12"));
        // After one 0.1 s frame the button counts down from 59 and is disabled; 60 more seconds
        // (600 frames) re-enable it.
        Play("click n187", "wait 0.1");
        Assert.Equal("增加金币(59)", Text("n230"));
        Assert.Contains("is disabled", player.Run("click n230"));
        Play("wait 60");
        Assert.Equal("增加金币", Text("n230"));
        Play("click n230");
        Assert.Equal(5200000, Slot.keYongZiJin);
    }

    [Fact]
    public void AdAddsTwoYearsOnTheTimeUpDialog() {
        StartGame(slot => { slot.nian = 2029; slot.yue = 12; });
        Play("click n16");
        // The number in brackets is the count of uses left, starting at 3.
        Assert.Equal("增加两年(3)", Text("n219"));
        Play("click n219");
        // Adds two years to the final year, 2030 to 2032, and clears isLose to -1.
        Assert.Equal(2032, Slot.zuiZhongNian);
        Assert.Equal(-1, Slot.isLose);
        Assert.False(Shown("n221"));
        // Set directly so the next click of n16 reaches the deadline again.
        Slot.nian = 2031;
        Slot.yue = 12;
        Play("click n187", "click n16");
        Assert.Equal("增加两年(2)", Text("n219"));
        Play("click n222");
        StartGame(slot => { slot.nian = 2029; slot.yue = 12; slot.huoQuLiangNianCiShu = 0; });
        Play("click n16", "click n219");
        Assert.Equal("增加两年(0)", Text("n219"));
        // With no uses left, the click changes nothing: the final year stays 2030 and isLose stays
        // 1.
        Assert.Equal(2030, Slot.zuiZhongNian);
        Assert.Equal(1, Slot.isLose);
    }

    [Fact]
    public void AdRevivesOnTheBankruptDialog() {
        StartGame(slot => { slot.zongZiJin = 0; slot.keYongZiJin = 0; });
        Play("click n16");
        Assert.Equal("广告复活(3)", Text("n234"));
        // Reviving restores 5,000,000 to both funds, uses one of three revives (3 becomes 2), and
        // redraws n12.
        Play("click n234");
        Assert.Equal(5000000, Slot.zongZiJin);
        Assert.Equal(5000000, Slot.keYongZiJin);
        Assert.Equal(2, Slot.fuHuoCiShu);
        Assert.Equal(-1, Slot.isLose);
        Assert.False(Shown("n236"));
        Assert.Equal("总资产:5,000,000", Text("n12"));
    }

    [Fact]
    public void EachEndingAdPaysItsOwnReward() {
        StartGame(slot => { slot.zongZiJin = 0; slot.keYongZiJin = 0; slot.nian = 2029; slot.yue = 12; });
        Play("click n16");
        // Both ending dialogs open at once.
        Assert.True(Shown("n221") && Shown("n236"));
        // Reviving pays only its own reward and adds no years; adding years then uses only its own
        // count.
        Play("click n234", "click n187");
        Assert.Equal(5000000, Slot.keYongZiJin);
        Assert.Equal(2, Slot.fuHuoCiShu);
        Assert.Equal(2030, Slot.zuiZhongNian);
        Play("click n219");
        Assert.Equal(2032, Slot.zuiZhongNian);
        Assert.Equal(2, Slot.huoQuLiangNianCiShu);
        Assert.Equal(2, Slot.fuHuoCiShu);
    }

    [Fact]
    public void BackToTheMenu() {
        StartGame();
        Play("click n211");
        Assert.Equal("菜单界面", player.sceneName);
    }
}
