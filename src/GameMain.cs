/*
 * Runs the main screen of a money-making simulation on a FairyGUI panel. Start binds the buttons
 * and builds the friend tree and the asset, investment, charity and gift lists. Each handler then
 * reads and writes the save slot 保存数据代码._instance.save.cunDang[cunDangNum], saves after changing
 * it, and redraws the header labels through 载入顶部文字数据. 下一月按钮点击事件 advances the calendar, moves
 * investment prices, redraws the charities and checks the win and loss rules. The party buttons
 * only open panel n140; Update then calls 朋友酒会处理 every frame, which steps through six timed
 * stages. Dialogs share panel n148 and its buttons n149 and n151, so each one first strips old
 * handlers and sets Time.timeScale to 0, which freezes the party timer while it is open.
 */
using FairyGUI;
using LitJson;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMain : MonoBehaviour
{
    /// <summary>
    /// Root component of the UIPanel on this GameObject, assigned in Start. Every lookup in this
    /// class goes through it by FairyGUI child name, such as "n12" or "n140", so renaming a child
    /// in the UI package breaks the matching GetChild call.
    /// </summary>
    private GComponent mainUI;
    //公开输入框
    private GTextInput 获取公司名;

    /// <summary>
    /// Seconds accumulated from Time.deltaTime while a party panel is open. When it reaches 2,
    /// 朋友酒会处理 runs one step and sets it back to 0. Because deltaTime is scaled, it stops growing
    /// while a dialog has set Time.timeScale to 0.
    /// </summary>
    private float 酒会事件时间;
    /// <summary>
    /// In-memory copies of the saved per-month party flags. Step 6 of a party sets the one for
    /// 哪个酒会, which makes 朋友酒会处理 return at once; 下一月按钮点击事件 clears all three together with the saved
    /// flags.
    /// </summary>
    private bool 是否停止朋友酒会事件 = false, 是否停止商务酒会事件 = false, 是否停止游艇酒会事件 = false;//开关，不让按钮来回点
    /// <summary>
    /// Folder nodes of tree n120. Their data is a plain string that RenderTreeNode shows as the
    /// title; the leaf nodes under them carry string[] records built by the 载入…存档 methods.
    /// </summary>
    private GTreeNode 男性朋友主节点;
    private GTreeNode 女性朋友主节点;
    private GTreeNode 配偶主节点;
    /// <summary>
    /// Charity, name and investment pools, created fresh in Start and never written to the save.
    /// Start then removes names and companies the save already holds, so those removals must run
    /// again on every scene load.
    /// </summary>
    private Date 慈善数据;
    private Names 名字大全;
    private TouZi 投资;
    /// <summary>
    /// Name of the friend last clicked in the tree, set by __clickNode. The gift, delete and marry
    /// handlers find the record by this name in the list that xingBie selects, and the first record
    /// with that name wins.
    /// </summary>
    private string delName;
    /// <summary>
    /// Gender code of the clicked friend, parsed from element 7 of the node data. A value of 1
    /// selects the male list; the gift handlers treat any other value as the female list.
    /// </summary>
    private int xingBie;
    /// <summary>
    /// Party in progress: 0 friend party, 1 business party, 2 yacht party. It is set when a party
    /// starts and picks the name pool, the company pool, the stop flag and the travel texts used by
    /// the later steps.
    /// </summary>
    public int 哪个酒会;
    private bool is商务酒会;
    /// <summary>
    /// Scrolling log of the current party. Each party button resets it to the departure line, each
    /// step appends one paragraph ending in a blank line, and 朋友酒会处理 copies it into n139 after
    /// every step.
    /// </summary>
    private string 酒会事件滚动 = "";
    /// <summary>
    /// Next party step, 1 through 6. Step 6 sets it to 0 and the shared increment after the switch
    /// turns that into 1, which is how the next party starts again at step 1 without any reset in
    /// the party buttons.
    /// </summary>
    private int 哪个事件 = 1;
    private string[] 路上事件 = { "", "" };
    private int 声望值 = 110;
    /// <summary>
    /// Amounts given to beggars, oldest first. A later road event may pay back part of the oldest
    /// entry or simply drop it. The list lives only in memory, so it is empty again after every
    /// scene load.
    /// </summary>
    private List<long> 给过乞丐多少钱 = new List<long>();
    /// <summary>
    /// Set in Start, so it stays null until this component's Start has run; other scripts that call
    /// 广告奖励 or 提示框 reach the screen through it.
    /// </summary>
    public static GameMain _instance;
    private void Awake()
    {

    }
    private void Start()
    {
        _instance = this;
        // Preloads a rewarded ad so that it can be shown later by 广告读秒, 增加两年 or 复活.
        Example.Ex.LoadExpressRewardAd();
      
        // The save slot in play for this scene. The local is used for the company name, the profit
        // labels and the end-state checks below; other methods fetch the slot again themselves.
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        慈善数据 = new Date();//实例化慈善类
        名字大全 = new Names();//实例化大张名字类
        投资 = new TouZi();//实例化投资类
        // Seeds Unity's shared generator from the current tick count, truncated to int, so price
        // moves, charity draws and party events differ between scene loads.
        UnityEngine.Random.InitState((int)DateTime.Now.Ticks);//随机数
        mainUI = GetComponent<UIPanel>().ui;
        // Fixed button bindings. Several buttons share one handler: n187 and n188 both close the
        // prompt, and n211, n222, n235 and n227 all return to the menu.
        mainUI.GetChild("n2").onClick.Add(公司按钮点击事件);
        mainUI.GetChild("n3").onClick.Add(资产按钮点击事件);
        mainUI.GetChild("n16").onClick.Add(下一月按钮点击事件);
        mainUI.GetChild("n144").onClick.Add(取消酒会事件);
        mainUI.GetChild("n159").onClick.Add(好友对话框关闭事件);
        mainUI.GetChild("n169").onClick.Add(给钱框取消事件);
        mainUI.GetChild("n181").onClick.Add(朋友酒会);
        mainUI.GetChild("n182").onClick.Add(商务酒会);
        mainUI.GetChild("n183").onClick.Add(游艇酒会);
        mainUI.GetChild("n187").onClick.Add(取消酒会条件提示框);
        mainUI.GetChild("n188").onClick.Add(取消酒会条件提示框);
        mainUI.GetChild("n155").onClick.Add(删除好友);
        mainUI.GetChild("n154").onClick.Add(赠送东西);
        mainUI.GetChild("n209").onClick.Add(娶TA);
        mainUI.GetChild("n205").onClick.Add(关闭赠送对话框);
        mainUI.GetChild("n211").onClick.Add(返回菜单);
        mainUI.GetChild("n222").onClick.Add(返回菜单);
        mainUI.GetChild("n235").onClick.Add(返回菜单);
        mainUI.GetChild("n227").onClick.Add(返回菜单);
        mainUI.GetChild("n230").onClick.Add(广告读秒);
        mainUI.GetChild("n49").text = sj.gongSiMing + "公司";
        获取公司名 = mainUI.GetChild("n237").asTextInput;
        mainUI.GetChild("n238").onClick.Add(公司名确定点击事件);
        // Buy buttons are bound by item position, so items 0 to 3 of house list n114 and car list
        // n100 must stay in this order for each button to buy the asset its handler names.
        mainUI.GetChild("n114").asList.GetChildAt(0).asCom.GetChild("n2").onClick.Add(买入民宅房);
        mainUI.GetChild("n114").asList.GetChildAt(1).asCom.GetChild("n2").onClick.Add(买入学区房);
        mainUI.GetChild("n114").asList.GetChildAt(2).asCom.GetChild("n2").onClick.Add(买入复式房);
        mainUI.GetChild("n114").asList.GetChildAt(3).asCom.GetChild("n2").onClick.Add(买入别墅);
        mainUI.GetChild("n100").asList.GetChildAt(0).asCom.GetChild("n2").onClick.Add(买入BBA);
        mainUI.GetChild("n100").asList.GetChildAt(1).asCom.GetChild("n2").onClick.Add(买入限量跑车);
        mainUI.GetChild("n100").asList.GetChildAt(2).asCom.GetChild("n2").onClick.Add(买入私人直升机);
        mainUI.GetChild("n100").asList.GetChildAt(3).asCom.GetChild("n2").onClick.Add(买入游艇);
        // The render callback is set before any node is added so that each node is drawn through
        // RenderTreeNode. The three folders are added in the fixed order male, female, spouse.
        GTree tree1 = mainUI.GetChild("n120").asTree;
        tree1.onClickItem.Add(__clickNode);
        tree1.treeNodeRender = RenderTreeNode;
        男性朋友主节点 = new GTreeNode(true);
        男性朋友主节点.data = "男性朋友";
        tree1.rootNode.AddChild(男性朋友主节点);
        女性朋友主节点 = new GTreeNode(true);
        女性朋友主节点.data = "女性朋友";
        tree1.rootNode.AddChild(女性朋友主节点);
        配偶主节点 = new GTreeNode(true);
        配偶主节点.data = "配偶";
        tree1.rootNode.AddChild(配偶主节点);
        is商务酒会 = false;
        // Load order matters: the trees and header come first, then the warehouse and investment
        // rows. The pool filters run after the pools were created above, and the gift rows are
        // added last, once.
        载入男性朋友存档();
        载入女性朋友存档();
        载入配偶存档();
        载入顶部文字数据();
        载入仓库数据();
        载入投资数据();
        更新慈善信息();
        删除已有的公司和产品();
        删除已有的朋友();
        载入鲜花鸡蛋等();

        // 更新感冒号 shows the party markers at once instead of waiting for the first Update. Running
        // 月总结 here adds whatever shangYueYingLi the save holds into the quarter and year totals
        // and then zeroes it.
        更新感冒号();
        月总结();
        季度总结();
        年总结();
        // These two labels are written from the save values as they stand after the summaries.
        // Unlike the summary methods, this writes the raw number without thousands grouping.
        mainUI.GetChild("n125").text = "上季度总盈利[color=#00FF00]" + sj.shangYueYingLi + "[/color]元。";
        mainUI.GetChild("n64").text = "去年总盈利[color=#00FF00]" + sj.nianDuYingLi + "[/color]元。";
        // Restores an ended game on load. isLose 0 means funds ran out and 1 means the years ran
        // out; 广告奖励 sets it back to -1 after an extension or revive, and then no dialog opens.
        if (sj.isWin) {
            胜利提示框("恭喜您！！已成功赚到1亿，王总决定将王位赋予您！！");
        }
        if (sj.isLose == 0) {
            失败提示框2(" 对不起，您的总资金已耗完，没能成功通关！！！");
        }
        if (sj.isLose == 1) {
            失败提示框("对不起，年限已过，没能成功通关！！！");
        }
    }
    /// <summary>
    /// Handler of the 增加金币 button n230. It records jieMian 0 so a finished ad grants gold, but it
    /// shows the ad only once the duMiao cooldown counted down by 广告倒时 has reached zero.
    /// </summary>
    void 广告读秒() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        sj.jieMian = 0;
        if (sj.duMiao <= 0) {
            Example.Ex.ShowExpressRewardAd();
        }
    }
    /// <summary>
    /// Called by the ad SDK once a shown rewarded ad has been watched. jieMian names the button
    /// that asked for it: 0 增加金币, 1 增加两年 and 2 广告复活.
    /// </summary>
    public void 广告奖励() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        string str = "";
        switch (sj.jieMian) {
            case 0:
                // The gold reward raises available and total funds by the same 100,000 and
                // restarts a 60-second cooldown, which 广告倒时 counts down and shows on n230.
                sj.keYongZiJin += 100000;
                sj.zongZiJin += 100000;
                sj.duMiao = 60;
                str = "获得100,000金币！";
                break;
            case 1:
                // Moves the final year two years later and uses up one extension. isLose -1 stops
                // Start from reopening the failure dialog on the next load.
                sj.zuiZhongNian += 2;
                sj.huoQuLiangNianCiShu -= 1;
                sj.isLose = -1;
                str = "年限增加两年！";
                break;
            case 2:
                sj.fuHuoCiShu -= 1;
                // A revive sets both fund values to exactly 5,000,000, whatever they were before,
                // rather than adding to them.
                sj.keYongZiJin = 5000000;
                sj.zongZiJin = 5000000;
                sj.isLose = -1;
                str = "复活成功，资金恢复5,000,000！";
                break;
        }
        // Saves and refreshes the header before the prompt opens. If jieMian holds a value other
        // than 0 to 2, no case matches and an empty prompt is shown.
        保存数据代码._instance.保存数据();
        载入顶部文字数据();
        提示框(str);
    }
    void 返回菜单() {
        SceneManager.LoadScene("菜单界面");
    }
    /// <summary>
    /// Runs from Start and on every frame from Update, showing markers n212, n213 and n214 for each
    /// party that can still be joined this month. The business and yacht markers use the same
    /// reputation thresholds, 50 and 100, as 商务酒会 and 游艇酒会. The vehicle fields are refreshed from
    /// the warehouse first, so a sold helicopter or yacht hides its marker on the next frame.
    /// </summary>
    void 更新感冒号() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        if (sj.isPengYouJiuHuiShiJian == false) {
            mainUI.GetChild("n212").visible = true;
        } else {
            mainUI.GetChild("n212").visible = false;
        }
        直升机载具();
        if((sj.zhiShengJiZaiJu == "私人直升机") && (sj.shengWang >= 50) && (sj.isShangWuJiuHuiShiJian == false)) {
            mainUI.GetChild("n213").visible = true;
        } else {
            mainUI.GetChild("n213").visible = false;
        }
        游艇载具();
        if ((sj.youTingZaiJu == "游艇") && (sj.shengWang >= 100) && (sj.isYouTingJiuHuiShiJian == false)) {
            mainUI.GetChild("n214").visible = true;
        } else {
            mainUI.GetChild("n214").visible = false;
        }
    }
    /// <summary>
    /// Price move for a holding that mostly rises. lv comes from 0 to 99, so lv &lt;= 20 holds 21
    /// times in 100 and the holding falls by money; otherwise it rises. The change is applied
    /// equally to the holding's current price, the total funds and this month's profit, while
    /// available funds change only when the holding is sold. For example, money 80,000 and lv 35
    /// take a price of 1,000,000 to 1,080,000 and add 80,000 to the total.
    /// </summary>
    private void 涨多(Shuju sj, int i, int money, int lv) {
        if (lv <= 20) {
            sj.touZi[i].xianJia = sj.touZi[i].xianJia - money;
            sj.zongZiJin = sj.zongZiJin - money;
            sj.benYueYingLi = sj.benYueYingLi - money;
        } else {
            sj.touZi[i].xianJia = sj.touZi[i].xianJia + money;
            sj.zongZiJin = sj.zongZiJin + money;
            sj.benYueYingLi = sj.benYueYingLi + money;
        }
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
    }
    /// <summary>
    /// Mirror of 涨多 for a holding that mostly falls: a rise happens 21 times in 100, a fall
    /// otherwise. Like the other two helpers it saves once per holding, so a month with five
    /// holdings saves five times.
    /// </summary>
    private void 降多(Shuju sj, int i, int money, int lv) 
    {
        if (lv <= 20) {
            sj.touZi[i].xianJia = sj.touZi[i].xianJia + money;
            sj.zongZiJin = sj.zongZiJin + money;
            sj.benYueYingLi = sj.benYueYingLi + money;
        } else {
            sj.touZi[i].xianJia = sj.touZi[i].xianJia - money;
            sj.zongZiJin = sj.zongZiJin - money;
            sj.benYueYingLi = sj.benYueYingLi - money;
        }
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
    }
    /// <summary>
    /// Near-even move: lv &lt;= 50 covers 51 of the 100 values and raises the price, while the
    /// other 49 lower it.
    /// </summary>
    private void 中等(Shuju sj, int i, int money, int lv) {
        if (lv <= 50) {
            sj.touZi[i].xianJia = sj.touZi[i].xianJia + money;
            sj.zongZiJin = sj.zongZiJin + money;
            sj.benYueYingLi = sj.benYueYingLi + money;
        } else {
            sj.touZi[i].xianJia = sj.touZi[i].xianJia - money;
            sj.zongZiJin = sj.zongZiJin - money;
            sj.benYueYingLi = sj.benYueYingLi - money;
        }
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
    }
    /// <summary>
    /// Monthly investment update, called from 下一月按钮点击事件. It clears list n115, moves each holding's
    /// price and rebuilds every row in the same format 载入投资数据 uses.
    /// </summary>
    private void 公司和产品升降幅() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        while (mainUI.GetChild("n115").asList.numChildren > 0) {
            mainUI.GetChild("n115").asList.RemoveChildren();
        }
        for (int i = 0; i < sj.touZi.Count; i++) {
            // jiuHui, the party where the holding was bought, sets the size of the move.
            // Random.Range with int bounds excludes the maximum, so the ranges are 50,000 to
            // 99,999 for the friend party, 100,000 to 199,999 for the business party and 200,000
            // to 299,999 for the yacht party. zhang then picks the helper. A holding with jiuHui
            // or zhang outside 0 to 2 keeps its price but still gets a row.
            switch (sj.touZi[i].jiuHui) {
                case 0:
                    int money = UnityEngine.Random.Range(50000, 100000);
                    int lv = UnityEngine.Random.Range(0, 100);
                    switch (sj.touZi[i].zhang) {
                        case 0:
                            涨多(sj, i, money, lv);
                            break;
                        case 1:
                            降多(sj, i, money, lv);
                            break;
                        case 2:
                            中等(sj, i, money, lv);
                            break;
                    }
                    break;
                case 1:
                     money = UnityEngine.Random.Range(100000, 200000);
                     lv = UnityEngine.Random.Range(0, 100);
                    switch (sj.touZi[i].zhang) {
                        case 0:
                            涨多(sj, i, money, lv);
                            break;
                        case 1:
                            降多(sj, i, money, lv);
                            break;
                        case 2:
                            中等(sj, i, money, lv);
                            break;
                    }
                    break;
                case 2:
                     money = UnityEngine.Random.Range(200000, 300000);
                     lv = UnityEngine.Random.Range(0, 100);
                    switch (sj.touZi[i].zhang) {
                        case 0:
                            涨多(sj, i, money, lv);
                            break;
                        case 1:
                            降多(sj, i, money, lv);
                            break;
                        case 2:
                            中等(sj, i, money, lv);
                            break;
                    }
                    break;
            }
            GComponent gcom = UIPackage.CreateObject("Package1", "Component2(5)").asCom;
            // The format string "###,###" writes zero as an empty string and negatives with a
            // leading minus, for example -5,000. 卖出投资 finds the holding by the text before the
            // first space, so the row has to start with the product name.
            gcom.GetChild("n1").text=sj.touZi[i].chanPinName+"  "+ sj.touZi[i].chuangShiRen+ "\n购买价:" + sj.touZi[i].gouMaiJia.ToString("###,###") + "\n现价:" + sj.touZi[i].xianJia.ToString("###,###");
            gcom.GetChild("n2").text = "卖出";
            gcom.GetChild("n2").onClick.Add(卖出投资);//绑定事件
            mainUI.GetChild("n115").asList.AddChild(gcom);

        }
    }


    /// <summary>
    /// Gift of a bouquet: costs 50,000 and adds 5 affection. The cap is checked before the charge,
    /// so a friend at 96 to 99 is refused with no cost, while one at 95 reaches exactly 100.
    /// </summary>
    void 一束鲜花事件() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        if (sj.keYongZiJin < 50000) {
            提示框("对不起，您的可用资金不足！");
            return;
        }
        if (xingBie == 1) {
            for (int i = 0; i < sj.nanHaoYou.Count; i++) {
                if (delName == sj.nanHaoYou[i].name) {
                    if ((sj.nanHaoYou[i].haoGandu + 5) > 100) {
                        return;
                    }
                    sj.nanHaoYou[i].haoGandu += 5;
                    // The tree is cleared and reloaded because each leaf's data array holds a copy
                    // of the affection at index 3. Without the reload, clicking the friend again
                    // would show the old value.
                    mainUI.GetChild("n172").text = "好感度:" + sj.nanHaoYou[i].haoGandu + "%";
                    清除男性朋友节点();
                    载入男性朋友存档();
                    break;
                }
            }
        } else {
            for (int i = 0; i < sj.nvHaoYou.Count; i++) {
                if (delName == sj.nvHaoYou[i].name) {
                    if ((sj.nvHaoYou[i].haoGandu + 5) > 100) {
                        return;
                    }
                    sj.nvHaoYou[i].haoGandu += 5;
                    mainUI.GetChild("n172").text = "好感度:" + sj.nvHaoYou[i].haoGandu + "%";
                    清除女性朋友节点();
                    载入女性朋友存档();
                    break;
                }
            }
        }
        // The cost comes off available funds, total funds and this month's profit, so gifts count
        // as a monthly loss.
        sj.keYongZiJin = sj.keYongZiJin - 50000;//可用资金
        sj.zongZiJin = sj.zongZiJin - 50000;
        sj.benYueYingLi = sj.benYueYingLi - 50000;
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
    }
    /// <summary>
    /// Gift of an egg: costs 10,000 and lowers affection by 1. A friend already at 0 is refused
    /// with no charge.
    /// </summary>
    void 鸡蛋事件() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        if (sj.keYongZiJin < 10000) {
            提示框("对不起，您的可用资金不足！");
            return;
        }
        if (xingBie == 1) {
            for (int i = 0; i < sj.nanHaoYou.Count; i++) {
                if (delName == sj.nanHaoYou[i].name) {
                    if ((sj.nanHaoYou[i].haoGandu - 1) < 0) {
                        return;
                    }
                    sj.nanHaoYou[i].haoGandu -= 1;
                    mainUI.GetChild("n172").text = "好感度:" + sj.nanHaoYou[i].haoGandu + "%";
                    清除男性朋友节点();
                    载入男性朋友存档();
                    break;
                }
            }
        } else {
            for (int i = 0; i < sj.nvHaoYou.Count; i++) {
                if (delName == sj.nvHaoYou[i].name) {
                    if ((sj.nvHaoYou[i].haoGandu - 1) < 0) {
                        return;
                    }
                    sj.nvHaoYou[i].haoGandu -= 1;
                    mainUI.GetChild("n172").text = "好感度:" + sj.nvHaoYou[i].haoGandu + "%";
                    清除女性朋友节点();
                    载入女性朋友存档();
                    break;
                }
            }
        }
        sj.keYongZiJin = sj.keYongZiJin - 10000;//可用资金
        sj.zongZiJin = sj.zongZiJin - 10000;
        sj.benYueYingLi = sj.benYueYingLi - 10000;
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
    }
    /// <summary>
    /// Costs 50,000 and lowers affection by 5. The floor check comes first, so a friend at 4 or
    /// less is refused at no cost.
    /// </summary>
    void 狗屎事件() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        if (sj.keYongZiJin < 50000) {
            提示框("对不起，您的可用资金不足！");
            return;
        }
        if (xingBie == 1) {
            for (int i = 0; i < sj.nanHaoYou.Count; i++) {
                if (delName == sj.nanHaoYou[i].name) {
                    if ((sj.nanHaoYou[i].haoGandu - 5) < 0) {
                        return;
                    }
                    sj.nanHaoYou[i].haoGandu -= 5;
                    mainUI.GetChild("n172").text = "好感度:" + sj.nanHaoYou[i].haoGandu + "%";
                    清除男性朋友节点();
                    载入男性朋友存档();
                    break;
                }
            }
        } else {
            for (int i = 0; i < sj.nvHaoYou.Count; i++) {
                if (delName == sj.nvHaoYou[i].name) {
                    if ((sj.nvHaoYou[i].haoGandu - 5) < 0) {
                        return;
                    }
                    sj.nvHaoYou[i].haoGandu -= 5;
                    mainUI.GetChild("n172").text = "好感度:" + sj.nvHaoYou[i].haoGandu + "%";
                    清除女性朋友节点();
                    载入女性朋友存档();
                    break;
                }
            }
        }
        sj.keYongZiJin = sj.keYongZiJin - 50000;//可用资金
        sj.zongZiJin = sj.zongZiJin - 50000;
        sj.benYueYingLi = sj.benYueYingLi - 50000;
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
    }
    /// <summary>
    /// Cheapest positive gift: 10,000 for +1 affection. A friend already at 100 is refused before
    /// any money is taken.
    /// </summary>
    void 一支鲜花事件() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        if (sj.keYongZiJin < 10000) {
            提示框("对不起，您的可用资金不足！");
            return;
        }
        if (xingBie == 1) {
            for (int i = 0; i < sj.nanHaoYou.Count; i++) {
                if (delName == sj.nanHaoYou[i].name) {
                    if ((sj.nanHaoYou[i].haoGandu + 1) > 100) {
                        return;
                    }
                    sj.nanHaoYou[i].haoGandu += 1;
                    mainUI.GetChild("n172").text = "好感度:" + sj.nanHaoYou[i].haoGandu + "%";
                    清除男性朋友节点();
                    载入男性朋友存档();
                    break;
                }
            }
        } else {
            for (int i = 0; i < sj.nvHaoYou.Count; i++) {
                if (delName == sj.nvHaoYou[i].name) {
                    if ((sj.nvHaoYou[i].haoGandu + 1) > 100) {
                        return;
                    }
                    sj.nvHaoYou[i].haoGandu += 1;
                    mainUI.GetChild("n172").text = "好感度:" + sj.nvHaoYou[i].haoGandu + "%";
                    清除女性朋友节点();
                    载入女性朋友存档();
                    break;
                }
            }
        }
        sj.keYongZiJin = sj.keYongZiJin - 10000;//可用资金
        sj.zongZiJin = sj.zongZiJin - 10000;
        sj.benYueYingLi = sj.benYueYingLi - 10000;
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
    }
    /// <summary>
    /// Builds the four gift rows of list n196 from one template. The titles only display prices and
    /// effects; the real amounts live in the four handlers, so both places have to change together.
    /// Called once from Start, and a second call would add duplicate rows.
    /// </summary>
    void 载入鲜花鸡蛋等() {
        GComponent gcom = UIPackage.CreateObject("Package1", "Component2(6)(1)(1)").asCom;
        gcom.GetChild("title").text = "一支鲜花:￥10,000\n好感度：+1";
        gcom.GetChild("n6").onClick.Add(一支鲜花事件);//绑定事件
        mainUI.GetChild("n196").asList.AddChild(gcom);
        gcom = UIPackage.CreateObject("Package1", "Component2(6)(1)(1)").asCom;
        gcom.GetChild("title").text = "一束鲜花:￥50,000\n好感度：+5";
        gcom.GetChild("n6").onClick.Add(一束鲜花事件);//绑定事件
        mainUI.GetChild("n196").asList.AddChild(gcom);


        gcom = UIPackage.CreateObject("Package1", "Component2(6)(1)(1)").asCom;
        gcom.GetChild("title").text = "鸡蛋:￥10,000\n好感度：-1";
        gcom.GetChild("n6").onClick.Add(鸡蛋事件);//绑定事件
        mainUI.GetChild("n196").asList.AddChild(gcom);
        gcom = UIPackage.CreateObject("Package1", "Component2(6)(1)(1)").asCom;
        gcom.GetChild("title").text = "狗屎:￥50,000\n好感度：-5";
        gcom.GetChild("n6").onClick.Add(狗屎事件);//绑定事件
        mainUI.GetChild("n196").asList.AddChild(gcom);

    }
    /// <summary>
    /// Removes from the three party name pools of each gender the people already in the friend
    /// lists, so nobody is offered twice. Names are matched as strings and only the first match in
    /// each pool is removed per friend.
    /// </summary>
    void 删除已有的朋友()
    {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        for (int i = 0; i < sj.nvHaoYou.Count; i++) {
            for (int j = 0; j < 名字大全.朋友酒会女人名字.Count; j++) {
                if (sj.nvHaoYou[i].name == 名字大全.朋友酒会女人名字[j].名字) {
                    名字大全.朋友酒会女人名字.RemoveAt(j);
                    break;
                }
            }
            for (int j = 0; j < 名字大全.商务酒会女人名字.Count; j++) {
                if (sj.nvHaoYou[i].name == 名字大全.商务酒会女人名字[j].名字) {
                    名字大全.商务酒会女人名字.RemoveAt(j);
                    break;
                }
            }
            for (int j = 0; j < 名字大全.游艇酒会女人名字.Count; j++) {
                if (sj.nvHaoYou[i].name == 名字大全.游艇酒会女人名字[j].名字) {
                    名字大全.游艇酒会女人名字.RemoveAt(j);
                    break;
                }
            }
        }
        for (int i = 0; i < sj.nanHaoYou.Count; i++) {
            for (int j = 0; j < 名字大全.朋友酒会男人名字.Count; j++) {
                if (sj.nanHaoYou[i].name == 名字大全.朋友酒会男人名字[j].名字) {
                    名字大全.朋友酒会男人名字.RemoveAt(j);
                    break;
                }
            }
            for (int j = 0; j < 名字大全.商务酒会男人名字.Count; j++) {
                if (sj.nanHaoYou[i].name == 名字大全.商务酒会男人名字[j].名字) {
                    名字大全.商务酒会男人名字.RemoveAt(j);
                    break;
                }
            }
            for (int j = 0; j < 名字大全.游艇酒会男人名字.Count; j++) {
                if (sj.nanHaoYou[i].name == 名字大全.游艇酒会男人名字[j].名字) {
                    名字大全.游艇酒会男人名字.RemoveAt(j);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Takes companies already held out of the three investment pools by product name. A holding
    /// sold during play is not put back here; it reappears only after Start creates a new 投资 on the
    /// next scene load.
    /// </summary>
    void 删除已有的公司和产品() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        for (int i = 0; i < sj.touZi.Count; i++) {
            for (int j = 0; j < 投资.朋友酒会.Count; j++) {
                if (sj.touZi[i].chanPinName == 投资.朋友酒会[j].公司名或产品名) {
                    投资.朋友酒会.RemoveAt(j);
                    break;
                }
            }
            for (int j = 0; j < 投资.商务酒会.Count; j++) {
                if (sj.touZi[i].chanPinName == 投资.商务酒会[j].公司名或产品名) {
                    投资.商务酒会.RemoveAt(j);
                    break;
                }
            }
            for (int j = 0; j < 投资.游艇酒会.Count; j++) {
                if (sj.touZi[i].chanPinName == 投资.游艇酒会[j].公司名或产品名) {
                    投资.游艇酒会.RemoveAt(j);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Shared purchase logic. gcom is a fresh row template whose first line of n1 must equal one of
    /// these case labels; any other text leaves the price at 0.
    /// </summary>
    void 买入资产复用代码(GComponent gcom) {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        string[] str = gcom.GetChild("n1").text.Split('\n');
        int jiaGe = 0;
        switch (str[0]) {
            case "BBA":
                jiaGe = 320000;
                break;
            case "限量跑车":
                jiaGe = 1000000;
                break;
            case "私人直升机":
                jiaGe = 2500000;
                break;
            case "游艇":
                jiaGe = 2000000;
                break;
            case "民宅房":
                jiaGe = 1000000;
                break;
            case "学区房":
                jiaGe = 2000000;
                break;
            case "复式房":
                jiaGe = 3000000;
                break;
            case "大别墅":
                jiaGe = 4000000;
                break;
        }
        if (sj.keYongZiJin < jiaGe) {
            提示框("对不起，您得可用金币不足!");
            return;
        }
        // A purchase lowers available funds and this month's profit but not total funds. 卖出仓库物品
        // refunds the same price the same way.
        sj.keYongZiJin = sj.keYongZiJin - jiaGe;//扣除可用金币
        sj.benYueYingLi = sj.benYueYingLi - jiaGe;//扣除可用金币
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
        // When the warehouse list is empty, the template itself becomes the first row and a new
        // record with count 1 is saved.
        if (mainUI.GetChild("n191").asList.numItems == 0) {
            ZiChangLei zi = new ZiChangLei();
            zi.name = str[0];
            zi.num = 1;
            zi.jiaGe = jiaGe;
            sj.ziChans.Add(zi);
            保存数据代码._instance.保存数据();
            gcom.GetChild("n1").text = str[0] + "(" + 1 + ")" + "\n购买价:" + jiaGe.ToString("###,###");
            gcom.GetChild("n2").text = "卖出";
            gcom.GetChild("n2").onClick.Add(卖出仓库物品);//绑定事件
            mainUI.GetChild("n191").asList.AddChild(gcom);
            提示框("已加入仓库!");
            print("ok1!!!!!!!");
        } else {
            // Otherwise the new asset's name is compared with each row's text before "(". On a
            // match, the record with that name gains one unit, the row is rewritten and the
            // template is discarded. For example, a second BBA turns the row "BBA(1)" into
            // "BBA(2)".
            for (int i = 0; i < mainUI.GetChild("n191").asList.numItems; i++) {
                GComponent gcom1 = (GComponent)mainUI.GetChild("n191").asList.GetChildAt(i);
                string[] str3 = gcom.GetChild("n1").text.Split('\n');
                string[] str2 = gcom1.GetChild("n1").text.Split('(');
                if (str3[0] == str2[0]) {
                    for (int j = 0; j < sj.ziChans.Count; j++) {
                        if (sj.ziChans[j].name == str[0]) {
                            sj.ziChans[j].num += 1;
                            保存数据代码._instance.保存数据();
                            gcom1.GetChild("n1").text = sj.ziChans[j].name + "(" + sj.ziChans[j].num + ")" + "\n购买价:" + sj.ziChans[j].jiaGe.ToString("###,###");
                            提示框("已加入仓库!");
                            break;
                        }
                    }
                    return;
                }
            }
            // No row matched, so the template becomes a new row with count 1 and a new record is
            // added, as in the empty-list case.
            gcom.GetChild("n1").text = str[0] + "(" + 1 + ")" + "\n购买价:" + jiaGe.ToString("###,###");
            gcom.GetChild("n2").text = "卖出";
            gcom.GetChild("n2").onClick.Add(卖出仓库物品);//绑定事件
            mainUI.GetChild("n191").asList.AddChild(gcom);
            ZiChangLei zi = new ZiChangLei();
            zi.name = str[0];
            zi.num = 1;
            zi.jiaGe = jiaGe;
            sj.ziChans.Add(zi);
            保存数据代码._instance.保存数据();
            提示框("已加入仓库!");
        }
    }
    /// <summary>
    /// Sells one unit of a warehouse asset. The record is found by the row text before "(", and
    /// each sale refunds one unit price to available funds and this month's profit. For example,
    /// selling from BBA(2) leaves BBA(1) and adds 320,000; when the count reaches 0, the record and
    /// its row are removed.
    /// </summary>
    private void 卖出仓库物品(EventContext context) {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        GObject gobj = (GObject)context.sender;
        string[] str = gobj.parent.GetChild("n1").text.Split('(');
        for (int i = 0; i < sj.ziChans.Count; i++) {
            if (sj.ziChans[i].name == str[0]) {
                sj.ziChans[i].num -= 1;
                if (sj.ziChans[i].num <= 0) {
                    sj.keYongZiJin = sj.keYongZiJin + sj.ziChans[i].jiaGe;
                    sj.benYueYingLi = sj.benYueYingLi + sj.ziChans[i].jiaGe;
                    sj.ziChans.RemoveAt(i);
                    mainUI.GetChild("n191").asList.RemoveChild(gobj.parent);
                    break;
                } else {
                    sj.keYongZiJin = sj.keYongZiJin + sj.ziChans[i].jiaGe;
                    sj.benYueYingLi = sj.benYueYingLi + sj.ziChans[i].jiaGe;
                    gobj.parent.GetChild("n1").text = sj.ziChans[i].name + "(" + sj.ziChans[i].num + ")" + "\n购买价:" + sj.ziChans[i].jiaGe.ToString("###,###");
                    break;
                }
            }
        }
        // The sold asset may have been the car in use, so the current vehicle is worked out again
        // before the save.
        骑着什么载具();
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
    }
    /// <summary>
    /// Each buy handler creates the template whose text names its asset. Which template holds which
    /// name is set in the UI package, and 买入资产复用代码 reads the name from it.
    /// </summary>
    void 买入BBA() {
        GComponent gcom = UIPackage.CreateObject("Package1", "Component2(4)").asCom;
        买入资产复用代码(gcom);
    }
    void 买入限量跑车() {
        GComponent gcom = UIPackage.CreateObject("Package1", "Component2(4)(1)").asCom;
        买入资产复用代码(gcom);
    }
    void 买入私人直升机() {
        GComponent gcom = UIPackage.CreateObject("Package1", "Component2(4)(2)").asCom;
        买入资产复用代码(gcom);
    }
    void 买入游艇() {
        GComponent gcom = UIPackage.CreateObject("Package1", "Component2(4)(3)").asCom;
        买入资产复用代码(gcom);
    }
    void 买入别墅() {
        GComponent gcom = UIPackage.CreateObject("Package1", "Component2(3)").asCom;
        买入资产复用代码(gcom);
    }
    void 买入复式房() {
        GComponent gcom = UIPackage.CreateObject("Package1", "Component2(2)").asCom;
        买入资产复用代码(gcom);
    }
    void 买入学区房() {
        GComponent gcom = UIPackage.CreateObject("Package1", "Component2(1)").asCom;
        买入资产复用代码(gcom);
    }
    void 买入民宅房() {
        GComponent gcom = UIPackage.CreateObject("Package1", "Component2").asCom;
        买入资产复用代码(gcom);
    }
    /// <summary>
    /// Public header refresh used after every money or reputation change. Zero is written as a
    /// plain "0" because "###,###" would print nothing. The date is year and month joined by a dot,
    /// for example 3.7, with no zero padding.
    /// </summary>
    public void 载入顶部文字数据() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        if (sj.zongZiJin == 0) {
            mainUI.GetChild("n12").text = "总资产:" + sj.zongZiJin.ToString();//总资产
        } else {
            mainUI.GetChild("n12").text = "总资产:" + sj.zongZiJin.ToString("###,###");//总资产
        }
        if (sj.keYongZiJin == 0) {
            mainUI.GetChild("n13").text = "可用资金:" + sj.keYongZiJin.ToString();//可用资金
        } else {
            mainUI.GetChild("n13").text = "可用资金:" + sj.keYongZiJin.ToString("###,###");//可用资金
        }
        mainUI.GetChild("n99").text = "声望:" + sj.shengWang;//声望
        mainUI.GetChild("n10").text = "健康值:" + sj.jianKangZhi;//健康值
        mainUI.GetChild("n18").text = "年月:" + sj.nian+"."+sj.yue ;//年月
    }
    /// <summary>
    /// Removes the first child until none remain, which empties the folder whatever its size.
    /// </summary>
    void 清除男性朋友节点() {
        while(男性朋友主节点.numChildren> 0) {
            男性朋友主节点.RemoveChildAt(0);
        }
    }
    void 清除女性朋友节点() {
        while (女性朋友主节点.numChildren > 0) {
            女性朋友主节点.RemoveChildAt(0);
        }
    }
    /// <summary>
    /// Removes only the first child, which is enough because 配偶主节点 holds a single spouse at most.
    /// </summary>
    void 清除配偶() {
        if (配偶主节点.numChildren != 0) {
            配偶主节点.RemoveChildAt(0);
        }               
    }
    /// <summary>
    /// Adds one leaf per saved male friend without clearing first; callers clear the folder before
    /// reloading. Layout of the data array: 0 the text shown, 1 the kind tag "1" read by
    /// __clickNode, 2 name, 3 affection, 4 age, 5 looks, 6 character, 7 gender code.
    /// </summary>
    void 载入男性朋友存档() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        List<NanHaoYou> nanRenYuan = sj.nanHaoYou;
        if (nanRenYuan == null) {
            return;
        } else {
            for (int i = 0; i < nanRenYuan.Count; i++) {
                GTreeNode subNode1 = new GTreeNode(false);
                subNode1.data = new string[] { "    " + nanRenYuan[i].name + "\t年龄:" + nanRenYuan[i].nianLing + " 颜值:" + nanRenYuan[i].yanZhi + "% 更多...", "1"
                ,nanRenYuan[i].name,nanRenYuan[i].haoGandu.ToString(),nanRenYuan[i].nianLing.ToString(),
                nanRenYuan[i].yanZhi.ToString(),nanRenYuan[i].renPin.ToString(),nanRenYuan[i].xingBie.ToString() };
                男性朋友主节点.AddChild(subNode1);
            }
        }
    }
    /// <summary>
    /// Female counterpart of 载入男性朋友存档, with the same eight-element data layout and the same need
    /// for the caller to clear the folder first.
    /// </summary>
    void 载入女性朋友存档() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        List<NvHaoYou> nvRenYuan = sj.nvHaoYou;
        if (nvRenYuan == null) {
            return;
        } else {
            for (int i = 0; i < nvRenYuan.Count; i++) {
                GTreeNode subNode2 = new GTreeNode(false);
                subNode2.data = new string[] { "    " + nvRenYuan[i].name + "\t年龄:" + nvRenYuan[i].nianLing + " 颜值:" + nvRenYuan[i].yanZhi + "% 更多...", "1"
                    ,nvRenYuan[i].name,nvRenYuan[i].haoGandu.ToString(),nvRenYuan[i].nianLing.ToString(),
                nvRenYuan[i].yanZhi.ToString(),nvRenYuan[i].renPin.ToString(),nvRenYuan[i].xingBie.ToString() };
                女性朋友主节点.AddChild(subNode2);
            }
        }
    }
    /// <summary>
    /// With a spouse saved, button n209 is switched from 娶TA to 离婚 and one spouse leaf is added,
    /// using the same data layout as the friend leaves.
    /// </summary>
    void 载入配偶存档() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        if (sj.PeiOu == null) {
            return;
        }
        mainUI.GetChild("n209").text = "离婚";//未分离事件
        mainUI.GetChild("n209").onClick.Remove(娶TA);//绑定事件
        mainUI.GetChild("n209").onClick.Add(离婚);//绑定事件          
        GTreeNode subNode2 = new GTreeNode(false);
        subNode2.data = new string[] { "    " + sj.PeiOu.name + "\t年龄:" + sj.PeiOu.nianLing + " 颜值:" + sj.PeiOu.yanZhi + "% 更多...", "1"
                    ,sj.PeiOu.name,sj.PeiOu.haoGandu.ToString(),sj.PeiOu.nianLing.ToString(),
                sj.PeiOu.yanZhi.ToString(),sj.PeiOu.renPin.ToString(),sj.PeiOu.xingBie.ToString() };
        配偶主节点.AddChild(subNode2);
    }
    /// <summary>
    /// Rebuilds warehouse rows from the save in the form "name(count)\n购买价:price". Both the buy
    /// merge and 卖出仓库物品 read the name as the text before "(".
    /// </summary>
    private void 载入仓库数据() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        for (int i = 0; i < sj.ziChans.Count; i++) {
            GComponent gcom = UIPackage.CreateObject("Package1", "Component2(4)").asCom;
            gcom.GetChild("n1").text = sj.ziChans[i].name + "(" + sj.ziChans[i].num + ")" + "\n购买价:" + sj.ziChans[i].jiaGe.ToString("###,###");
            gcom.GetChild("n2").text = "卖出";
            gcom.GetChild("n2").onClick.Add(卖出仓库物品);//绑定事件
            mainUI.GetChild("n191").asList.AddChild(gcom);
        }
    }
    /// <summary>
    /// Rebuilds the investment rows from the save at load, in the same form that 公司和产品升降幅 writes
    /// each month.
    /// </summary>
    private void 载入投资数据() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        for (int i = 0; i < sj.touZi.Count; i++) {
            GComponent gcom = UIPackage.CreateObject("Package1", "Component2(5)").asCom;
            gcom.GetChild("n1").text = sj.touZi[i].chanPinName+"  "+ sj.touZi[i].chuangShiRen+ "\n购买价:" + sj.touZi[i].gouMaiJia.ToString("###,###") + "\n现价:" + sj.touZi[i].xianJia.ToString("###,###");
            gcom.GetChild("n2").text = "卖出";
            gcom.GetChild("n2").onClick.Add(卖出投资);//绑定事件
            mainUI.GetChild("n115").asList.AddChild(gcom);

        }
    }
    /// <summary>
    /// Redraws eight charity rows at load and each month. A temporary copy of all charities is
    /// drawn from without replacement, so the eight rows differ from one another. 慈善数组 must hold at
    /// least eight entries, since each draw shrinks the copy. For example, with 10 entries the
    /// draws range over 0–9, then 0–8, down to 0–2.
    /// </summary>
    void 更新慈善信息() {
        while(mainUI.GetChild("n116").asList.numItems != 0) {
            mainUI.GetChild("n116").asList.RemoveChildAt(0);
        }       
        慈善数据.临时慈善数据.Clear();
        for (int j = 0; j < 慈善数据.慈善数组.Count; j++) {
            慈善数据.临时慈善数据.Add(慈善数据.慈善数组[j]);
        }
        for (int i = 0; i < 8; i++) {
            print("慈善数据.慈善数组:" + 慈善数据.慈善数组.Count);
            int suiJi = UnityEngine.Random.Range(0, 慈善数据.临时慈善数据.Count);
            GComponent gcom = UIPackage.CreateObject("Package1", "Component2(6)").asCom;
            gcom.GetChild("n1").text = 慈善数据.临时慈善数据[suiJi].慈善名字;
            // The prefixes "捐款金额:" and "获得声望:" are read back by 捐款, which strips everything but
            // digits and commas. The label text is therefore the source of the donation amount and
            // the reputation gain.
            gcom.GetChild("n5").text = "捐款金额:"+ 慈善数据.临时慈善数据[suiJi].金额.ToString("###,###") ;
            gcom.GetChild("n6").text = "获得声望:" + 慈善数据.临时慈善数据[suiJi].声望.ToString();
            gcom.GetChild("n2").onClick.Add(捐款);//绑定事件
            mainUI.GetChild("n116").asList.AddChild(gcom);
            慈善数据.临时慈善数据.RemoveAt(suiJi);

        }
    }
    /// <summary>
    /// Tree click handler. Folder nodes carry a string, so only leaves pass the string[] test. For
    /// kind "1", it stores the selected name and gender for later handlers and fills the detail
    /// panel n156.
    /// </summary>
    void __clickNode(EventContext context) {
        GTreeNode node = ((GObject)context.data).treeNode;
        if (node.data is string[]) {
            string[] data = (string[])node.data;
            switch (data[1]) {
                case "1":
                    delName = data[2];
                    print("ddddd:" + data[7]);
                    xingBie = int.Parse(data[7]);
                    mainUI.GetChild("n156").visible = true;
                    mainUI.GetChild("n171").text = "名字:" + data[2];
                    mainUI.GetChild("n172").text = "好感度:" + data[3] + "%";
                    mainUI.GetChild("n173").text = "年龄:" + data[4] + "岁";
                    mainUI.GetChild("n174").text = "颜值:" + data[5] + "%";
                    mainUI.GetChild("n175").text = "人品:" + data[6] + "%";
                    // A spouse gets the 离婚 button, and the gift and delete buttons are disabled.
                    // Any other friend gets 娶TA back, because 离婚 or 载入配偶存档 may have left 离婚 bound.
                    if (node.parent.text == "配偶") {
                        mainUI.GetChild("n209").text = "离婚";//离婚事件
                        mainUI.GetChild("n209").onClick.Remove(娶TA);//绑定事件
                        mainUI.GetChild("n209").onClick.Add(离婚);//绑定事件
                        mainUI.GetChild("n154").enabled = false;
                        mainUI.GetChild("n155").enabled = false;
                    } else {
                        mainUI.GetChild("n209").text = "娶TA";//娶TA事件
                        mainUI.GetChild("n209").onClick.Remove(离婚);//绑定事件
                        mainUI.GetChild("n209").onClick.Add(娶TA);//绑定事件
                        mainUI.GetChild("n154").enabled = true;
                        mainUI.GetChild("n155").enabled = true;
                    }
                    break;
                case "2":
                    print("222222222222222");
                    mainUI.GetChild("n156").visible = true;
                    break;
            }
        }
    }
    /// <summary>
    /// Folder titles come from their string data, and leaves show element 0 of their array.
    /// </summary>
    void RenderTreeNode(GTreeNode node, GComponent obj) {
        if (node.isFolder)
            obj.text = (string)node.data;
        else if (node.data is string[]) {
            string[] data = (string[])node.data;
            obj.text = data[0];
        }
    }
    void 好友对话框关闭事件() {
        mainUI.GetChild("n156").visible = false;
    }
    void 好友更多事件(EventContext d) {
        GObject gObject = (GObject)d.sender;
        print("ddddfffff:"+ gObject.data);
    }

    /// <summary>
    /// Reads the donation amount, the reputation and the funds back from the label text. The regex
    /// keeps only digits and commas (and the minus sign of the funds), so a label like
    /// "捐款金额:1,000,000" parses as 1000000. The saved totals are the ones that count.
    /// </summary>
    void 捐款(EventContext context) {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        GObject gobj = (GObject)context.sender;
        // decimal.Parse with default styles accepts the kept commas as thousands separators when
        // the culture's group separator is a comma. The result is truncated to int.
        int jinE = (int)decimal.Parse(Regex.Replace(gobj.parent.GetChild("n5").text, @"[^\d,\d]", ""));
        int zongZiJin = (int)decimal.Parse(Regex.Replace(mainUI.GetChild("n12").text, @"[^\d,\d-]", ""));//总金币
        int keYongZiJin = (int)decimal.Parse(Regex.Replace(mainUI.GetChild("n13").text, @"[^\d,\d-]", ""));//可用资金
        // Affordability is judged from the available-funds label, not from the save.
        if (keYongZiJin >= jinE) {
            keYongZiJin = keYongZiJin - jinE;
            zongZiJin = zongZiJin - jinE;
                                 
            sj.zongZiJin = sj.zongZiJin - jinE;
            sj.keYongZiJin = sj.keYongZiJin - jinE;
            sj.benYueYingLi = sj.benYueYingLi - jinE;
            // These two writes set the slot in play to the label totals less the donation.
            sj.zongZiJin = zongZiJin;
            sj.keYongZiJin = keYongZiJin;
       
            // Reputation gain is read from the same row's n6 label and added to the saved
            // reputation.
            int shengWang = (int)decimal.Parse(Regex.Replace(gobj.parent.GetChild("n6").text, @"[^\d,\d]", ""));
            sj.shengWang = sj.shengWang + shengWang;
            保存数据代码._instance.保存数据();
            载入顶部文字数据();
            // The donated row is removed, so each listed charity can be donated to once until the
            // list is redrawn.
            mainUI.GetChild("n116").asList.RemoveChild(gobj.parent);

        }
    }
    void 公司名确定点击事件() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        sj.gongSiMing = 获取公司名.text;
        mainUI.GetChild("n49").text = sj.gongSiMing + "公司";
        保存数据代码._instance.保存数据();
    }

    /// <summary>
    /// Closing either button of the low-reputation notice restores normal time, which lets the
    /// party timer run again.
    /// </summary>
    void 知名度对话框确认事件() {
        Time.timeScale = 1;
        mainUI.GetChild("n148").visible = false;        
    }
    void 知名度对话框取消事件() {
        Time.timeScale = 1;
        mainUI.GetChild("n148").visible = false;
    }
   
    /// <summary>
    /// Controller c2 switches pages: 0 is the company page and 3 the assets page.
    /// </summary>
    void 公司按钮点击事件()
    {
        mainUI.GetController("c2").selectedIndex = 0;
    }
    void 资产按钮点击事件()
    {
        mainUI.GetController("c2").selectedIndex = 3;
    }
    /// <summary>
    /// Picks the best house owned, in the order 大别墅, 复式房, 学区房, 民宅房, and falls back to 天桥底下. Only
    /// the fallback saves here; 获得房子声望, which step 6 calls right after, saves in every case.
    /// </summary>
    void 住的什么房() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        for (int i = 0; i < sj.ziChans.Count; i++) {
            if (sj.ziChans[i].name == "大别墅") {
                sj.fang = "大别墅";
                return;
            }
        }
        for (int i = 0; i < sj.ziChans.Count; i++) {
            if (sj.ziChans[i].name == "复式房") {
                sj.fang = "复式房";
                return;
            }
        }
        for (int i = 0; i < sj.ziChans.Count; i++) {
            if (sj.ziChans[i].name == "学区房") {
                sj.fang = "学区房";
                return;
            }
        }
        for (int i = 0; i < sj.ziChans.Count; i++) {
            if (sj.ziChans[i].name == "民宅房") {
                sj.fang = "民宅房";
                return;
            }
        }
        sj.fang = "天桥底下";
        保存数据代码._instance.保存数据();

    }
    /// <summary>
    /// Adds a reputation change for the current home: -1 under the bridge, then +2, +3, +4 and +5
    /// up to the villa. It returns the change for the log text; an unknown value gives 0.
    /// </summary>
    int 获得房子声望() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        int shengWang=0;
        if (sj.fang == "天桥底下") {
            shengWang = -1;
            sj.shengWang -= 1;
            
        } else if (sj.fang == "民宅房") {
            shengWang = shengWang + 2;
            sj.shengWang += 2;
            
        } else if (sj.fang == "学区房") {
            shengWang = shengWang + 3;
            sj.shengWang += 3;

        } else if (sj.fang == "复式房") {
            shengWang = shengWang + 4;
            sj.shengWang += 4;

        } else if (sj.fang == "大别墅") {
            shengWang = shengWang + 5;
            sj.shengWang += 5;
        }
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
        return shengWang;
    }
    /// <summary>
    /// Picks the car in the order 限量跑车, BBA, then 自行车. Helicopter and yacht are tracked in separate
    /// fields by 直升机载具 and 游艇载具.
    /// </summary>
    void 骑着什么载具() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        for (int i = 0; i < sj.ziChans.Count; i++) {
            if (sj.ziChans[i].name == "限量跑车") {
                sj.zaiJu = "限量跑车";
                return;
            }
        }
        for (int i = 0; i < sj.ziChans.Count; i++) {
            if (sj.ziChans[i].name == "BBA") {
                sj.zaiJu = "BBA";
                return;
            }
        }
        sj.zaiJu = "自行车";
        保存数据代码._instance.保存数据();

    }
    /// <summary>
    /// Reputation for the car used on a party trip: -1 for the bicycle, +1 for BBA and +2 for the
    /// sports car. It is applied on both the outward and the return trip.
    /// </summary>
    int 获得载具声望() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        int shengWang = 0;
        if (sj.zaiJu == "自行车") {
            shengWang = -1;
            sj.shengWang -= 1;

        } else if (sj.zaiJu == "BBA") {
            shengWang = shengWang + 1;
            sj.shengWang += 1;

        } else if (sj.zaiJu == "限量跑车") {
            shengWang = shengWang + 2;
            sj.shengWang += 2;

        }       
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
        return shengWang;
    }
    /// <summary>
    /// Adds a flat 5 reputation and returns it. It is used for both legs of the business party,
    /// which checks for the helicopter before it starts.
    /// </summary>
    int 获得直升机声望() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        sj.shengWang = sj.shengWang + 5;
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
        return 5;
    }

    /// <summary>
    /// Sets zhiShengJiZaiJu to "私人直升机" if one is stored and to "" otherwise; 商务酒会 and 更新感冒号 test
    /// it. This method does not save.
    /// </summary>
    void 直升机载具() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        for (int i = 0; i < sj.ziChans.Count; i++) {
            if (sj.ziChans[i].name == "私人直升机") {
                sj.zhiShengJiZaiJu = "私人直升机";
                return;
            }
        }
        sj.zhiShengJiZaiJu = "";
    }
    /// <summary>
    /// Same check for the yacht field, which 游艇酒会 and 更新感冒号 read.
    /// </summary>
    void 游艇载具() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        for (int i = 0; i < sj.ziChans.Count; i++) {
            if (sj.ziChans[i].name == "游艇") {
                sj.youTingZaiJu = "游艇";
                return;
            }
        }
        sj.youTingZaiJu = "";
    }

   

    
    void 朋友酒会() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        // Hides a finished party panel first, so a new party can start after a completed one.
        取消酒会事件();
        // A party already held this month gets only a notice; the flag is cleared by 下一月按钮点击事件.
        if (sj.isPengYouJiuHuiShiJian) {
            mainUI.GetChild("n148").visible = false;
            mainUI.GetChild("n189").visible = true;
            mainUI.GetChild("n186").text = "当月已参加过朋友酒会！";
            mainUI.GetChild("n187").text = "确定";
            mainUI.GetChild("n188").text = "取消";
            取消按钮所有状态();
            mainUI.GetChild("n187").onClick.Add(已添加好友列表);
            mainUI.GetChild("n188").onClick.Add(已添加好友列表);
            return;
        }
        // A visible n140 here means a party is still running, since 取消酒会事件 only hides it after
        // step 6. The click is ignored.
        if (mainUI.GetChild("n140").visible == true)
        {
            return;
        }
        mainUI.GetChild("n141").text = "朋友酒会";
        哪个酒会 = 0;
        骑着什么载具();
        mainUI.GetChild("n140").visible = true;
        保存数据代码._instance.保存数据();
        // Departure reputation is applied at this point, and the log is reset to this single line.
        // The close button n144 stays hidden until step 6 shows it.
        酒会事件滚动 = "司机开着[color=#00FF00]" + sj.zaiJu + "(声望增加:" + 获得载具声望() + ")[/color]载着您去了。\n\n";
        mainUI.GetChild("n139").text = 酒会事件滚动;
        mainUI.GetChild("n144").visible = false;
    }
    /// <summary>
    /// is商务酒会 is set only when the party starts. It turns off road events until step 6 clears it.
    /// </summary>
    void 商务酒会() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        取消酒会事件();
        if (sj.isShangWuJiuHuiShiJian) {
            mainUI.GetChild("n148").visible = false;
            mainUI.GetChild("n189").visible = true;
            mainUI.GetChild("n186").text = "当月已参加过商务酒会！";
            mainUI.GetChild("n187").text = "确定";
            mainUI.GetChild("n188").text = "取消";
            取消按钮所有状态();
            mainUI.GetChild("n187").onClick.Add(已添加好友列表);
            mainUI.GetChild("n188").onClick.Add(已添加好友列表);
            return;
        }      
        // The helicopter field is refreshed so that a purchase or sale made this month is taken
        // into account. The notice below does not call 取消按钮所有状态, so n187 and n188 keep their
        // earlier handlers.
        直升机载具();
        if (sj.zhiShengJiZaiJu == "" || sj.shengWang < 50) {
            mainUI.GetChild("n189").visible = true;
            mainUI.GetChild("n186").text = "声望达到50和购买直升机开放,投资项目更高级，帅哥美女更多！！！";
            return; 
        } else {
            if (mainUI.GetChild("n140").visible == true)
            {
                return;
            }
            mainUI.GetChild("n141").text = "商务酒会";
            哪个酒会 = 1;
            is商务酒会 = true;
            mainUI.GetChild("n140").visible = true;
            // The outward flight adds 5 reputation, and the return in step 4 adds another 5.
            酒会事件滚动 = "司机开着[color=#00FF00]" + sj.zhiShengJiZaiJu + "(声望增加:" + 获得直升机声望() + ")[/color]载着您去了。\n\n";
            mainUI.GetChild("n139").text = 酒会事件滚动;
            mainUI.GetChild("n144").visible = false;
        }
    }
    void 游艇酒会() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        取消酒会事件();
        if (sj.isYouTingJiuHuiShiJian)
        {
            mainUI.GetChild("n148").visible = false;
            mainUI.GetChild("n189").visible = true;
            mainUI.GetChild("n186").text = "当月已参加过游艇酒会！";
            mainUI.GetChild("n187").text = "确定";
            mainUI.GetChild("n188").text = "取消";
            取消按钮所有状态();
            mainUI.GetChild("n187").onClick.Add(已添加好友列表);
            mainUI.GetChild("n188").onClick.Add(已添加好友列表);
            return;
        }
        游艇载具();
        // Needs a stored yacht and at least 100 reputation. The trip itself is made by car: 骑着什么载具
        // and 获得载具声望 decide the vehicle text and the reputation.
        if (sj.youTingZaiJu == "" || sj.shengWang < 100) {
            mainUI.GetChild("n189").visible = true;
            mainUI.GetChild("n186").text = "声望达到100和购买游艇开放,投资项目更高级，明星帅哥美女更多！！！";
            return;
        } else {
            if (mainUI.GetChild("n140").visible == true)
            {
                return;
            }
            mainUI.GetChild("n141").text = "游艇酒会";
            哪个酒会 = 2;
            骑着什么载具();
            mainUI.GetChild("n140").visible = true;
            酒会事件滚动 = "司机开着[color=#00FF00]" + sj.zaiJu + "(声望增加:" + 获得载具声望() + ")[/color]载着您去了。\n\n";
            mainUI.GetChild("n139").text = 酒会事件滚动;
            mainUI.GetChild("n144").visible = false;
        }
    }
    void 取消酒会条件提示框() {
        mainUI.GetChild("n189").visible = false;
    }
    /// <summary>
    /// Month advance. All three party flags, in memory and in the save, are cleared first, so every
    /// party reopens. The win and loss check runs after the price moves, so this month's changes
    /// count. Then this month's profit becomes last month's and flows through 月总结 into the quarter
    /// and year totals.
    /// </summary>
    void 下一月按钮点击事件()
    {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        mainUI.GetController("c1").selectedIndex = 0;
        mainUI.GetController("c2").selectedIndex = 0;
        是否停止朋友酒会事件 = false;
        是否停止商务酒会事件 = false;
        是否停止游艇酒会事件 = false;
        sj.isPengYouJiuHuiShiJian = false;
        sj.isShangWuJiuHuiShiJian = false;
        sj.isYouTingJiuHuiShiJian = false;
        更新日期();
        公司和产品升降幅();
        更新慈善信息();
        更新感冒号();
        失败与成功检测();
        sj.shangYueYingLi = sj.benYueYingLi;
        sj.benYueYingLi = 0;
        月总结();
        季度总结();
        年总结();
        保存数据代码._instance.保存数据();
    }
   
    /// <summary>
    /// Runs on a change of year. Every friend and the spouse grow one year older, and all three
    /// folders are rebuilt, because the leaves hold copies of the age.
    /// </summary>
    private void 好友年龄增加() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        for (int i = 0; i < sj.nvHaoYou.Count; i++) {
            sj.nvHaoYou[i].nianLing += 1;
        }
        for (int i = 0; i < sj.nanHaoYou.Count; i++) {
            sj.nanHaoYou[i].nianLing += 1;
        }
        if (sj.PeiOu != null) {
            sj.PeiOu.nianLing += 1;
        }        
        清除女性朋友节点();
        载入女性朋友存档();
        清除男性朋友节点();
        载入男性朋友存档();
        清除配偶();
        载入配偶存档();
    }
    /// <summary>
    /// Moves the calendar one month. Month 12 rolls over to month 1 of the next year, adds one to
    /// yongShiNian and ages everyone; for example, 2.12 becomes 3.1.
    /// </summary>
    private void 更新日期() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        sj.yue += 1;
        if (sj.yue > 12) {
            sj.nian += 1;
            sj.yongShiNian += 1;
            sj.yue = 1;
            好友年龄增加();
        }
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
    }
    /// <summary>
    /// Closes a finished party. While a party runs its close button n144 is hidden, and the panel
    /// stays, so the party buttons' n140 check keeps it from being restarted.
    /// </summary>
    private void 取消酒会事件() {
        if (mainUI.GetChild("n144").visible) {
            mainUI.GetChild("n140").visible = false;
        }
    }
    /// <summary>
    /// Picks a random person from the pool without removing them. Only 确定加好友 removes a person, so
    /// someone turned away can be offered again. An empty pool returns null, and 酒会事件处理 then ends
    /// without a dialog.
    /// </summary>
    人物属性 获取朋友酒会女朋友() {
        if (名字大全.朋友酒会女人名字.Count <= 0 ) {
            return null;
        } else {
            int sui = UnityEngine.Random.Range(0, 名字大全.朋友酒会女人名字.Count);
            return 名字大全.朋友酒会女人名字[sui];
        }

    }
    /// <summary>
    /// Same random draw from the male friend-party pool, returning null when it is empty.
    /// </summary>
    人物属性 获取朋友酒会男朋友() {
        if (名字大全.朋友酒会男人名字.Count <= 0) {
            return null;
        } else {
            int sui = UnityEngine.Random.Range(0, 名字大全.朋友酒会男人名字.Count);
            return 名字大全.朋友酒会男人名字[sui];
        }
    }
    人物属性 获取商务酒会女朋友() {
        if (名字大全.商务酒会女人名字.Count <= 0) {
            return null;
        } else {
            int sui = UnityEngine.Random.Range(0, 名字大全.商务酒会女人名字.Count);
            return 名字大全.商务酒会女人名字[sui];
        }
    }
    人物属性 获取商务酒会男朋友() {
        if (名字大全.商务酒会男人名字.Count <= 0) {
            return null;
        } else {
            int sui = UnityEngine.Random.Range(0, 名字大全.商务酒会男人名字.Count);
            return 名字大全.商务酒会男人名字[sui];
        }
    }
    人物属性 获取游艇酒会女朋友() {
        if (名字大全.游艇酒会女人名字.Count <= 0) {
            return null;
        } else {
            int sui = UnityEngine.Random.Range(0, 名字大全.游艇酒会女人名字.Count);
            return 名字大全.游艇酒会女人名字[sui];
        }
    }
    人物属性 获取游艇酒会男朋友() {
        if (名字大全.游艇酒会男人名字.Count <= 0) {
            return null;
        } else {
            int sui = UnityEngine.Random.Range(0, 名字大全.游艇酒会男人名字.Count);
            return 名字大全.游艇酒会男人名字[sui];
        }
    }

    /// <summary>
    /// As with the business and yacht pools, the drawn company is taken out of the pool here.
    /// Declining adds it again through 不投资.
    /// </summary>
    公司属性 获得朋友酒会公司() {
        if (投资.朋友酒会.Count <= 0) {
            return null;
        } else {
            int sui = UnityEngine.Random.Range(0, 投资.朋友酒会.Count);
            var gongSi = 投资.朋友酒会[sui];
            投资.朋友酒会.RemoveAt(sui);
            return gongSi;
        }
    }
    /// <summary>
    /// Draws and removes a company from the business pool, as the friend-party version does.
    /// </summary>
    公司属性 获得商务酒会公司() {
        if (投资.商务酒会.Count <= 0) {
            return null;
        } else {
            int sui = UnityEngine.Random.Range(0, 投资.商务酒会.Count);
            var gongSi = 投资.商务酒会[sui];
            投资.商务酒会.RemoveAt(sui);
            return gongSi;
        }
    }
    /// <summary>
    /// Draws and removes a company from the yacht pool; 不投资 puts it back if the offer is declined.
    /// </summary>
    公司属性 获得游艇酒会公司() {
        if (投资.游艇酒会.Count <= 0) {
            return null;
        } else {
            int sui = UnityEngine.Random.Range(0, 投资.游艇酒会.Count);
            var gongSi = 投资.游艇酒会[sui];
            投资.游艇酒会.RemoveAt(sui);
            return gongSi;
        }
    }
    /// <summary>
    /// Shared close handler of the prompt n189. It also sets Time.timeScale back to 1, which
    /// resumes a party that a dialog had paused.
    /// </summary>
    void 已添加好友列表() {
        Time.timeScale = 1;
        mainUI.GetChild("n189").visible = false;
    }
    void 关闭赠送对话框() {
        mainUI.GetChild("n199").visible = false;
    }
    /// <summary>
    /// Opens the gift dialog n199. Its gift rows act on the friend stored in delName by the last
    /// tree click.
    /// </summary>
    void 赠送东西() {
        mainUI.GetChild("n199").visible = true;
    }
    /// <summary>
    /// Clears the spouse, saves and removes the single spouse leaf. The person is not returned to
    /// the friend lists, and n209 keeps its 离婚 binding until a non-spouse leaf is clicked.
    /// </summary>
    void 离婚() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        sj.PeiOu = null;
        保存数据代码._instance.保存数据();
        配偶主节点.RemoveChildAt(0);
        mainUI.GetChild("n156").visible = false;
    }
    /// <summary>
    /// Copies friend i of the list chosen by xingBie into a new NvHaoYou record, which holds the
    /// spouse for either gender. Then it rebinds n209 to 离婚 and adds the spouse leaf.
    /// </summary>
    void 加入配偶列表(int i) {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        if (xingBie == 0) {
            sj.PeiOu = new NvHaoYou();
            sj.PeiOu.name = sj.nvHaoYou[i].name;
            sj.PeiOu.nianLing = sj.nvHaoYou[i].nianLing;
            sj.PeiOu.yanZhi = sj.nvHaoYou[i].yanZhi;
            sj.PeiOu.haoGandu = sj.nvHaoYou[i].haoGandu;
            sj.PeiOu.xingBie = sj.nvHaoYou[i].xingBie;
            sj.PeiOu.renPin = sj.nvHaoYou[i].renPin;
        }       
        if (xingBie == 1) {
            sj.PeiOu = new NvHaoYou();
            sj.PeiOu.name = sj.nanHaoYou[i].name;
            sj.PeiOu.nianLing = sj.nanHaoYou[i].nianLing;
            sj.PeiOu.yanZhi = sj.nanHaoYou[i].yanZhi;
            sj.PeiOu.haoGandu = sj.nanHaoYou[i].haoGandu;
            sj.PeiOu.xingBie = sj.nanHaoYou[i].xingBie;
            sj.PeiOu.renPin = sj.nanHaoYou[i].renPin;
        }
        mainUI.GetChild("n209").text = "离婚";//未分离事件
        mainUI.GetChild("n209").onClick.Remove(娶TA);//绑定事件
        mainUI.GetChild("n209").onClick.Add(离婚);//绑定事件          
        GTreeNode subNode1 = new GTreeNode(false);
        subNode1.data = new string[] { "    " + sj.PeiOu.name + "\t年龄:" + sj.PeiOu.nianLing + " 颜值:" + sj.PeiOu.yanZhi + "% 更多...", "1"
                    ,sj.PeiOu.name,sj.PeiOu.haoGandu.ToString(),sj.PeiOu.nianLing.ToString(),
                sj.PeiOu.yanZhi.ToString(),sj.PeiOu.renPin.ToString(),sj.PeiOu.xingBie.ToString() };
        配偶主节点.AddChild(subNode1);
    }
    /// <summary>
    /// Marriage rules: only one spouse, xingBie 1 is refused, and affection must be at least 100,
    /// which the capped gifts can reach exactly.
    /// </summary>
    void 娶TA() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        if (sj.PeiOu!= null) {
            提示框("只能娶一个配偶！");
            return;
        }
        if (xingBie == 1) {
            提示框("不可以娶同性！");
            return;
        }
        if (xingBie == 0) {
            for (int i = 0; i < sj.nvHaoYou.Count; i++) {
                if (delName == sj.nvHaoYou[i].name) {
                    if (sj.nvHaoYou[i].haoGandu >= 100) {
                        提示框("已添加“我”配偶列表里！");
                        // The copy is made before 删除好友, because deleting removes the record at
                        // index i that 加入配偶列表 reads.
                        加入配偶列表(i);
                        删除好友();
                        break;
                    } else {
                        提示框("好感到未到100%,不能娶之！");
                        break;
                    }

                }
            }
        }
        if (xingBie == 1) {
            for (int i = 0; i < sj.nanHaoYou.Count; i++) {
                if (delName == sj.nanHaoYou[i].name) {
                    if (sj.nanHaoYou[i].haoGandu >= 100) {
                        提示框("已添加“我”配偶列表里！");
                        加入配偶列表(i);
                        删除好友();
                        break;
                    } else {
                        提示框("好感到未到100%,不能娶之！");
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// General notice shown in n189. Both its buttons close it through 已添加好友列表, which also restores
    /// normal time.
    /// </summary>
    public void 提示框(string str) {
        mainUI.GetChild("n189").visible = true;
        mainUI.GetChild("n186").text = str;
        mainUI.GetChild("n187").text = "确定";
        mainUI.GetChild("n188").text = "取消";
        取消按钮所有状态();
        mainUI.GetChild("n187").onClick.Add(已添加好友列表);
        mainUI.GetChild("n188").onClick.Add(已添加好友列表);
    }
    private void 胜利提示框(string str) {
        mainUI.GetChild("n228").visible = true;
        mainUI.GetChild("n225").text = str;
    }
    /// <summary>
    /// Marks the ad as the two-year extension and shows it; 广告奖励 applies the reward if the ad
    /// finishes. The failure dialog closes right away, whatever the ad's outcome.
    /// </summary>
    private void 增加两年() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        sj.jieMian = 1;
        Example.Ex.ShowExpressRewardAd();
        关闭失败提示();
    }
    /// <summary>
    /// Marks the ad as a revive, shows it and closes the out-of-funds dialog.
    /// </summary>
    private void 复活() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        sj.jieMian = 2;
        Example.Ex.ShowExpressRewardAd();
        关闭失败提示2();
    }
    void 关闭失败提示() {
        mainUI.GetChild("n221").visible = false;
    }
    void 关闭失败提示2() {
        mainUI.GetChild("n236").visible = false;
    }
    
    /// <summary>
    /// Years-exhausted dialog. The extension button is bound only while uses remain, and its label
    /// shows the count. At zero the handler is removed, so the button does nothing.
    /// </summary>
    private void 失败提示框(string str) {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        mainUI.GetChild("n221").visible = true;
        mainUI.GetChild("n218").text = str;
        sj.jieMian = 1;
        if (sj.huoQuLiangNianCiShu > 0) {
            mainUI.GetChild("n219").onClick.Add(增加两年);
            mainUI.GetChild("n219").text = "增加两年" + "(" + sj.huoQuLiangNianCiShu + ")";
        } else {
            mainUI.GetChild("n219").text = "增加两年(0)";
            mainUI.GetChild("n219").onClick.Remove(增加两年);
       }
    }
    /// <summary>
    /// Out-of-funds dialog, with the same pattern applied to the revive count and button n234.
    /// </summary>
    private void 失败提示框2(string str) {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        mainUI.GetChild("n236").visible = true;
        mainUI.GetChild("n233").text = str;
        sj.jieMian = 2;
        if (sj.fuHuoCiShu > 0) {
            mainUI.GetChild("n234").onClick.Add(复活);
            mainUI.GetChild("n234").text = "广告复活" + "(" + sj.fuHuoCiShu + ")";
        } else {
            mainUI.GetChild("n234").text = "广告复活(0)";
            mainUI.GetChild("n234").onClick.Remove(复活);
        }
    }
    /// <summary>
    /// Deletes the friend named by delName. The folder is emptied from the last index down, using
    /// the saved list's length as the node count, then the first record with that name is removed
    /// and the folder is rebuilt from the save.
    /// </summary>
    void 删除好友()
    {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        if (xingBie == 0) {
            for (int i = sj.nvHaoYou.Count-1; i >=0 ; i--) {
                女性朋友主节点.RemoveChildAt(i);
            }
            for (int i = 0; i < sj.nvHaoYou.Count; i++)
            {
                if (delName == sj.nvHaoYou[i].name) 
                {
                    sj.nvHaoYou.RemoveAt(i);
                    break;
                }
            }
            载入女性朋友存档();
        }
        if (xingBie == 1) {
            for (int i = sj.nanHaoYou.Count-1; i >= 0; i--) {
                男性朋友主节点.RemoveChildAt(i);
            }
            for (int i = 0; i < sj.nanHaoYou.Count; i++) {
                if (delName == sj.nanHaoYou[i].name) {
                    sj.nanHaoYou.RemoveAt(i);
                    break;
                }
            }
            载入男性朋友存档();
        }
        保存数据代码._instance.保存数据();
        mainUI.GetChild("n156").visible = false;
    }
   
    /// <summary>
    /// Accept handler for a woman met at a party. The person comes from n149.data, set in 酒会事件处理.
    /// The new leaf is added directly, the record is saved, and the person leaves the current
    /// party's pool for the rest of the session.
    /// </summary>
    void 确定加好友(EventContext context) {
        人物属性 eos = (人物属性)((GObject)context.sender).data;
        GTreeNode subNode1 = new GTreeNode(false);
        subNode1.data = new string[] { "    " + eos.名字 + " 年龄: " + eos.年龄.ToString() + " 颜值: " + eos.颜值.ToString() + "% 更多... ", "1"
                    ,eos.名字,"0",eos.年龄.ToString(),eos.颜值.ToString()
                ,eos.人品.ToString(),eos.性别.ToString()};
        女性朋友主节点.AddChild(subNode1);
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        NvHaoYou nv = new NvHaoYou();
        nv.name = eos.名字;
        nv.nianLing = eos.年龄;
        nv.yanZhi = eos.颜值;
        nv.renPin = eos.人品;
        nv.haoGandu = eos.好感度;
        nv.xingBie = eos.性别;
        sj.nvHaoYou.Add(nv);
        保存数据代码._instance.保存数据();
        switch (哪个酒会) {
            case 0:
                名字大全.朋友酒会女人名字.Remove(eos);
                break;
            case 1:
                名字大全.商务酒会女人名字.Remove(eos);
                break;
            case 2:
                名字大全.游艇酒会女人名字.Remove(eos);
                break;
        }
        // The confirmation notice replaces dialog n148. Closing it through 已添加好友列表 restores the
        // time scale that 酒会事件处理 set to 0, so the party continues.
        mainUI.GetChild("n148").visible = false;
        mainUI.GetChild("n189").visible = true;
        mainUI.GetChild("n186").text = "已添加“我”好友列表里！";
        mainUI.GetChild("n187").text = "确定";
        mainUI.GetChild("n188").text = "取消";
        取消按钮所有状态();
        mainUI.GetChild("n187").onClick.Add(已添加好友列表);
        mainUI.GetChild("n188").onClick.Add(已添加好友列表);
    }
    /// <summary>
    /// Male counterpart of 确定加好友: it adds to the male folder, the nanHaoYou list and the male
    /// pools.
    /// </summary>
    void 确定加好友男(EventContext context) {
        人物属性 eos = (人物属性)((GObject)context.sender).data;
        GTreeNode subNode1 = new GTreeNode(false);
        subNode1.data = new string[] { "    " + eos.名字 + " 年龄: " + eos.年龄.ToString() + " 颜值: " + eos.颜值.ToString() + "% 更多... ", "1"
                    ,eos.名字,"0",eos.年龄.ToString(),eos.颜值.ToString()
                ,eos.人品.ToString(),eos.性别.ToString()};
        男性朋友主节点.AddChild(subNode1);
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        NanHaoYou nv = new NanHaoYou();
        nv.name = eos.名字;
        nv.nianLing = eos.年龄;
        nv.yanZhi = eos.颜值;
        nv.renPin = eos.人品;
        nv.haoGandu = eos.好感度;
        nv.xingBie = eos.性别;
        sj.nanHaoYou.Add(nv);
        保存数据代码._instance.保存数据();
        switch (哪个酒会) {
            case 0:
                名字大全.朋友酒会男人名字.Remove(eos);
                break;
            case 1:
                名字大全.商务酒会男人名字.Remove(eos);
                break;
            case 2:
                名字大全.游艇酒会男人名字.Remove(eos);
                break;
        }
        mainUI.GetChild("n148").visible = false;
        mainUI.GetChild("n189").visible = true;
        mainUI.GetChild("n186").text = "已添加“我”好友列表里！";
        mainUI.GetChild("n187").text = "确定";
        mainUI.GetChild("n188").text = "取消";
       mainUI.GetChild("n187").onClick.Add(已添加好友列表);
        mainUI.GetChild("n188").onClick.Add(已添加好友列表);
    }
    /// <summary>
    /// Declining only closes the dialog and resumes time; the person stays in the pool and may be
    /// offered again.
    /// </summary>
    void 不加好友(EventContext context) {
        Time.timeScale = 1;
        mainUI.GetChild("n148").visible = false;
    }
    /// <summary>
    /// Sells a holding found by the row text before the first space. Its current price goes to
    /// available funds and this month's profit. For example, a holding bought at 1,000,000 and now
    /// worth 1,150,000 adds 1,150,000. The row is removed whether or not a record matched.
    /// </summary>
    void 卖出投资(EventContext context) {
        GObject gObject = (GObject)context.sender;
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        string[] str = gObject.parent.GetChild("n1").text.Split(' ');
        print(str[0]);
        for (int i = 0; i < sj.touZi.Count; i++) {
            if (sj.touZi[i].chanPinName == str[0]) {
                sj.keYongZiJin += sj.touZi[i].xianJia;
                sj.benYueYingLi += sj.touZi[i].xianJia;
                sj.touZi.RemoveAt(i);
              
                载入顶部文字数据();
               
                保存数据代码._instance.保存数据();
                break;
            }
        }
       
        mainUI.GetChild("n115").asList.RemoveChild(gObject.parent);
    }
    /// <summary>
    /// Buying needs 融资金额 &lt;= available funds; a refused company goes back to its pool as a
    /// declined one does. The purchase price and current price both start at the amount raised.
    /// Total funds are not changed, only available funds and this month's profit.
    /// </summary>
    void 确定投资(EventContext context) {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        Time.timeScale = 1;
        mainUI.GetChild("n148").visible = false;
        // The offer object travels in n149.data. 不投资 is called with the same context and reads
        // that same data to return the company to its pool.
        公司属性 eos = (公司属性)((GObject)context.sender).data;       
        if (eos.融资金额 > sj.keYongZiJin) {
            不投资(context);
            提示框("可用金币不足！");
            return;
        }
            GComponent gcom = UIPackage.CreateObject("Package1", "Component2(5)").asCom;
            gcom.GetChild("n1").text = eos.公司名或产品名 + "  " + eos.创始人名字 + "\n购买价格:" + eos.融资金额.ToString("###,###") + "\n现价:" + eos.融资金额.ToString("###,###");
            gcom.GetChild("n2").onClick.Add(卖出投资);//绑定事件
   
            TouZiGongSiOrChanPin tz = new TouZiGongSiOrChanPin();
            tz.chanPinName = eos.公司名或产品名;
            tz.chuangShiRen = eos.创始人名字;
            tz.gouMaiJia = eos.融资金额;
            tz.xianJia = eos.融资金额;
            // The party and trend code are copied into the holding, so each month 公司和产品升降幅 knows
            // the size and direction of its moves.
            tz.jiuHui = eos.哪个酒会;
            tz.zhang = eos.是否涨多;
            sj.touZi.Add(tz);
            sj.keYongZiJin -= tz.xianJia;
            sj.benYueYingLi -= tz.xianJia;
            载入顶部文字数据();
            保存数据代码._instance.保存数据();
        switch (哪个酒会) {
            case 0:
                投资.朋友酒会.Remove(eos);
                break;
            case 1:
                投资.商务酒会.Remove(eos);
                break;
            case 2:
                投资.游艇酒会.Remove(eos);
                break;
        }
        
        mainUI.GetChild("n115").asList.AddChild(gcom);
        mainUI.GetChild("n148").visible = false;
        mainUI.GetChild("n189").visible = true;
        mainUI.GetChild("n186").text = "已添加“投资”列表里！";
        mainUI.GetChild("n187").text = "确定";
        mainUI.GetChild("n188").text = "取消";
        取消按钮所有状态();
        mainUI.GetChild("n187").onClick.Add(已添加好友列表);
        mainUI.GetChild("n188").onClick.Add(已添加好友列表);
    }
    /// <summary>
    /// Closes the offer and returns the company to the pool named by its own 哪个酒会 field, so it can
    /// be offered again.
    /// </summary>
    void 不投资(EventContext context) {
        Time.timeScale = 1;
        mainUI.GetChild("n148").visible = false;
        公司属性 eos = (公司属性)((GObject)context.sender).data;

        switch (eos.哪个酒会) {
            case 0:
                投资.朋友酒会.Add(eos);
                break;
            case 1:
                投资.商务酒会.Add(eos);
                break;
            case 2:
                投资.游艇酒会.Add(eos);
                break;
        }
    }

    /// <summary>
    /// Resolves what happens at the party itself (step 3). With a saved reputation of 15 or less
    /// nothing happens.
    /// </summary>
    void 酒会事件处理() {
        // The notice hides the speaker label n146 and pauses time, which halts the party timer
        // until either button restores it.
        if (保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum].shengWang <= 15) {
            Time.timeScale = 0;
            mainUI.GetChild("n148").visible = true;
            mainUI.GetChild("n146").visible = false;
            mainUI.GetChild("n147").text = "酒会上您知名度(声望需达到15)太低，什么都没发生！！";
            mainUI.GetChild("n149").text = "确定";
            mainUI.GetChild("n151").text = "取消";
            取消按钮所有状态();
            mainUI.GetChild("n149").onClick.Add(知名度对话框确认事件);
            取消n151按钮所有状态();
            mainUI.GetChild("n151").onClick.Add(知名度对话框取消事件);
            return;
        }
        // Random.Range(0, 3) gives 0, 1 or 2, each a third of the time: 1 means nothing happens, 2
        // means a person, equally often a woman or a man, and 0 means an investment offer.
        int i = UnityEngine.Random.Range(0, 3);
        if (i == 1) {
            提示框("在酒会什么都没发生！");
            return;
        }
        if (i == 2) {
            int sui = UnityEngine.Random.Range(0, 2);
            if (sui == 0) {
                人物属性 eos = null;
                switch (哪个酒会) {
                    case 0:
                        eos= 获取朋友酒会女朋友();
                        break;
                    case 1:
                        eos = 获取商务酒会女朋友();
                        break;
                    case 2:
                        eos = 获取游艇酒会女朋友();
                        break;
                }
                // With an empty pool the step ends silently, time is not paused, and the party
                // moves on.
                if (eos == null) {
                    return;
                }
                Time.timeScale = 0;
                mainUI.GetChild("n148").visible = true;
                mainUI.GetChild("n146").visible = true;
                mainUI.GetChild("n146").text = eos.名字 + "(性别:女" + " 年龄:" + eos.年龄 + " 颜值:" + eos.颜值 + "%):";
                mainUI.GetChild("n147").text = "    “亲，加个好友呗?！”";                
                mainUI.GetChild("n149").text = "好啊";
                mainUI.GetChild("n151").text = "滚蛋";
                // Old handlers are stripped before binding, so one click runs only this offer's
                // handler. The person object rides in n149.data for the accept handler.
                取消按钮所有状态();
                mainUI.GetChild("n149").onClick.Add(确定加好友);
                mainUI.GetChild("n149").data = eos;
                取消n151按钮所有状态();
                mainUI.GetChild("n151").onClick.Add(不加好友);
            } else {
                人物属性 eos = null;
                switch (哪个酒会) {
                    case 0:
                        eos = 获取朋友酒会男朋友();
                        break;
                    case 1:
                        eos = 获取商务酒会男朋友();
                        break;
                    case 2:
                        eos = 获取游艇酒会男朋友();
                        break;
                }
                if (eos == null) {
                    return;
                }
                Time.timeScale = 0;
                mainUI.GetChild("n148").visible = true;
                mainUI.GetChild("n146").visible = true;
                mainUI.GetChild("n146").text = eos.名字 + "(性别:男" + " 年龄:" + eos.年龄 + " 颜值:" + eos.颜值 + "%):";
                mainUI.GetChild("n147").text = "    “亲，加个好友呗?！”";             
                mainUI.GetChild("n149").text = "好啊";
                mainUI.GetChild("n151").text = "滚蛋";
                取消按钮所有状态();
                mainUI.GetChild("n149").onClick.Add(确定加好友男);
                mainUI.GetChild("n149").data = eos;
                取消n151按钮所有状态();
                mainUI.GetChild("n151").onClick.Add(不加好友);
            }
        } else {//投资
            公司属性 eos = null;
            switch (哪个酒会) {
                case 0:
                    eos= 获得朋友酒会公司();
                    break;
                case 1:
                    eos = 获得商务酒会公司();
                    break;
                case 2:
                    eos = 获得游艇酒会公司();
                    break;
            }
            if (eos == null) {
                return;
            }
            Time.timeScale = 0;
            mainUI.GetChild("n148").visible = true;
            mainUI.GetChild("n146").visible = true;
            mainUI.GetChild("n146").text = eos.创始人名字;
            string str = "";
            // 产品还是公司 chooses the wording: 0 uses "我的项目" and 1 uses "我的" before the name.
            switch (eos.产品还是公司) {
                case 0:
                    str = "    “我的项目[color=#FF0000]" + eos.公司名或产品名 + "[/color]最近需要投资[color=#FF0000]" + eos.融资金额.ToString("###,###") + "[/color]，大佬是否投点?！”";
                    break;
                case 1:
                    str = "    “我的[color=#FF0000]" + eos.公司名或产品名 + "[/color]最近需要投资[color=#FF0000]" + eos.融资金额.ToString("###,###") + "[/color]，大佬是否投点?！”";
                    break;
            }
            mainUI.GetChild("n147").text = str;      
            mainUI.GetChild("n149").text = "好啊";
            mainUI.GetChild("n151").text = "滚蛋";
            取消按钮所有状态();
            mainUI.GetChild("n149").onClick.Add(确定投资);
            mainUI.GetChild("n149").data = eos;
            取消n151按钮所有状态();
            mainUI.GetChild("n151").onClick.Add(不投资);
            // n151 also carries the offer, because 不投资 reads the company from its sender.
            mainUI.GetChild("n151").data = eos;
        }
    }

    /// <summary>
    /// Close handlers of the road-event message. They are also reused for the scammer, and both
    /// resume time.
    /// </summary>
    void 乞丐骂骂咧咧对话框确认事件() {
        Time.timeScale = 1;
        mainUI.GetChild("n148").visible = false;
    }
    void 乞丐骂骂咧咧对话框取消事件() {
        Time.timeScale = 1;
        mainUI.GetChild("n148").visible = false;
    }
    /// <summary>
    /// Turning the beggar away replaces the road dialog with a message and keeps time paused until
    /// a button is pressed.
    /// </summary>
    void 乞丐滚蛋事件() {
        Time.timeScale = 0;
        mainUI.GetChild("n148").visible = true;
        mainUI.GetChild("n146").visible = false;
        mainUI.GetChild("n147").text = "乞丐骂骂咧咧的离开了！！";
        mainUI.GetChild("n149").text = "确定";
        mainUI.GetChild("n151").text = "取消";
        取消按钮所有状态();
        mainUI.GetChild("n149").onClick.Add(乞丐骂骂咧咧对话框确认事件);        
        取消n151按钮所有状态();
        mainUI.GetChild("n151").onClick.Add(乞丐骂骂咧咧对话框取消事件);
    }
    /// <summary>
    /// Opens the amount box n170 and disables n149 and n151 behind it. The n167 confirm handler is
    /// swapped from the scammer version to the beggar version, so only one runs.
    /// </summary>
    void 乞丐给钱事件() {
        Time.timeScale = 0;
        禁用部分按钮();
        mainUI.GetChild("n170").visible = true;
        mainUI.GetChild("n167").onClick.Remove(碰瓷者给钱框确定事件);
        mainUI.GetChild("n167").onClick.Add(乞丐给钱框确定事件);

    }
    /// <summary>
    /// Same as 乞丐给钱事件, with the confirm handler swapped the other way.
    /// </summary>
    void 碰瓷者给钱事件() {
        Time.timeScale = 0;
        禁用部分按钮();
        mainUI.GetChild("n170").visible = true;
        mainUI.GetChild("n167").onClick.Remove(乞丐给钱框确定事件);
        mainUI.GetChild("n167").onClick.Add(碰瓷者给钱框确定事件);

    }
    void 禁用部分按钮() {
        mainUI.GetChild("n149").enabled = false;
        mainUI.GetChild("n151").enabled = false;
    }
    void 启用部分按钮() {
        mainUI.GetChild("n149").enabled = true;
        mainUI.GetChild("n151").enabled = true;
    }
    /// <summary>
    /// Buttons and time are restored before the input is checked, so on empty input or an amount
    /// above available funds the box stays open while the game runs. A valid amount comes off all
    /// three fund values, and nothing is recorded.
    /// </summary>
    void 碰瓷者给钱框确定事件() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        启用部分按钮();
        Time.timeScale = 1;
        if (mainUI.GetChild("n162").text == "") {
            return;
        }
        int sr = int.Parse(mainUI.GetChild("n162").text);
        if (sr > sj.keYongZiJin) {
            return;
        }
        sj.keYongZiJin -= sr;
        sj.zongZiJin -= sr;
        sj.benYueYingLi -= sr;
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
        mainUI.GetChild("n170").visible = false;
        mainUI.GetChild("n148").visible = false;
    }
    /// <summary>
    /// Same payment as the scammer's, plus the amount is queued in 给过乞丐多少钱 for a possible repayment
    /// later.
    /// </summary>
    void 乞丐给钱框确定事件() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        启用部分按钮();
        Time.timeScale = 1;
        if (mainUI.GetChild("n162").text == "") {
            return;
        }
        int sr = int.Parse(mainUI.GetChild("n162").text);
        if (sr > sj.keYongZiJin) {
            return;
        }
        sj.keYongZiJin -= sr;
        sj.zongZiJin -= sr;
        sj.benYueYingLi -= sr;
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
        this.给过乞丐多少钱.Add(sr);
        mainUI.GetChild("n170").visible = false;
        mainUI.GetChild("n148").visible = false;
    }
    /// <summary>
    /// Closes only the amount box. Dialog n148 stays open with its buttons enabled again, so the
    /// player can still choose.
    /// </summary>
    void 给钱框取消事件() {
        启用部分按钮();
        Time.timeScale = 1;
        mainUI.GetChild("n170").visible = false;
    }

    /// <summary>
    /// NumberStyles.Float accepts a sign, a decimal point and an exponent but no thousands
    /// separator, so "1,000" fails to parse here.
    /// </summary>
    decimal ChangeDataToD(string strData) {

        return decimal.Parse(strData, System.Globalization.NumberStyles.Float);
    }
    /// <summary>
    /// The scammer's exit message reuses the beggar's close handlers.
    /// </summary>
    void 碰瓷者滚蛋事件() {
        Time.timeScale = 0;
        mainUI.GetChild("n148").visible = true;
        mainUI.GetChild("n146").visible = false;
        mainUI.GetChild("n147").text = "碰瓷者骂骂咧咧的离开了！！";
        mainUI.GetChild("n149").text = "确定";
        mainUI.GetChild("n151").text = "取消";
        取消按钮所有状态();
        mainUI.GetChild("n149").onClick.Add(乞丐骂骂咧咧对话框确认事件);
        取消n151按钮所有状态();
        mainUI.GetChild("n151").onClick.Add(乞丐骂骂咧咧对话框取消事件);
    }
    /// <summary>
    /// Every dialog calls this before binding n149. Any handler that is ever bound to n149 must
    /// appear here, or it would stay attached and run with the next dialog. Removing a handler that
    /// is not attached is harmless.
    /// </summary>
    void 取消按钮所有状态() {
        mainUI.GetChild("n149").onClick.Remove(碰瓷者滚蛋事件);
        mainUI.GetChild("n149").onClick.Remove(乞丐滚蛋事件);
        mainUI.GetChild("n149").onClick.Remove(乞丐骂骂咧咧对话框确认事件);
        mainUI.GetChild("n149").onClick.Remove(乞丐骂骂咧咧对话框确认事件);
        mainUI.GetChild("n149").onClick.Remove(确定投资);
        mainUI.GetChild("n149").onClick.Remove(确定加好友男);
        mainUI.GetChild("n149").onClick.Remove(确定加好友);
        mainUI.GetChild("n149").onClick.Remove(确定加好友);
        mainUI.GetChild("n149").onClick.Remove(知名度对话框确认事件);
        mainUI.GetChild("n149").onClick.Remove(乞丐接收);
    }
    /// <summary>
    /// Same clean-up for n151. It has to list every handler that any dialog binds to n151.
    /// </summary>
    void 取消n151按钮所有状态() {
        mainUI.GetChild("n151").onClick.Remove(乞丐给钱事件);
        mainUI.GetChild("n151").onClick.Remove(知名度对话框取消事件);
        mainUI.GetChild("n151").onClick.Remove(不加好友);
        mainUI.GetChild("n151").onClick.Remove(不加好友);
        mainUI.GetChild("n151").onClick.Remove(不投资);
        mainUI.GetChild("n151").onClick.Remove(乞丐骂骂咧咧对话框取消事件);
        mainUI.GetChild("n151").onClick.Remove(乞丐给钱事件);
        mainUI.GetChild("n151").onClick.Remove(乞丐给钱事件);
        mainUI.GetChild("n151").onClick.Remove(乞丐拒绝);
        mainUI.GetChild("n151").onClick.Remove(碰瓷者给钱事件);
    }
    /// <summary>
    /// Adds last month's profit into the quarter and year totals, shows it on n60 and zeroes it, so
    /// a second call in the same month adds nothing.
    /// </summary>
    void 月总结() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        sj.jiDuYingLi += sj.shangYueYingLi;
        sj.nianDuYingLi += sj.shangYueYingLi;
        string str;
        if (sj.shangYueYingLi == 0) {
            str = sj.shangYueYingLi.ToString();
        } else {
            str = sj.shangYueYingLi.ToString("###,###");
        }

        mainUI.GetChild("n60").text = "上月总盈利[color=#00FF00]" + str + "[/color]元。";
        sj.shangYueYingLi = 0;
        保存数据代码._instance.保存数据();
    }
    /// <summary>
    /// Runs after the month has advanced. Month 4 therefore reports January to March, and the total
    /// resets on months 1, 4, 7 and 10.
    /// </summary>
    void 季度总结() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        string str;
        if (sj.jiDuYingLi == 0) {
            str = sj.jiDuYingLi.ToString();
        } else {
            str = sj.jiDuYingLi.ToString("###,###");
        }
        if (sj.yue == 4 || sj.yue == 7 || sj.yue == 10 || sj.yue == 1) {
            mainUI.GetChild("n125").text = "上季度总盈利[color=#00FF00]" + str + "[/color]元。";
            sj.jiDuYingLi = 0;
        }

    }
    /// <summary>
    /// When the month has just turned to 1, shows last year's total and starts a new yearly sum.
    /// </summary>
    void 年总结() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        string str;
        if (sj.nianDuYingLi == 0) {
            str = sj.nianDuYingLi.ToString();
        } else {
            str = sj.nianDuYingLi.ToString("###,###");
        }
        if (sj.yue == 1) {
            mainUI.GetChild("n64").text = "去年总盈利[color=#00FF00]" + str + "[/color]元。";
            sj.nianDuYingLi = 0;
        }
    }
    void 乞丐事件处理() {
        // Range(0, 14) gives 0 to 13, so an event happens 9 times in 14. The business party, which
        // flies, never gets one. When an event happens, it is a beggar, a scammer or a repayment
        // with one chance in three each.
        int i = UnityEngine.Random.Range(0, 14);
        print("随机数:" + i);
        if (i < 9 && is商务酒会 == false) {
            int sui = UnityEngine.Random.Range(0, 3);
            switch (sui) {
                case 0:
                    酒会事件滚动 += "遇到乞丐！！" + "\n\n";
                    mainUI.GetChild("n146").text = "乞丐:";
                    mainUI.GetChild("n146").visible = true;
                    mainUI.GetChild("n147").text = "\t\t老板，祝你生意兴隆，身体健康，阖家欢乐，给点钱吧?";
                    mainUI.GetChild("n149").text = "滚蛋";
                    mainUI.GetChild("n151").text = "给钱";
                    取消按钮所有状态();
                    mainUI.GetChild("n149").onClick.Add(乞丐滚蛋事件);
                    取消n151按钮所有状态();
                    mainUI.GetChild("n151").onClick.Add(乞丐给钱事件);
                    break;
                case 1:
                    酒会事件滚动 += "遇到碰瓷者！！" + "\n\n";
                    mainUI.GetChild("n146").text = "碰瓷者:";
                    mainUI.GetChild("n146").visible = true;
                    mainUI.GetChild("n147").text = "        啊，我的腿啊，没个100w起不来！！";
                    mainUI.GetChild("n149").text = "滚蛋";
                    mainUI.GetChild("n151").text = "给钱";
                    取消按钮所有状态();
                    mainUI.GetChild("n149").onClick.Add(碰瓷者滚蛋事件);
                    取消n151按钮所有状态();
                    mainUI.GetChild("n151").onClick.Add(碰瓷者给钱事件);
                    break;
                case 2:
                    int sun = UnityEngine.Random.Range(0, 2);
                    // Repayment case. With no recorded gifts nothing happens; otherwise half the
                    // time the oldest gift is dropped unpaid, and these early returns skip the
                    // pause below.
                    if (this.给过乞丐多少钱.Count == 0) {
                        酒会事件滚动 += "一路顺风，什么事情都没发生！" + "\n\n";
                        return;
                    }
                    if (sun == 1) {
                        this.给过乞丐多少钱.RemoveAt(0);
                        酒会事件滚动 += "一路顺风，什么事情都没发生！" + "\n\n";
                        return;
                    }
                    // The float overload is used, so the repayment falls between 1 and just under
                    // twice the oldest gift. A gift of 1,000 returns 1 to 1,999, and the gift is
                    // then removed from the queue.
                    int sr = (int)UnityEngine.Random.Range(1.0f, this.给过乞丐多少钱[0] * 2);
                    this.给过乞丐多少钱.RemoveAt(0);
                    mainUI.GetChild("n146").visible = false;
                    mainUI.GetChild("n147").text = "        乞丐回报了您" + sr.ToString("C") + "金钱，是否接受？";
                    mainUI.GetChild("n149").text = "接收";
                    mainUI.GetChild("n151").text = "拒绝";
                    取消按钮所有状态();
                    取消n151按钮所有状态();
                    mainUI.GetChild("n149").onClick.Add(乞丐接收);
                    mainUI.GetChild("n149").data = sr;
                    mainUI.GetChild("n151").onClick.Add(乞丐拒绝);
                    break;
            }
            // Every path that reaches here has set up a dialog. Pausing time freezes the party
            // timer until one of its buttons resets the time scale.
            Time.timeScale = 0;
            mainUI.GetChild("n148").visible = true;
        } else {
            酒会事件滚动 += "一路顺风，什么事情都没发生！" + "\n\n";
        }
    }
    /// <summary>
    /// The repayment amount is unboxed from n149.data and added to available funds, total funds and
    /// this month's profit.
    /// </summary>
    void 乞丐接收(EventContext context) {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        int sun = (int)((GObject)context.sender).data;
        Time.timeScale = 1;
        sj.keYongZiJin = sj.keYongZiJin + sun;
        sj.zongZiJin = sj.zongZiJin + sun;
        sj.benYueYingLi = sj.benYueYingLi + sun;
        载入顶部文字数据();
        保存数据代码._instance.保存数据();
        mainUI.GetChild("n148").visible = false;
    }
    void 乞丐拒绝() {
        Time.timeScale = 1;
        mainUI.GetChild("n148").visible = false;
    }
    /// <summary>
    /// Party driver, run every frame from Update. Nothing happens once the current party's stop
    /// flag is set or while panel n140 is hidden. Otherwise one step runs each 2 seconds of scaled
    /// time: 1 road event, 2 spouse, 3 party event, 4 trip home, 5 road event, 6 arrival. At a
    /// steady 60 frames per second, that is about 120 frames per step and 12 seconds per party when
    /// no dialog pauses it.
    /// </summary>
    void 朋友酒会处理()
    {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        switch (哪个酒会) {
            case 0:
                if (是否停止朋友酒会事件) {
                    return;
                }
                break;
            case 1:
                if (是否停止商务酒会事件) {
                    return;
                }
                break;
            case 2:
                if (是否停止游艇酒会事件) {
                    return;
                }
                break;
        }
        if (mainUI.GetChild("n140").visible == true) {
            酒会事件时间 += Time.deltaTime;
            if (酒会事件时间 >= 2) {
                switch (哪个事件) {
                    case 1:
                        乞丐事件处理();
                        break;

                    // Arriving with a spouse gives +5 reputation and arriving alone gives -5. The
                    // friend and business parties share the hotel text, and the yacht party has
                    // its own.
                    case 2:
                        switch (哪个酒会) {
                            case 0:
                            case 1:
                                if (sj.PeiOu != null) {
                                    酒会事件滚动 += "带着配偶[color=#00FF00]" + sj.PeiOu.name + "(+5声望)[/color]来到了酒店。" + "\n\n";
                                    sj.shengWang += 5;
                                } else {
                                    酒会事件滚动 += "[color=#00FF00](未有配偶-5声望)[/color]来到了酒店。" + "\n\n";
                                    sj.shengWang -= 5;
                                }
                                break;
                            case 2:
                                if (sj.PeiOu != null) {
                                    sj.shengWang += 5;
                                    酒会事件滚动 += "带着配偶" + sj.PeiOu.name + "(+5声望)来到了游艇酒会。" + "\n\n";
                                } else {
                                    sj.shengWang -= 5;
                                    酒会事件滚动 += "(未有配偶-5声望)来到了游艇酒会。" + "\n\n";
                                }
                                break;
                        }
                        break;
                    // The log line is appended before 酒会事件处理, which may pause time with a dialog.
                    // The next step waits until that dialog is closed.
                    case 3:
                        switch (哪个酒会) {
                            case 0:
                                酒会事件滚动 += "朋友酒会ing。。。" + " 。。。" + "\n\n";
                                break;
                            case 1:
                                酒会事件滚动 += "商务酒会ing。。。" + " 。。。" + "\n\n";
                                break;
                            case 2:
                                酒会事件滚动 += "游艇酒会ing。。。" + " 。。。" + "\n\n";
                                break;
                        }                       
                        酒会事件处理();
                        break;
                    // Return trip. The business party flies back for another +5, and the other two
                    // parties drive back using the car rules.
                    case 4:
                        if (哪个酒会 == 0) {
                            酒会事件滚动 += "司机开着[color=#00FF00]" + sj.zaiJu + "(声望增加:" + 获得载具声望() + ")[/color]载着您回去了。" + "\n\n";
                        } else if (哪个酒会 == 1) {
                            酒会事件滚动 += "司机开着[color=#00FF00]" + sj.zhiShengJiZaiJu + "(声望增加:" + 获得直升机声望() + ")[/color]载着您回去了。" + "\n\n";
                        } else if (哪个酒会 == 2) {
                            酒会事件滚动 += "司机开着[color=#00FF00]" + sj.zaiJu + "(声望增加:" + 获得载具声望()+ ")[/color]载着您回去了。" + "\n\n";
                        }
                        break;
                    case 5:
                        乞丐事件处理();
                        break;
                    // Arrival home. The house's reputation is applied, the party is marked as held
                    // in memory and in the save, and the close button n144 appears so 取消酒会事件 can
                    // hide the panel.
                    case 6:
                        住的什么房();
                        酒会事件滚动 += "来到了[color=#00FF00]" + sj.fang + "(声望增加:" + 获得房子声望() + ")[/color]住所。" + "\n\n";
                        switch (哪个酒会) {
                            case 0:
                                是否停止朋友酒会事件 = true;
                                sj.isPengYouJiuHuiShiJian = true;
                                break;
                            case 1:
                                是否停止商务酒会事件 = true;
                                sj.isShangWuJiuHuiShiJian = true;
                                break;
                            case 2:
                                是否停止游艇酒会事件 = true;
                                sj.isYouTingJiuHuiShiJian = true;
                                break;
                        }
                        哪个事件 = 0;                       
                        mainUI.GetChild("n144").visible = true;
                        is商务酒会 = false;
                        break;
                }
                // After any step, the header is refreshed, the save written and the log shown. The
                // timer then restarts and the step count moves on, so step 6's 0 becomes 1.
                载入顶部文字数据();
                保存数据代码._instance.保存数据();
                mainUI.GetChild("n139").text = 酒会事件滚动;
                酒会事件时间 = 0;
                哪个事件 += 1;
            }
        }
    }

    /// <summary>
    /// Three independent checks, so more than one dialog can open in one call. Funds at or below
    /// zero open the revive dialog, reaching the final year opens the extension dialog, and
    /// 100,000,000 in total funds by the final year wins.
    /// </summary>
    void 失败与成功检测() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];
        if (sj.zongZiJin <= 0) {
            sj.isLose = 0;
            保存数据代码._instance.保存数据();
            失败提示框2("对不起，您的总资金已耗完，没能成功通关！！！");
        }
        if (sj.nian >= sj.zuiZhongNian) {
            sj.isLose = 1;
            保存数据代码._instance.保存数据();
            失败提示框("对不起，年限已过，没能成功通关！！！");
        }
        if (sj.zongZiJin >= 100000000 && sj.nian <= sj.zuiZhongNian) {
            sj.isWin = true;
            保存数据代码._instance.保存数据();
            胜利提示框("恭喜您！！已成功赚到1亿，王总决定将王位赋予您！！");
        }
    }    
    /// <summary>
    /// Each frame advances the party, refreshes the party markers from the warehouse and counts
    /// down the ad cooldown.
    /// </summary>
    void Update() {
        朋友酒会处理();
        更新感冒号();
        广告倒时();
    }

    /// <summary>
    /// duMiao is stored in the save in seconds and counts down with scaled time, so it pauses while
    /// a dialog has stopped time. The label shows whole seconds, truncated, and the button stays
    /// disabled until the value reaches zero. Saving every frame keeps the remaining cooldown
    /// across scene loads.
    /// </summary>
    void 广告倒时() {
        Shuju sj = 保存数据代码._instance.save.cunDang[保存数据代码._instance.save.cunDangNum];//读取存档数据
        if (sj.duMiao > 0) {
            sj.duMiao -= Time.deltaTime;
            mainUI.GetChild("n230").text = "增加金币"+"(" + (int)sj.duMiao + ")";
            mainUI.GetChild("n230").enabled = false;
        } else {
            mainUI.GetChild("n230").text = "增加金币";
            mainUI.GetChild("n230").enabled = true;
        }
        保存数据代码._instance.保存数据();
    }
    private int[] NameIds = new int[] { };
    
}
