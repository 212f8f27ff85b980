/*
 * Drives the start menu. Start binds two buttons on the FairyGUI panel: one creates a new game
 * through 保存数据代码._instance.建档 and loads scene 旁白界面, and the other fills list n7 with one entry per
 * element of save.cunDang. Each entry's n4 and n5 buttons carry that slot's index in their data
 * field. n4 stores the index as cunDangNum, saves and loads 游戏界面, while n5 deletes the slot and
 * rebuilds the list. Every rebuild first empties n7, so entries never pile up across clicks.
 */
using System.Diagnostics;
using FairyGUI;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class MenuStart : MonoBehaviour {
    private GComponent mainUI;

    // Use this for initialization
    private void Start() {
        TalkingDataPlugin.SessionStarted("YOUR_TALKINGDATA_APP_ID", "");
        // mainUI must be assigned here before any click handler runs, since every handler reads
        // its children.
        mainUI = gameObject.GetComponent<UIPanel>().ui;
        mainUI.GetChild("n2").onClick.Add(开始游戏);
        mainUI.GetChild("n5").onClick.Add(游戏存档);
    }

    void OnApplicationPause(bool pause) {
        if (pause) {
            print("onpoase2");
            // Only the pause branch ends the analytics session; resuming just logs.
            TalkingDataPlugin.SessionStoped();
        }
        else {
            print("onpoase");
        }
    }

    private void 开始游戏() {
        保存数据代码._instance.建档();
        SceneManager.LoadScene("旁白界面");
    }

    private void 游戏存档() {
        //已有存档对象？读取存档数据
        if (保存数据代码._instance.save == null) {
            // With no save object loaded, the click leaves list n7 untouched.
            return;
        }
        else {
            //移除list的节点 用户不会知道  当前游戏有多个存档
            删除所有存档();

            for (int i = 0; i < 保存数据代码._instance.save.cunDang.Count; i++) {
                GComponent g = UIPackage.CreateObject("xuanzejiemian", "Component2").asCom;
                string zongZiJin = "0";
                // The "###,###" format renders zero as an empty string, so zero takes the plain
                // ToString path; a nonzero value such as 5000000 becomes 5,000,000.
                if (保存数据代码._instance.save.cunDang[i].zongZiJin == 0) {
                    zongZiJin = 保存数据代码._instance.save.cunDang[i].zongZiJin.ToString();
                }
                else {
                    zongZiJin = 保存数据代码._instance.save.cunDang[i].zongZiJin.ToString("###,###");
                }

                g.GetChild("n6").text = "总资金:" + zongZiJin + "\n" +
                                    "用时:" + 保存数据代码._instance.save.cunDang[i].yongShiNian + "年"
                                    + 保存数据代码._instance.save.cunDang[i].yue + "月";


                g.GetChild("n4").onClick.Add(进入存档);
                // The loop index i is read back through int.Parse(data.ToString()) by 进入存档 and
                // 删除游戏存档.
                g.GetChild("n4").data = i;


                g.GetChild("n5").onClick.Add(删除游戏存档);
                g.GetChild("n5").data = i;
                mainUI.GetChild("n7").asList.AddChild(g);
            }
        }
    }

    private void 删除游戏存档(EventContext e) {
        GObject item = (GObject) e.sender;
        // Rebuilding after the delete renumbers the data indices, so the entry that carried 3
        // before slot 1 was removed now carries 2, matching its new position in cunDang.
        保存数据代码._instance.删档(int.Parse(item.data.ToString()));
        //移除list的节点 用户不会知道  当前游戏有多个存档
        删除所有存档();
        for (int i = 0; i < 保存数据代码._instance.save.cunDang.Count; i++) {
            GComponent g = UIPackage.CreateObject("xuanzejiemian", "Component2").asCom;
            string zongZiJin = "0";
            if (保存数据代码._instance.save.cunDang[i].zongZiJin == 0) {
                zongZiJin = 保存数据代码._instance.save.cunDang[i].zongZiJin.ToString();
            }
            else {
                zongZiJin = 保存数据代码._instance.save.cunDang[i].zongZiJin.ToString("###,###");
            }
            g.GetChild("n6").text = "总资金:" + zongZiJin + "\n" +
                                    "用时:" + 保存数据代码._instance.save.cunDang[i].yongShiNian + "年"
                                    + 保存数据代码._instance.save.cunDang[i].yue + "月";


            g.GetChild("n4").onClick.Add(进入存档);
            g.GetChild("n4").data = i;


            g.GetChild("n5").onClick.Add(删除游戏存档);
            g.GetChild("n5").data = i;
            mainUI.GetChild("n7").asList.AddChild(g);
        }
    }

    private void 删除所有存档() {
        while (mainUI.GetChild("n7").asList.numItems > 0) {
            // Always removing index 0 drains the list, and passing true disposes each removed
            // item.
            mainUI.GetChild("n7").asList.RemoveChildAt(0, true);
        }
    }

    private void 进入存档(EventContext e) {
        GObject item = (GObject) e.sender;
        // The chosen index is written into save and persisted before the scene loads.
        保存数据代码._instance.save.cunDangNum = int.Parse(item.data.ToString());
        保存数据代码._instance.保存数据();
        SceneManager.LoadScene("游戏界面");
    }
}
