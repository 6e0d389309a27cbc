/*
 * Runs the gameplay screen: it shows the scene for the saved level, handles pause, resume, win and
 * loss states, and answers UI buttons by name through GameplayUIController. Button handlers only
 * set static flags, and Update turns those flags into the time scale and panel visibility on every
 * frame. The deliver button checks Indication.giftCounter against the level's required stop count,
 * then chains timed Invoke calls. These play the gift animation, reparent and hide the gift, and,
 * when the count matches, set succeeded after four seconds. Ads are shown on pause, menu and
 * deliver through Unity Ads or a GoogleMobileAdsDemoScript found on the "admob" object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
    public class gamePlayManager : MonoBehaviour{
    public GameObject scene1, scene2, scene3, scene4, scene5, scene6, scene7, scene8, scene9, scene10;
    public GameObject gift1, gift2, gift3;
    public GameObject deliverButton;
    public GameObject focusCamera;
    public GameObject pausePanel;
    public GameObject gamePlayPanel;
    public GameObject WinPanel;
    public GameObject Losepanel;
    public GameObject lastWinPanel;
    public GameObject gosSuccess;
    /// <summary>
    /// Static flags persist across scene loads and are read by Update every frame; Start resets
    /// them.
    /// </summary>
    public static bool paused;
    public static bool resumed;
    public static bool succeeded;
    public static bool failed;
    public static bool stopMovement;
    public static bool stopJoyStick;
    public static bool delivered;
    public GameObject character1, character2, character3, character4;
    public GameObject character51, character52;
    public GameObject character61, character62;
    public GameObject character71, character72, character73;
    public GameObject character81, character82, character83;
    public GameObject character91, character92, character93;
    public GameObject character101, character102, character103;
    /// <summary>
    /// Stays 1 normally and becomes 2 from a deliver press until the delivered gift is reparented;
    /// Indication locks the joystick while it is 2.
    /// </summary>
    public static int tillParent;
    public GameObject emptyGift;
    public GameObject winParticles;
    public GameObject instPanel;
    public GameObject clappingSound;
    public Text instructionText;

    /// <summary>
    /// Each array is written at indexes 0 and 1 on success, so each needs at least two entries.
    /// </summary>
    public Text[] missionBonusText;
    public Text[] timeBonusText;
    public Text[] gameEarnText;
    public Text[] totalEarnText;

    float fadingFactor = 0.25f;

     /// <summary>
     /// Clears the statics left over from any previous run, since a restart or next reloads the
     /// same scene.
     /// </summary>
     void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        delivered = false;
        resumed = true;
            paused = false;
            succeeded = false;
            failed = false;
            stopMovement = false;
            tillParent = 1;
// The joystick stays locked until the "ok" button dismisses the instruction panel.
stopJoyStick=true;

// Outside level 10, the last-level win panel is shrunk to zero scale.
if(PlayerPrefs.GetInt("level")!=10)
    lastWinPanel.transform.localScale = new Vector3(0,0,0);

if(PlayerPrefs.GetInt("level")==1)
    instructionText.text="Olivia";

if(PlayerPrefs.GetInt("level")==2)
    instructionText.text="Emma";

if(PlayerPrefs.GetInt("level")==3)
    instructionText.text="Sophia";

if(PlayerPrefs.GetInt("level")==4)
    instructionText.text="Ava";

if(PlayerPrefs.GetInt("level")==5)
    instructionText.text="Isabella";

if(PlayerPrefs.GetInt("level")==6)
    instructionText.text="Emily";

if(PlayerPrefs.GetInt("level")==7)
    instructionText.text="Abigail";

if(PlayerPrefs.GetInt("level")==8)
    instructionText.text="Elizabeth";

if(PlayerPrefs.GetInt("level")==9)
    instructionText.text="Addison";

if(PlayerPrefs.GetInt("level")==10)
    instructionText.text="Sarah";



       // All scenes start hidden; Update switches on the one for the current level.
       scene1.SetActive(false);
scene2.SetActive(false);

scene3.SetActive(false);

    scene4.SetActive(false);

    scene5.SetActive(false);

    scene6.SetActive(false);

    scene7.SetActive(false);

    scene8.SetActive(false);

    scene9.SetActive(false);

    scene10.SetActive(false);

// Needs a GameObject named "admob" that carries GoogleMobileAdsDemoScript, otherwise Find returns
// null and this line throws.
GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();

    }

    void Update(){
        // stopMovement stays true while any gift delivery animation plays, which locks the
        // joystick through Indication.FixedUpdate.
        if(gift1.GetComponent<Animation>().IsPlaying("gift1")||gift2.GetComponent<Animation>().IsPlaying("gift2")||gift3.GetComponent<Animation>().IsPlaying("gift3"))
            stopMovement=true;
        else
            stopMovement=false;


        // Pressing D erases every PlayerPrefs key, including "level" and the per-level completion
        // flags.
        if(Input.GetKeyDown(KeyCode.D))
        PlayerPrefs.DeleteAll();

        if(PlayerPrefs.GetInt("level")==1)
            scene1.SetActive(true);
if(PlayerPrefs.GetInt("level")==2)
        scene2.SetActive(true);

if(PlayerPrefs.GetInt("level")==3)
    scene3.SetActive(true);

    if(PlayerPrefs.GetInt("level")==4)
    scene4.SetActive(true);

    if(PlayerPrefs.GetInt("level")==5)
    scene5.SetActive(true);

    if(PlayerPrefs.GetInt("level")==6)
    scene6.SetActive(true);

    if(PlayerPrefs.GetInt("level")==7)
    scene7.SetActive(true);

    if(PlayerPrefs.GetInt("level")==8)
    scene8.SetActive(true);

    if(PlayerPrefs.GetInt("level")==9)
    scene9.SetActive(true);

    if(PlayerPrefs.GetInt("level")==10)
    scene10.SetActive(true);


        // Both flags are checked every frame. If both were true, the resume block runs last and
        // wins. Because the time scale is reapplied each frame, setting Time.timeScale elsewhere
        // lasts only while these flags allow it.
        if (paused){
            Time.timeScale = 0.0f;
            gamePlayPanel.SetActive(false);
            pausePanel.SetActive(true);
        }
        if (resumed){
            Time.timeScale = 1f;
            pausePanel.SetActive(false);
            gamePlayPanel.SetActive(true);
        }
        // While succeeded holds, the win panels are refilled every frame. The "TotalCoins" value
        // is read from PlayerPrefs, and the other values come from MissionComplete and CountDown
        // statics.
        if(succeeded){
            gamePlayPanel.SetActive(false);

if(PlayerPrefs.GetInt("level")==10)
{
    lastWinPanel.SetActive(true);
}
else
{
    WinPanel.SetActive(true);
}

gosSuccess.SetActive(true);

GetComponent<Canvas>().enabled=false;

missionBonusText[0].text = MissionComplete.missionCompleteBonus.ToString();
missionBonusText[1].text = MissionComplete.missionCompleteBonus.ToString();

// The cast truncates the remaining time, so 12.9 seconds shows as "12".
timeBonusText[0].text = ((int)CountDown.myTimeLeft).ToString();
timeBonusText[1].text = ((int)CountDown.myTimeLeft).ToString();

gameEarnText[0].text = MissionComplete.gameEarnPoints.ToString();
gameEarnText[1].text = MissionComplete.gameEarnPoints.ToString();

totalEarnText[0].text = PlayerPrefs.GetInt("TotalCoins").ToString();
totalEarnText[1].text = PlayerPrefs.GetInt("TotalCoins").ToString();
        
    }

    else
        gosSuccess.SetActive(false);

    // The canvas is hidden only while succeeded is true and is switched back on every other frame.
    if(!succeeded)
        GetComponent<Canvas>().enabled=true;

        // Checked after resume, so in the same frame a failed state overrides the time scale of 1
        // set by resumed.
        if (failed){
            Time.timeScale = 0.0f;
            Losepanel.SetActive(true);
            gamePlayPanel.SetActive(false);
        }
    }

    void WinParticlesOff(){
winParticles.SetActive(false);
    }

    /// <summary>
    /// Particles appear for 3.5 s before WinParticlesOff hides them; the deliver handler starts
    /// this 2 s after the press.
    /// </summary>
    void WinParticlesOn(){
        winParticles.SetActive(true);
        Invoke("WinParticlesOff",3.5f);
    }

/// <summary>
/// Called with a button name; names not listed in the switch are ignored.
/// </summary>
public void GameplayUIController(string buttonName){
        switch (buttonName){

              // Starts the countdown by enabling the CountDown component on this object and
              // unlocks the joystick.
              case "ok": 
              {
                  GetComponent<CountDown>().enabled=true;
            stopJoyStick=false;
instPanel.SetActive(false);
            break;
              }
              



            // If Unity Ads is ready, an ad is shown through the coroutine; otherwise the admob
            // interstitial is shown and another is requested. Either way, the pause flags are set
            // for Update to apply.
            case "pause":
            {
                                if (Advertisement.IsReady())
{
    StartCoroutine(ShowAdWhenReady());
}

else
{         GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
}
            resumed = false;
            paused = true;
            break;
            }
            case "resume": 
            {
                paused = false;
            resumed = true;
            break;
            }
            case "menu": 
            {
              // The time scale persists across scene loads, so it is reset before leaving, and the
              // paused and failed flags that Update turns back into a zero scale are cleared;
              // otherwise a pause-then-menu would load a frozen scene.
              Time.timeScale=1;
              paused=false;
              failed=false;
                GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
                Application.LoadLevel ("Menu");
            break;
            }
            case "next":
            {
                Time.timeScale=1;
            Debug.Log("playerPrefs before NEXT: "+PlayerPrefs.GetInt("level"));

            // Levels run 1 to 10 and wrap, so 4 becomes 5 and 10 becomes 1. The current scene is
            // then reloaded, and its Start scripts read the new number.
            if(PlayerPrefs.GetInt("level")==10)
            {
                PlayerPrefs.SetInt("level",1);
            }
            else
            {
                PlayerPrefs.SetInt("level",PlayerPrefs.GetInt("level")+1);
            }
            Debug.Log("playerPrefs after NEXT: "+PlayerPrefs.GetInt("level"));
            Application.LoadLevel (Application.loadedLevelName);
             

break;
            }
            // The time scale is reset first because it carries over into the reloaded scene.
            case "restart":
            {
                Time.timeScale=1;
                Application.LoadLevel (Application.loadedLevelName);
                

            break;
            }
            // Sets tillParent to 2 so the joystick stays locked until the gift is reparented.
            case "deliver": 
            {
                Time.timeScale=1;
                tillParent=2;
                // The required count matches the stops Indication counts: 1 for levels 1 to 4, 2
                // for levels 5 and 6, and 3 for levels 7 to 10.
                if(PlayerPrefs.GetInt("level")>0&&PlayerPrefs.GetInt("level")<5)
            {
                
                if(Indication.giftCounter==1)
                {
                       Indication.timeStop=true;


                        delivered=true;

                }
            }

            if(PlayerPrefs.GetInt("level")==5||PlayerPrefs.GetInt("level")==6)
            {
                if(Indication.giftCounter==2)
                {
                    Indication.timeStop=true;
                    delivered=true;
                }
            }

            if(PlayerPrefs.GetInt("level")>6&&PlayerPrefs.GetInt("level")<11)
            {
                if(Indication.giftCounter==3)
                {
                    Indication.timeStop=true;
                    delivered=true;
                }
            }

            // The clapping sound and the delayed particles play on every press, whether or not the
            // required count was reached.
            clappingSound.SetActive(true);
Invoke("WinParticlesOn",2f);

if(PlayerPrefs.GetInt("level")==1)          
    character1.GetComponent<Animation>().Play("celebrating animation");

if(PlayerPrefs.GetInt("level")==2)          
    character2.GetComponent<Animation>().Play("celebrating animation");

if(PlayerPrefs.GetInt("level")==3)          
    character3.GetComponent<Animation>().Play("celebrating animation");

            // Success is declared 4 s after the press, only when giftCounter matches the level's
            // count, so the gift animation has time to play first.
            if(PlayerPrefs.GetInt("level")>=1&&PlayerPrefs.GetInt("level")<5)
            {
                if(Indication.giftCounter==1)
                {
                    
                    Invoke("OnLevelComplete",4f);
                }
            }

            else if(PlayerPrefs.GetInt("level")==5||PlayerPrefs.GetInt("level")==6)
            {
                if(Indication.giftCounter==2)
                {
                    
                    Invoke("OnLevelComplete",4f);
                }
            }

            else if(PlayerPrefs.GetInt("level")>=7)
            {
                
                if(Indication.giftCounter==3)
                {
                   
                    Invoke("OnLevelComplete",4f);
                    
                }
            }

// Only the first gift still active is animated. Delivered gifts are hidden 6 s after their press,
// so on a multi-stop level each later press moves to the next gift.
if(gift1.activeSelf)
        {gift1.GetComponent<Animation>().Play("gift1");Invoke("OnRemoveParent1",4f);}

            else if(gift2.activeSelf)
            {
                gift2.GetComponent<Animation>().Play("gift2");
                Invoke("OnRemoveParent2",4f);
            }

            else if(gift3.activeSelf)
            {
                gift3.GetComponent<Animation>().Play("gift3");
                Invoke("OnRemoveParent3",4f);
            }
            

deliverButton.SetActive(false);

GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();

             

            break;
            }
        }
    }

void OnDestroyGift1(){
    gift1.SetActive(false);
}

void OnDestroyGift2(){
    gift2.SetActive(false);
}

void OnDestroyGift3(){
    gift3.SetActive(false);
}

/// <summary>
/// Detaches the gift under emptyGift, frees the joystick by resetting tillParent, and hides the
/// gift 2 s later.
/// </summary>
void OnRemoveParent1(){
    gift1.transform.SetParent(emptyGift.transform);
    tillParent=1;
    Invoke("OnDestroyGift1",2f);
}

void OnRemoveParent2(){
    gift2.transform.SetParent(emptyGift.transform);
    tillParent=1;
    Invoke("OnDestroyGift2",2f);
}

void OnRemoveParent3(){
    gift3.transform.SetParent(emptyGift.transform);
    tillParent=1;
    Invoke("OnDestroyGift3",2f);
}

    void OnLevelComplete(){
    succeeded = true;

        }

        /// <summary>
        /// Polls once per frame until an ad is ready; null yields still run while the time scale is
        /// 0.
        /// </summary>
        IEnumerator ShowAdWhenReady()
{
    while (!Advertisement.IsReady())
        yield return null;

    Advertisement.Show();
}
}
