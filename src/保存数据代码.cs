using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// Save manager of the menu scene. Every slot lives in one Save, written as JSON to
/// persistentDataPath; save stays null until the first slot is made.
/// </summary>
public class 保存数据代码 : MonoBehaviour {
    public static 保存数据代码 _instance;
    public Save save;
    private string 存档路径;

    private void Awake() {
        _instance = this;
        存档路径 = Path.Combine(Application.persistentDataPath, "save.json");
        //有存档文件就读取
        if (File.Exists(存档路径)) {
            save = JsonMapper.ToObject<Save>(File.ReadAllText(存档路径));
        }
    }

    /// <summary>
    /// Adds a new slot and makes it the one in play.
    /// </summary>
    public void 建档() {
        if (save == null) {
            save = new Save();
        }
        save.cunDang.Add(new Shuju());
        save.cunDangNum = save.cunDang.Count - 1;
        保存数据();
    }

    public void 删档(int i) {
        save.cunDang.RemoveAt(i);
        保存数据();
    }

    public void 保存数据() {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(存档路径, JsonMapper.ToJson(save));
    }
}
