using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Narration scene 旁白界面: the story text, and n2 leads on to the game.
/// </summary>
public class PangBai : MonoBehaviour {
    private GComponent mainUI;

    private void Start() {
        mainUI = gameObject.GetComponent<UIPanel>().ui;
        mainUI.GetChild("n2").onClick.Add(进入游戏);
    }

    private void 进入游戏() {
        SceneManager.LoadScene("游戏界面");
    }
}
