/*
 * Runs a colour-word tapping game: a centre sprite is tinted with one colour, three blocks around
 * it each get a fill colour and a colour word, and the player must tap the block whose word names
 * the centre colour before a countdown bar empties. start spins the board, and when the spin ends
 * RandomizeBlocks draws colours, paints and labels the blocks, then changeCenterColor picks the
 * target and restarts TimerMethod. BlockClick scores a hit and deals again, or ends the game.
 * TimerMethod also ends it on timeout, and both paths save the score to PlayerPrefs before showing
 * the game-over panel. Ten hits fill a heart meter that HeartTimerMethod then drains.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level1 : MonoBehaviour
{
    public GameObject Level;
    public GameObject GameOver;
    public GameObject Game;

    private int colorNo;
    private int counter;

    /// <summary>
    /// colors and hash are parallel arrays: index i gives both the word shown on a label and the
    /// hex fill for that colour, so every index kept in used_Colors and centerColorNo must stay
    /// below 8.
    /// </summary>
    string[] colors = { "red", "blue", "green", "yellow", "pink", "orange", "purple", "black" };
    string[] hash = { "#ff1a1a", "#1aa3ff", "#1aff1a", "#ffff1a", "#ff4dd2", "#ffa31a", "#800040", "#000000" };

    private Color blockColor;
    private Color centerColor;

    /// <summary>
    /// Must equal the number of children of Level not named "start", and labelCounter must start at
    /// total_blocks - 1, because RandomizeBlocks fills one slot per such child.
    /// </summary>
    int total_blocks = 3;

    int labelCounter = 2;
    /// <summary>
    /// Static, so all Level1 instances share it. Holds the colour index of each block slot, with -1
    /// marking a slot not yet drawn this round.
    /// </summary>
    private static int[] used_Colors = { -1, -1, -1 };

    public GameObject startLabelObj;
    UILabel startLabel;

    int Score;
    public GameObject scorerObj;
    UILabel scorer;
    /// <summary>
    /// Index of the current target colour. It is always taken from used_Colors, so some block
    /// carries this colour's word.
    /// </summary>
    private static int centerColorNo;

    public GameObject timer;

    public GameObject TransitionMask;

    public AudioClip correctClick;
    public AudioClip gameOver;
    public AudioClip levelUnlockSound;

    public GameObject heartBack;
    /// <summary>
    /// Set to 1 while heart protection is active. While it is 1, hits no longer add to the meter.
    /// </summary>
    int heartpow = 0;

    float timerFill = 1f;
    float heartFill = 1f;

    private void Awake() {

        scorer = scorerObj.GetComponent<UILabel>();

    }
    /// <summary>
    /// Runs on every activation, so coming back to this panel resets the rotation, start label,
    /// centre tint, score, timer bar and heart meter for a new game.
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
    /// Deals one round. It relies on counter being 0 on entry, which the reset at the end of the
    /// previous call provides.
    /// </summary>
    private void RandomizeBlocks() {



        // Clearing the slots first keeps ColorNoCalc from treating the last round's colours as
        // taken.
        for (int j = 0; j < used_Colors.Length; j++) {
            used_Colors[j] = -1;
        }

        while (counter < total_blocks) {


            colorNo = ColorNoCalc();
            used_Colors[counter] = colorNo;


            counter++;

        }

        // counter walks the blocks forward for sprite colours while labelCounter walks from 2 down
        // for labels. A block's label is a different entry of the shuffle than its fill, so the
        // word and the colour seldom match.
        counter = 0;

        // Children named "start" are skipped and move neither counter. With three blocks the
        // second counted child uses slot 1 for both its fill and its label.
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

        // Restoring both counters lets the next call fill from slot 0 and label from slot 2 again.
        counter = 0;
        labelCounter = 2;

        // The target is chosen after the blocks are dealt, so it is one of this round's colours.
        changeCenterColor();


    }

    /// <summary>
    /// Draws an index from 0 to 7, because the int overload of Random.Range excludes its upper
    /// bound, and compares it with every slot. On a clash the recursive call draws again into the
    /// shared colorNo field, and this call returns that field when its scan ends. With eight
    /// colours and three slots, a free colour always exists.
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
    /// Button handler. It hides the start label and spins the board over 0.5 s to a random angle
    /// from 10 to 358 degrees. The first round is dealt only when the spin's onFinished fires.
    /// </summary>
    public void start() {

        startLabelObj.SetActive(false);

        TweenRotation tween = TweenRotation.Begin(Level, 0.5f, Quaternion.AngleAxis(Random.Range(10, 359), Vector3.forward));
        tween.delay = 0f;
        tween.PlayForward();

        EventDelegate.Add(tween.onFinished, RandomizeBlocks);
    }

    /// <summary>
    /// Reads the text of the UILabel on the pressed button. It is a hit only if that text equals
    /// the target's word.
    /// </summary>
    public void BlockClick() {

        var current = UIButton.current.GetComponent<UILabel>().text;

        if (current == colors[centerColorNo]) {



            Score ++;
                scorer.text = Score.ToString();

            AudioSource.PlayClipAtPoint(correctClick, new Vector3(0, 0, 0));


            // Dealing again also restarts TimerMethod through changeCenterColor, so each hit gives
            // a full bar.
            RandomizeBlocks();


            // Fires from the 51st hit on. Once the flag is 1, the PlayerPrefs check stops the
            // sound and the achievement report from repeating in later hits or games.
            if (Score > 50 && PlayerPrefs.GetInt("levelUnLocked2") != 1) {

                PlayerPrefs.SetInt("levelUnLocked2", 1);

                AudioSource.PlayClipAtPoint(levelUnlockSound, new Vector3(0, 0, 0));

                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL2_UNLOCKED", 100f, (bool success) => {
                });

            }

            // Each hit adds 0.1, so ten hits from empty fill the meter and switch protection on.
            if (heartpow != 1) {

                heartBack.GetComponent<UISprite>().fillAmount += 0.1f;

                if (heartBack.GetComponent<UISprite>().fillAmount == 1f) {

                    Social.ReportProgress("ACHIEVEMENT_ID_HEART_POWER", 100f, (bool success) => {
                    });

                    heartpow = 1;

                    AudioSource.PlayClipAtPoint(levelUnlockSound, new Vector3(0, 0, 0));

                    StartCoroutine("HeartTimerMethod");
                }

            }

            

        } else {

            // While the heart is active, one wrong tap is absorbed and the protection ends, so the
            // game goes on and the meter starts again from empty.
            if (heartpow != 1) {

                // Stopping by name works because TimerMethod is started with the string overload.
                StopCoroutine("TimerMethod");


                AudioSource.PlayClipAtPoint(gameOver, new Vector3(0, 0, 0));

                // Best only ever rises. newHighScore is set only when this run beats the stored
                // best.
                if (PlayerPrefs.GetInt("Best") < Score) {

                    PlayerPrefs.SetInt("Best", Score);

                    PlayerPrefs.SetString("newHighScore", "true");
                }

                PlayerPrefs.SetInt("Score", Score);



                GameOver.SetActive(true);

                Transition();


                Game.SetActive(false);


            } else {

                heartpow = 0;
                StopCoroutine("HeartTimerMethod");
                heartBack.GetComponent<UISprite>().fillAmount = 0f;

            }




        }



    }

    private void changeCenterColor() {


        // Picks a random slot rather than a random colour, so the target is always among the dealt
        // colours.
        centerColorNo = used_Colors[Random.Range(0, used_Colors.Length)];
        Color.TryParseHexString(hash[centerColorNo], out centerColor);

        Level.GetComponent<UISprite>().color = centerColor;

        // Stop before start so that only one countdown runs. Without the stop, each hit would add
        // another loop draining the bar.
        StopCoroutine("TimerMethod");

        StartCoroutine("TimerMethod");

    }

    /// <summary>
    /// Waits 0.1 s, then drains the bar from 1 to 0 in 100 steps of 0.01. The wait for each step is
    /// read from Score as it goes: under 25 it is 0.02 s (about 2 s in all), 25 to 49 gives 0.01 s
    /// (about 1 s), and 50 or more gives 0.005 s (about 0.5 s). Each wait still lasts at least one
    /// frame.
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

        // Reached only when the bar has run out. It does the same game-over steps as a miss in
        // BlockClick.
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
    /// Shows the mask fully opaque, then fades its alpha from 1 to 0 over 0.6 s after a 0.1 s
    /// delay. transitionFin runs when the fade finishes.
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
    /// Setting alpha back to 1 makes the next Transition start from an opaque mask.
    /// </summary>
    private void transitionFin() {

        TransitionMask.SetActive(false);
        TransitionMask.GetComponent<UISprite>().alpha = 1f;
    }

    /// <summary>
    /// Drains the full heart meter by 0.01 every 0.02 s, so the protection lasts about 2 s.
    /// </summary>
    IEnumerator HeartTimerMethod() {

        yield return new WaitForSeconds(0.1f);

        // Starts draining from whatever fill the meter has now.
        heartFill = heartBack.GetComponent<UISprite>().fillAmount;


        while (heartFill > 0.0f) {

            yield return new WaitForSeconds(0.02f);


            heartFill -= 0.01f;

            heartBack.GetComponent<UISprite>().fillAmount = heartFill;

        }

        // Clearing heartpow ends protection and lets hits fill the meter again.
        if (heartFill <= 0.0f) {

            AudioSource.PlayClipAtPoint(gameOver, new Vector3(0, 0, 0));

            heartpow = 0;

        }

        // IEnumerator ends
    }
}
