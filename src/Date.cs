using System.Collections.Generic;

/// <summary>
/// One charity asking for a donation: the amount given and the reputation it earns.
/// </summary>
public class 慈善属性 {
    public string 慈善名字;
    public int 金额;
    public int 声望;
}

/// <summary>
/// Charity offers. GameMain draws 8 different ones each month through 临时慈善数据, so 慈善数组
/// must hold at least 8. Every 50,000 given earns one point of reputation.
/// </summary>
public class Date {
    public List<慈善属性> 慈善数组 = new List<慈善属性>();
    public List<慈善属性> 临时慈善数据 = new List<慈善属性>();

    public Date() {
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "希望小学",
            金额 = 500000,
            声望 = 10
        });
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "红十字会",
            金额 = 200000,
            声望 = 4
        });
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "山区助学",
            金额 = 100000,
            声望 = 2
        });
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "抗洪救灾",
            金额 = 1000000,
            声望 = 20
        });
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "孤寡老人救助",
            金额 = 300000,
            声望 = 6
        });
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "留守儿童关爱",
            金额 = 150000,
            声望 = 3
        });
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "环保植树",
            金额 = 50000,
            声望 = 1
        });
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "贫困大学生资助",
            金额 = 400000,
            声望 = 8
        });
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "乡村医疗站",
            金额 = 600000,
            声望 = 12
        });
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "流浪动物救助",
            金额 = 100000,
            声望 = 2
        });
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "图书馆捐建",
            金额 = 800000,
            声望 = 16
        });
        慈善数组.Add(new 慈善属性() {
            慈善名字 = "地震灾区重建",
            金额 = 1500000,
            声望 = 30
        });
    }
}
