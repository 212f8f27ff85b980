// Stand-in for the rewarded-ad SDK: no ad is played. Showing a loaded ad reports the reward as
// earned to the game's own reward handler, GameMain.广告奖励.
using UnityEngine;

public class Example {
    public static Example Ex = new Example();
    private bool loaded;

    public void LoadExpressRewardAd() {
        loaded = true;
        Debug.Log("Ad: rewarded ad loaded");
    }

    public void ShowExpressRewardAd() {
        if (!loaded) {
            return;
        }
        Debug.Log("Ad: rewarded ad watched");
        GameMain._instance.广告奖励();
    }
}
