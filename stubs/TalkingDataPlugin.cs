// Stand-in for the TalkingData analytics plug-in: nothing is sent anywhere; each call logs a line.
using UnityEngine;

public static class TalkingDataPlugin {
    public static void SessionStarted(string appKey, string channelId) {
        Debug.Log("TalkingData: session started, app " + appKey);
    }

    public static void SessionStoped() {
        Debug.Log("TalkingData: session stopped");
    }
}
