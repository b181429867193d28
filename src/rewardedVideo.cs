/*
 * Polls the GetReward preference each frame; when it reads "true", it is reset to "false" and
 * saved before 5000 is added to cashEarned, so each flag pays once.
 */
using UnityEngine;
using UnityEngine.UI;

public class rewardedVideo : MonoBehaviour {
    void Start() {
    }

    void Update() {
        if(PlayerPrefs.GetString("GetReward").Equals("true")) {
            {
                PlayerPrefs.SetString("GetReward", "false");
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("cashEarned", PlayerPrefs.GetInt("cashEarned") + 5000);
                PlayerPrefs.Save();
            }
        }
    }

    public void rewardedVideoFtn() {
        AdsManager.Instance.ShowUnityRewardAndAppLovinReward();
        print("calling video ad here");
    }
}
