/*
 * Runs one driving level in scenes 3 and 4. It sets a countdown from the saved level, ticks it
 * down each frame and ends the run when it expires or the vehicle hits a "civilian". Holding
 * contact with a "finishline1" object drains a progress bar and then completes the run. Both
 * endings show an ad, hide the steering control, show a panel and nearly freeze time. Completing
 * also raises the saved unlock value for the next level.
 */
using UnityEngine;
 
[System.Serializable]
public class gamecontroller : MonoBehaviour {
    public GameObject Gameover;
    public GameObject GameComplete;
    /// <summary>
    /// Seconds left on the countdown; Start overwrites it for saved levels 3 to 8, so other levels
    /// such as 1 or 2 keep the Inspector value.
    /// </summary>
    public float myTimer = 120f;
    public UnityEngine.UI.Text mytime;
    public GameObject camera1btn;
    public GameObject camera2btn;
    public GameObject camera11;
    public GameObject camera12;
    public GameObject busdriver;
    public UnityEngine.UI.Image progress;
    public GameObject steer;

    [System.NonSerialized]
    public static int completions;

    public virtual void Start() {
        completions = 0;
        // gameover and gamecomplete leave timeScale near zero, so a reloaded scene would barely
        // move without this reset.
        Time.timeScale = 1;
        // Scene 3 reads the "level" key and scene 4 the "levelsnow" key; the two sets of durations
        // differ, for example level 6 gets 300 seconds while snow level 6 gets 270.
        if (Application.loadedLevel == 3)
        {
            if (PlayerPrefs.GetInt("level") == 3)
                myTimer = 100;

            if (PlayerPrefs.GetInt("level") == 4)
                myTimer = 150;
            if (PlayerPrefs.GetInt("level") == 5)
                myTimer = 200;
            if (PlayerPrefs.GetInt("level") == 6)
                myTimer = 300;
            if (PlayerPrefs.GetInt("level") == 7)
                myTimer = 350;

            if (PlayerPrefs.GetInt("level") == 8)
                myTimer = 400;
        }
        if (Application.loadedLevel == 4)
        {
            if (PlayerPrefs.GetInt("levelsnow") == 3)
                myTimer = 100;

            if (PlayerPrefs.GetInt("levelsnow") == 4)
                myTimer = 150;
            if (PlayerPrefs.GetInt("levelsnow") == 5)
                myTimer = 200;
            if (PlayerPrefs.GetInt("levelsnow") == 6)
                myTimer = 270;
            if (PlayerPrefs.GetInt("levelsnow") == 7)
                myTimer = 320;

            // Snow level 8 gets 220 seconds, less than snow level 7's 320.
            if (PlayerPrefs.GetInt("levelsnow") == 8)
                myTimer = 220;			

        }
    }
    public virtual void Update() {
        if (Application.loadedLevel == 3 || Application.loadedLevel == 4)
        {
            // pause.isPause is a static flag on another class; while it is set the countdown
            // stops.
            if (!pause.isPause)
            {
                myTimer -= Time.deltaTime;
                // The float timer is shown as a whole number, so 37.8 seconds left displays as a
                // number near 37 rather than with decimals.
                mytime.text = "" + UnityScript.Lang.UnityBuiltins.parseInt(myTimer);
                // The negated test also catches a timer that has gone below zero, not only one at
                // exactly zero.
                if (!(myTimer > 0))
                    Invoke("gameover", 0.2f);
            }
        }
    }
    public virtual void OnCollisionEnter(Collision col) {
        // The run ends half a second after the hit, not at once.
        if (col.gameObject.tag == "civilian") {
            Invoke("gameover", 0.5f);
            print("yahoo");
        }
    }
    public virtual void OnCollisionStay(Collision col) {
        if (col.gameObject.tag == "finishline1") {
            progress.active = true;
            // The bar drains at 0.2 per second of contact, so a full bar of 1 empties after about
            // five seconds on the finish line.
            progress.fillAmount -= Time.deltaTime * 0.2f;
            // Image clamps fillAmount to 0..1, so the bar reaches exactly 0. The IsInvoking check
            // keeps each frame of continued contact from queuing another completion.
            if (progress.fillAmount == 0 && !IsInvoking("gamecomplete"))
                Invoke("gamecomplete", 0.1f);
        }
    }
    public virtual void OnCollisionExit(Collision col) {
        // Any collider leaving hides the bar, but only in scene 3. The fill is not restored, so
        // time on the finish line adds up over separate contacts.
        if (Application.loadedLevel == 3)
            progress.active = false;
    }
    /// <summary>
    /// Shows camera11 and busdriver, hides camera12, and swaps the buttons so only the button for
    /// the other view is visible.
    /// </summary>
    public virtual void camera1() {
        camera11.SetActive(true);
        camera12.SetActive(false);
        camera1btn.SetActive(false);
        camera2btn.SetActive(true);
        busdriver.SetActive(true);
    }
    /// <summary>
    /// Mirror of camera1: shows camera12, hides camera11 and busdriver, and swaps the buttons back.
    /// </summary>
    public virtual void camera2() {
        camera11.SetActive(false);
        camera12.SetActive(true);
        camera1btn.SetActive(true);
        camera2btn.SetActive(false);
        busdriver.SetActive(false);
    }
    public virtual void gameover() {
        AdsManager.Instance.ShowUnityAdd();
        Gameover.SetActive(true);
        steer.SetActive(false);
        // A tiny positive timeScale rather than zero slows scaled time almost to a stop.
        Time.timeScale = 0.0000000001f;
    }
    /// <summary>
    /// This shows an ad, adds one to the static completions and shows the completion
    /// panel. It then raises the saved unlock for the next level, but only when the current level's
    /// "clear" flag is set.
    /// </summary>
    public virtual void gamecomplete() {
        AdsManager.Instance.ShowUnityAdd();
        steer.SetActive(false);
        completions++;
        GameComplete.SetActive(true);
        Time.timeScale = 0.0000000001f;

        if (Application.loadedLevel == 3)
        {

            // Each branch sets "lock" to the larger of its stored value and the next level's
            // number. For example, clearing level 3 with lock 2 stores 4, while lock 6 stays 6.
            if (PlayerPrefs.GetInt("level") == 2) {
                if (PlayerPrefs.GetString("level2") == "clear") {
                    if (PlayerPrefs.GetInt("lock") > 3)
                        PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
                    else
                        PlayerPrefs.SetInt("lock", 3);

                }
            }
            else if (PlayerPrefs.GetInt("level") == 3) {

                if (PlayerPrefs.GetString("level3") == "clear") {
                    if (PlayerPrefs.GetInt("lock") > 4)
                        PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
                    else
                        PlayerPrefs.SetInt("lock", 4);

                }
            }
            else if (PlayerPrefs.GetInt("level") == 4) {


                if (PlayerPrefs.GetString("level4") == "clear") {
                    if (PlayerPrefs.GetInt("lock") > 5)
                        PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
                    else
                        PlayerPrefs.SetInt("lock", 5);
                }
            }
            else if (PlayerPrefs.GetInt("level") == 5) {
                if (PlayerPrefs.GetString("level5") == "clear") {
                    if (PlayerPrefs.GetInt("lock") > 6)
                        PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
                    else
                        PlayerPrefs.SetInt("lock", 6);
                }
            }
            else if (PlayerPrefs.GetInt("level") == 6) {


                if (PlayerPrefs.GetString("level6") == "clear") {
                    if (PlayerPrefs.GetInt("lock") > 7)
                        PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
                    else
                        PlayerPrefs.SetInt("lock", 7);
                }
            }
            else if (PlayerPrefs.GetInt("level") == 7) {


                if (PlayerPrefs.GetString("level7") == "clear") {
                    if (PlayerPrefs.GetInt("lock") > 8)
                        PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
                    else
                        PlayerPrefs.SetInt("lock", 8);
                }
            }
            else if (PlayerPrefs.GetInt("level") == 8) {


                if (PlayerPrefs.GetString("level8") == "clear") {
                    if (PlayerPrefs.GetInt("lock") > 9)
                        PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
                    else
                        PlayerPrefs.SetInt("lock", 9);
                }
            }

            else if (PlayerPrefs.GetInt("level") == 1) {
                // Unlike the other branches, level 1 checks no "clear" string and always lifts
                // lock to at least 2.
                if (PlayerPrefs.GetInt("lock") > 2)
                    PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
                else
                    PlayerPrefs.SetInt("lock", 2);
            }
        }

        if (Application.loadedLevel == 4)
        {
            // The snow branches also move "levelsnow" on to the next level before raising
            // "locksnow". So a later Start in scene 4 picks the next level's duration, for example
            // 200 seconds after snow level 4.
            if (PlayerPrefs.GetInt("levelsnow") == 2)
            {
                if (PlayerPrefs.GetString("levelsnow2") == "clear")
                {
					PlayerPrefs.SetInt("levelsnow",3);
                    if (PlayerPrefs.GetInt("locksnow") > 3)
                        PlayerPrefs.SetInt("locksnow", PlayerPrefs.GetInt("locksnow"));
                    else
                        PlayerPrefs.SetInt("locksnow", 3);

                }
            }
            else if (PlayerPrefs.GetInt("levelsnow") == 3)
            {

                if (PlayerPrefs.GetString("levelsnow3") == "clear")
                {
					PlayerPrefs.SetInt("levelsnow",4);
                    if (PlayerPrefs.GetInt("locksnow") > 4)
                        PlayerPrefs.SetInt("locksnow", PlayerPrefs.GetInt("locksnow"));
                    else
                        PlayerPrefs.SetInt("locksnow", 4);

                }
            }
            else if (PlayerPrefs.GetInt("levelsnow") == 4)
            {


                if (PlayerPrefs.GetString("levelsnow4") == "clear")
                {
					PlayerPrefs.SetInt("levelsnow",5);
                    if (PlayerPrefs.GetInt("locksnow") > 5)
                        PlayerPrefs.SetInt("locksnow", PlayerPrefs.GetInt("locksnow"));
                    else
                        PlayerPrefs.SetInt("locksnow", 5);
                }
            }
            else if (PlayerPrefs.GetInt("levelsnow") == 5)
            {
                if (PlayerPrefs.GetString("levelsnow5") == "clear")
                {
					PlayerPrefs.SetInt("levelsnow",6);
                    if (PlayerPrefs.GetInt("locksnow") > 6)
                        PlayerPrefs.SetInt("locksnow", PlayerPrefs.GetInt("locksnow"));
                    else
                        PlayerPrefs.SetInt("locksnow", 6);
                }
            }
            else if (PlayerPrefs.GetInt("levelsnow") == 6)
            {


                if (PlayerPrefs.GetString("levelsnow6") == "clear")
                {
					PlayerPrefs.SetInt("levelsnow",7);
                    if (PlayerPrefs.GetInt("locksnow") > 7)
                        PlayerPrefs.SetInt("locksnow", PlayerPrefs.GetInt("locksnow"));
                    else
                        PlayerPrefs.SetInt("locksnow", 7);
                }
            }
            else if (PlayerPrefs.GetInt("levelsnow") == 7)
            {


                if (PlayerPrefs.GetString("levelsnow7") == "clear")
                {
					PlayerPrefs.SetInt("levelsnow",8);
                    if (PlayerPrefs.GetInt("locksnow") > 8)
                        PlayerPrefs.SetInt("locksnow", PlayerPrefs.GetInt("locksnow"));
                    else
                        PlayerPrefs.SetInt("locksnow", 8);
                }
            }
            else if (PlayerPrefs.GetInt("levelsnow") == 1) {
                print("zaidcomp");
				PlayerPrefs.SetInt("levelsnow",2);
				// Because values are integers, any locksnow above 1 is already at least 2. So this
				// also stores the larger of locksnow and 2, like the other branches.
				if (PlayerPrefs.GetInt("locksnow") > 1)
					PlayerPrefs.SetInt("locksnow", PlayerPrefs.GetInt("locksnow"));
				else
					PlayerPrefs.SetInt("locksnow", 2);

            }



        }
    }
}
