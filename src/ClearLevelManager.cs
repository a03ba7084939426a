/*
 * Drives the HUD of a timed story level: Start copies the chosen level's settings from
 * SSLevelManager into JMFUtils.gm and JMFUtils.wc, then loads its numbered background. Update
 * refreshes the score and countdown labels each frame. Once fewer than 11 seconds remain, Update
 * offers 120 extra seconds: through a rewarded helper ad if one is ready, otherwise through a
 * coin-priced popup. Either way it sets Time.timeScale to 0 until a callback or button sets it
 * back to 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class ClearLevelManager : MonoBehaviour
{
    public GameObject background;
    public GameObject coinsLabel;
    public GameObject timerLabel;
    /// <summary>
    /// Last score written to the label, so the label text is rebuilt only when the score changes.
    /// </summary>
    private Int64 scoreCheck = 0;

    public GameObject popinPrefab;

    public GameObject addTimePopup;
    public GameObject addTimePopupText;

    /// <summary>
    /// Stops the offer from firing every frame; only a granted ad reward clears it, which allows a
    /// later offer.
    /// </summary>
    private bool adShowing = false;

    private int globalAddCost;

    void Start()
    {
        JMFUtils.gm.NumOfActiveType = SSLevelManager.instance.activeTypes;
        JMFUtils.gm.resetForStart();
        JMFUtils.wc.TimeGiven = SSLevelManager.instance.levelTime;
        coinsLabel.GetComponent<Text>().text = String.Format("{0:n0}", 0);

        Texture2D texture = (Texture2D)Resources.Load("backgrounds/background" + SSLevelManager.instance.currentStoryLevel.ToString());

        background.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));

        background.GetComponent<SpriteRenderer>().material.SetFloat("_EffectAmount", 1);
        background.transform.position = new Vector3(-12.5f, -20, 100);

        GameObject.Find("GameManagerPanel").GetComponent<AudioPlayer>().enableSoundFX = SSSoundManager.instance.isSoundOn();
    }

    void Update()
    {
        if (JMFUtils.gm.score != scoreCheck)
        {
            scoreCheck = JMFUtils.gm.score;

            coinsLabel.GetComponent<Text>().text = String.Format("{0:n0}", JMFUtils.gm.score);
        }

        timerLabel.GetComponent<TextMeshProUGUI>().text = String.Format("{0:n0}", JMFUtils.wc.TimeGiven - JMFUtils.wc.timeKeeper);

        if (JMFUtils.wc.TimeGiven - JMFUtils.wc.timeKeeper < 11 && !adShowing)
        {
            if (SSAdsManager.instance.helperReady)
            {
                adShowing = true;
                Time.timeScale = 0;

                // These handlers are removed again in resumeTime, so they do not accumulate across
                // offers.
                AdsorbEvents.adsorbOnHelperRewardedAdDismissed += resumeTime;
                AdsorbEvents.adsorbOnHelperRewardedAdFailed += resumeTime;
                AdsorbEvents.adsorbOnHelperRewardGranted += helperAdSuccess;
                AdsorbAds.ShowHelperAd();
            }
            else
            {
                // Cost is 5% of coins with a floor of 1,000: 50,000 coins gives 50000 / 100 * 5 =
                // 2,500, while 10,000 coins gives 500, which is raised to 1,000.
                int addCost = SSGameManager.instance.coins / 100 * 5;
                addCost = Math.Max(1000, addCost);

                // The player needs strictly more coins than the cost; otherwise the flag is set
                // and no offer is made again.
                if (SSGameManager.instance.coins > addCost)
                {
                    adShowing = true;
                    Time.timeScale = 0;
                    addTimePopupText.GetComponent<TextMeshProUGUI>().text = 
                        String.Format("Would you like to add 120 seconds for {0:n0} coins?", addCost);

                    globalAddCost = addCost;

                    addTimePopup.SetActive(true);
                }
                else
                {
                    adShowing = true;
                }
            }
        }
    }

    public void addTimeFromPopup()
    {
        SSGameManager.instance.coins -= globalAddCost;
        JMFUtils.wc.TimeGiven += 120;

        addTimePopup.SetActive(false);
        Time.timeScale = 1;
    }

    public void closeAddTimePopup()
    {
        addTimePopup.SetActive(false);
        Time.timeScale = 1;
    }


    public void helperAdSuccess(String tag)
    {
        JMFUtils.wc.TimeGiven += 120;
        adShowing = false;
        resumeTime(null);
    }

    public void resumeTime(String tag)
    {
        AdsorbEvents.adsorbOnHelperRewardedAdDismissed -= resumeTime;
        AdsorbEvents.adsorbOnHelperRewardedAdFailed -= resumeTime;
        AdsorbEvents.adsorbOnHelperRewardGranted -= helperAdSuccess;
        Time.timeScale = 1;
    }

    public void GoToLevelSelect()
    {
        // Loads the scene at build index 3.
        Application.LoadLevel(3);
    }
}
