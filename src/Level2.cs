/*
 * Plays the same colour-word game with four blocks. start spins the board, and when the spin ends
 * RandomizeBlocks assigns each block a fill and a word from the same drawn colours, then
 * changeCenterColor tints the centre with one of them and restarts the countdown in TimerMethod.
 * BlockClick rewards a tap whose label names the centre colour and deals again. Any other tap ends
 * the game, as the timer does when it empties, and both write Best and Score to PlayerPrefs. Ten
 * hits fill a heart meter that HeartTimerMethod drains, but in this class a wrong tap ends the
 * game whether or not the heart is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level2 : MonoBehaviour
{
    public GameObject Level;
    public GameObject GameOver;
    public GameObject Game;

    private int colorNo;
    private int counter;

    /// <summary>
    /// Word and hex code share an index, so colour i is shown as colors[i] and painted as hash[i].
    /// </summary>
    string[] colors = { "red", "blue", "green", "yellow", "pink", "orange", "purple", "black" };
    string[] hash = { "#ff1a1a", "#1aa3ff", "#1aff1a", "#ffff1a", "#ff4dd2", "#ffa31a", "#800040", "#000000" };

    private Color blockColor;
    private Color centerColor;

    /// <summary>
    /// Tied to labelCounter, which starts at 3, and to used_Colors, which has four slots. Level
    /// needs exactly four children not named "start".
    /// </summary>
    int total_blocks = 4;

    int labelCounter = 3;
    /// <summary>
    /// Static: shared by every Level2 instance. A value of -1 means the slot has not been drawn
    /// this round.
    /// </summary>
    private static int[] used_Colors = { -1, -1, -1, -1 };

    public GameObject startLabelObj;
    UILabel startLabel;

    int Score;
    public GameObject scorerObj;
    UILabel scorer;
    /// <summary>
    /// Static index of the target colour, read by BlockClick to decide whether a tap is a hit.
    /// </summary>
    private static int centerColorNo;

    public GameObject timer;

    public GameObject TransitionMask;

    public AudioClip correctClick;
    public AudioClip gameOver;
    public AudioClip levelUnlockSound;

    public GameObject heartBack;
    int heartpow = 0;

    float timerFill = 1f;
    float heartFill = 1f;

    private void Awake() {

        scorer = scorerObj.GetComponent<UILabel>();

    }
    /// <summary>
    /// Called each time the object is enabled, so every new game starts with score 0, an empty
    /// timer and heart, a white centre and the start label showing.
    /// </summary>
    private void OnEnable() {

        Level.gameObject.transform.rotation = Quaternion.AngleAxis(0, Vector3.forward);


        startLabelObj.SetActive(true);
        startLabelObj.GetComponent<UILabel>().text = "Start";
        Level.GetComponent<UISprite>().color = Color.white;
        Score = 0;
        timer.GetComponent<UISprite>().fillAmount = 0f;
        heartBack.GetComponent<UISprite>().fillAmount = 0f;
        heartpow = 0;

        scorer.text = Score.ToString();

    }

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

    }

    /// <summary>
    /// Expects counter to be 0 and labelCounter to be 3 on entry. Both are restored at the end of
    /// this method.
    /// </summary>
    private void RandomizeBlocks() {



        // Clearing the slots stops last round's picks from counting as clashes in ColorNoCalc.
        for (int j = 0; j < used_Colors.Length; j++) {
            used_Colors[j] = -1;
        }

        while (counter < total_blocks) {


            colorNo = ColorNoCalc();
            used_Colors[counter] = colorNo;


            counter++;

        }

        // counter fills the sprites from slot 0 upward while labelCounter labels them from
        // slot 3 downward, so the word and the colour of a block usually differ.
        counter = 0;

        // Example: with used_Colors {4, 0, 6, 2}, block 0 is painted pink and labelled green, and
        // block 3 is painted green and labelled pink.
        foreach (Transform child in Level.transform) {

            if (child.name != "start") {

            Color.TryParseHexString(hash[used_Colors[counter]], out blockColor);
            child.GetComponent<UISprite>().color = blockColor;

                  foreach(Transform grandChild in child.transform) {

                    grandChild.GetComponent<UILabel>().text = colors[used_Colors[labelCounter]];

                    }


            counter++;
            labelCounter--;

            }


        }

        counter = 0;
        labelCounter = 3;

        // Picks the target only after the slots are filled, so it matches one dealt colour.
        changeCenterColor();


    }

    /// <summary>
    /// Random.Range(0, 8) yields 0 to 7. If the draw matches a filled slot, the recursive call
    /// draws again into the colorNo field, and that field is what gets returned. Eight colours
    /// against four slots always leave free choices.
    /// </summary>
    private int ColorNoCalc() {

        colorNo = Random.Range(0, colors.Length);

        for (int p = 0; p < total_blocks; p++) {

            if (used_Colors[p] == colorNo) {

                ColorNoCalc();

            } 

        }

        return colorNo;

    }

    

    /// <summary>
    /// Hides the start label and rotates Level over half a second to a random angle.
    /// RandomizeBlocks is hooked to the tween's onFinished, so blocks are dealt only after the
    /// spin.
    /// </summary>
    public void start() {

        startLabelObj.SetActive(false);

        TweenRotation tween = TweenRotation.Begin(Level, 0.5f, Quaternion.AngleAxis(Random.Range(10, 359), Vector3.forward));
        tween.delay = 0f;
        tween.PlayForward();

        EventDelegate.Add(tween.onFinished, RandomizeBlocks);
    }

    /// <summary>
    /// UIButton.current is the button being pressed. Its UILabel text is compared with the target's
    /// word.
    /// </summary>
    public void BlockClick() {

        var current = UIButton.current.GetComponent<UILabel>().text;

        if (current == colors[centerColorNo]) {



            Score++;
                scorer.text = Score.ToString();

            AudioSource.PlayClipAtPoint(correctClick, new Vector3(0, 0, 0));


            RandomizeBlocks();


            // Unlock check for the next level. It is true from the 51st hit, and the saved flag
            // keeps it from firing again once set.
            if (Score > 50 && PlayerPrefs.GetInt("levelUnLocked3") != 1) {

                PlayerPrefs.SetInt("levelUnLocked3", 1);

                AudioSource.PlayClipAtPoint(levelUnlockSound, new Vector3(0, 0, 0));

                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL3_UNLOCKED", 100f, (bool success) => {
                });

            }

            if (heartpow != 1) {

                // 0.1 per hit, so ten hits take the meter from empty to full and start
                // HeartTimerMethod.
                heartBack.GetComponent<UISprite>().fillAmount += 0.1f;

                if (heartBack.GetComponent<UISprite>().fillAmount == 1f) {

                    heartpow = 1;

                    AudioSource.PlayClipAtPoint(levelUnlockSound, new Vector3(0, 0, 0));

                    StartCoroutine("HeartTimerMethod");
                }

            }

            

        } else {

            // Stops the countdown so that it cannot run the game-over steps a second time.
            StopCoroutine("TimerMethod");


            AudioSource.PlayClipAtPoint(gameOver, new Vector3(0, 0, 0));

            // Best is replaced only by a higher score, and the newHighScore flag is set in that
            // case alone.
            if (PlayerPrefs.GetInt("Best") < Score) {

                PlayerPrefs.SetInt("Best", Score);

                PlayerPrefs.SetString("newHighScore", "true");
            }

            PlayerPrefs.SetInt("Score", Score);



            GameOver.SetActive(true);

            Transition();


            Game.SetActive(false);



        }



    }

    private void changeCenterColor() {


        // Chooses one of the four slots, so the target is always a colour on the board.
        centerColorNo = used_Colors[Random.Range(0, used_Colors.Length)];
        Color.TryParseHexString(hash[centerColorNo], out centerColor);

        Level.GetComponent<UISprite>().color = centerColor;

        // Stopping first ensures only one countdown exists. The string form is needed because the
        // coroutine is started by name.
        StopCoroutine("TimerMethod");

        StartCoroutine("TimerMethod");

    }

    /// <summary>
    /// After 0.1 s the bar is set full and loses 0.01 per step across 100 steps. The step wait is
    /// 0.02 s below 25 points, 0.01 s from 25 to 49 points, and 0.005 s from 50 points, so it is
    /// about 2 s, 1 s or 0.5 s in all, though no wait is shorter than a frame.
    /// </summary>
    IEnumerator TimerMethod() {

        yield return new WaitForSeconds(0.1f);

        timer.GetComponent<UISprite>().fillAmount = 1f;
        timerFill = timer.GetComponent<UISprite>().fillAmount;


        while (timerFill > 0.0f) {

            if (Score >= 25 && Score < 50) {
                yield return new WaitForSeconds(0.01f);
            } else if (Score >= 50) {
                yield return new WaitForSeconds(0.005f);
            } else {
                yield return new WaitForSeconds(0.02f);
            }
            timerFill -= 0.01f;

            timer.GetComponent<UISprite>().fillAmount = timerFill;

        }

        // Runs only after the bar empties. It repeats the miss handling from BlockClick.
        if (timerFill <= 0.0f) {

            AudioSource.PlayClipAtPoint(gameOver, new Vector3(0, 0, 0));

            if (PlayerPrefs.GetInt("Best") < Score) {

                PlayerPrefs.SetInt("Best", Score);

                PlayerPrefs.SetString("newHighScore", "true");
            }

            PlayerPrefs.SetInt("Score", Score);

            GameOver.SetActive(true);

            Transition();

            Game.SetActive(false);

        }

        // IEnumerator ends
    }

    /// <summary>
    /// Fades the mask from opaque to clear over 0.6 s, starting after 0.1 s. transitionFin is
    /// called on finish.
    /// </summary>
    private void Transition() {

        TransitionMask.SetActive(true);

        TweenAlpha tween = TweenAlpha.Begin(TransitionMask, 0.6f, 0);

        tween.from = 1f;
        tween.to = 0f;
        tween.delay = .1f;
        EventDelegate.Add(tween.onFinished, transitionFin);

        tween.PlayForward();




    }

    /// <summary>
    /// Hides the mask and restores full alpha for the next transition.
    /// </summary>
    private void transitionFin() {

        TransitionMask.SetActive(false);
        TransitionMask.GetComponent<UISprite>().alpha = 1f;
    }

    /// <summary>
    /// Drains the full heart meter by 0.01 every 0.02 s, so it lasts about 2 s. At the end it
    /// clears heartpow so the meter can fill again.
    /// </summary>
    IEnumerator HeartTimerMethod() {

        yield return new WaitForSeconds(0.1f);

        heartFill = heartBack.GetComponent<UISprite>().fillAmount;


        while (heartFill > 0.0f) {

            yield return new WaitForSeconds(0.02f);


            heartFill -= 0.01f;

            heartBack.GetComponent<UISprite>().fillAmount = heartFill;

        }

        if (heartFill <= 0.0f) {

            AudioSource.PlayClipAtPoint(gameOver, new Vector3(0, 0, 0));

            heartpow = 0;

        }

        // IEnumerator ends
    }
}
