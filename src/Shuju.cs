/*
 * Plain data classes with public fields and no methods. Shuju holds one save slot's state: lists
 * of ZiChangLei, NanHaoYou, NvHaoYou and TouZiGongSiOrChanPin entries, plus money, date, health
 * and flag fields. The menu reads each slot's zongZiJin, yongShiNian and yue to label its list
 * entry. NanHaoYou and NvHaoYou declare identical fields.
 */
using System.Collections.Generic;

//自产自销 
public class ZiChangLei {
    public string name;
    public int num;
    public int jiaGe;
}

//男 
public class NanHaoYou {
    public string name;
    public int haoGandu;
    public int nianLing;
    public int yanZhi;
    public int renPin;
    public int xingBie;
}

//女 
public class NvHaoYou {
    public string name;
    public int haoGandu;
    public int nianLing;
    public int yanZhi;
    public int renPin;
    public int xingBie;
}

public class TouZiGongSiOrChanPin {
    public string chanPinName;
    public string chuangShiRen;
    public int gouMaiJia;
    public int xianJia;
    public int jiuHui;
    public int zhang;
}

public class Shuju {
    /// <summary>
    /// Typed as NvHaoYou and left null until assigned.
    /// </summary>
    public NvHaoYou PeiOu;
    /// <summary>
    /// The lists start empty rather than null in a freshly constructed Shuju.
    /// </summary>
    public List<ZiChangLei> ziChans = new List<ZiChangLei>(); //自产自销

    public List<NanHaoYou> nanHaoYou = new List<NanHaoYou>();
    public List<NvHaoYou> nvHaoYou = new List<NvHaoYou>();
    public List<TouZiGongSiOrChanPin> touZi = new List<TouZiGongSiOrChanPin>();

    /// <summary>
    /// The menu formats this with "###,###", so the default shows as 5,000,000.
    /// </summary>
    public int zongZiJin = 5000000; //总资金
    public int keYongZiJin = 5000000; //可用资金

    public int jianKangZhi = 100; //健康值
    public int nian = 2000;
    public int yue = 1;
    public int shengWang = 0; //声望值

    public string zaiJu = "";
    public string fang = "";
    public string zhiShengJiZaiJu = "";
    public string youTingZaiJu = "";

    public bool isPengYouJiuHuiShiJian;
    public bool isShangWuJiuHuiShiJian;
    public bool isYouTingJiuHuiShiJian;

    public int zuiZhongNian = 2030;

    /// <summary>
    /// The menu shows this together with yue as the slot's elapsed time.
    /// </summary>
    public int yongShiNian;
    public int huoQuLiangNianCiShu = 3; //可用3次
    public bool isWin; //是否赢得胜利 
    public int fuHuoCiShu = 3; //健康可用3次 

    public int shangYueYingLi;
    public int benYueYingLi;
    public int jiDuYingLi;
    public int nianDuYingLi;
    public double duMiao;
    public int jieMian;
    public int isLose = -1; //-1 表示不失败 
    public string gongSiMing = "";
}
