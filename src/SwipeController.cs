/*
 * Turns touch gestures into shots and ball curve. OnTouchDown records the start point and
 * schedules Invalidate, which forces the same handling as a release after timeLimit. OnTouchUp
 * hands a normalised swipe to the game controller, or cancels it, and adds sideways spin once the
 * ball is fired. SpinStart sets the curve strength from the wind and keeps pushing the ball.
 * SeekerStart separately steers the ball toward its targets each frame.
 */
using System.Collections;
using UnityEngine;

public class SwipeController : MonoBehaviour {
    /// <summary>
    /// Shared static value; SpinStart resets it to 0.003 on every spin, which overwrites any debug
    /// change.
    /// </summary>
    public static float spinFactor = 0.003f;
    public GameControllerBase control;
    float startTime;
    float timeLimit = 0.5f;
    bool valid;
    Vector2 startPos;
    Vector3 touchVec;
    public Camera cam;
    int deadZone = 3;
    float maxSpinFactor = 0.006f;

    float inputDeadZone;

    public Material lineMat;
    Color startSpriteColor;
    Color endSpriteColor;
    Color lineColor;

    GameObject ballObject;
    Ball ball;
    float time = 3f;
    int greaterZero;
    int lessZero;

    GameObject wind;
    WindController windController;

    float elapsedTime;

    Vector3 direction;

    /// <summary>
    /// Static count of spins started; SpinAfterDelay refuses to start more once it reaches 4.
    /// </summary>
    public static int spinNo;

    void Awake() {
        Vector3 center = transform.position;
        float x = Screen.width * 0.05f;
        float y = Screen.height * 0.05f;

        // The minimum swipe is 5% of the smaller screen side, for example 54 px on a 1080x1920
        // screen.
        inputDeadZone = (x > y) ? y : x;

        GameObject lineObject = new GameObject("Line");
        lineObject.transform.position = center;
        lineObject.transform.parent = this.transform;
        lineObject.layer = LayerMask.NameToLayer("UI");

        // Objects tagged Ball and Wind must exist when Awake runs, because their components are
        // fetched at once.
        ballObject = GameObject.FindGameObjectWithTag("Ball");
        ball = ballObject.GetComponent<Ball>();

        wind = GameObject.FindGameObjectWithTag("Wind");
        windController = wind.GetComponent<WindController>();
    }

    void OnTouchDown() {
        touchVec = Input.mousePosition;

        enabled = true;
        valid = true;

        startTime = Time.time;
        startPos = Input.mousePosition;
        // After 0.5s Invalidate runs OnTouchUp, so a long hold resolves as if the finger had
        // lifted there.
        Invoke("Invalidate", timeLimit);

        control.SwipeStarted();
    }

    void OnTouchDrag() {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if(valid) {
            // Counts the drag frames that move right or left while the swipe is still open;
            // ApplySpin reads these counts.
            if(Input.GetAxis("Mouse X") > 0)
                greaterZero++;
            if(Input.GetAxis("Mouse X") < 0)
                lessZero++;
        }

        if(Ball.isFired) {
            float swipeTime = Time.time - startTime;
            if(swipeTime > timeLimit)
                swipeTime = swipeTime - 2.7f - timeLimit;

            if(swipeTime > 1f) {
            }
        }
    }

    void OnTouchUp() {
        // A release over the pause button pauses the game instead of shooting.
        if(ButtonPause.instantiate.onButton && ButtonPause.instantiate.canPause) {
            ButtonPause.instantiate.canPause = false;
            ButtonPause.instantiate.StartClick();
        } else if(ButtonPause.instantiate.canSwipe) {
            enabled = true;

            float swipeTime = 0.0f;
            Vector2 swipeLength = (Vector2)Input.mousePosition - startPos;
            bool open = valid;

            if(valid) {
                // Clearing valid here, and cancelling the timer, lets one touch produce only one
                // shot or spin even if Invalidate already fired.
                valid = false;
                CancelInvoke("Invalidate");

                float swipeDuration = Time.time - startTime;

                // Movement under the dead zone on both axes cancels the swipe.
                if((Mathf.Abs(swipeLength.x) >= inputDeadZone) || (Mathf.Abs(swipeLength.y) >= inputDeadZone)) {
                    swipeLength = NormalizeSwipe(swipeLength);

                    if(swipeDuration < 0.1f)
                        swipeDuration = 0.1f;
                    else if(swipeDuration > timeLimit)
                        swipeDuration = timeLimit;

                    swipeDuration = 0.2f;
                    swipeDuration *= 2;
                    control.Swipe(swipeLength, swipeDuration);
                } else {
                    control.SwipeCancelled();
                }
            }

            if(open && Ball.isFired) {
                swipeTime = Time.time - startTime;

                Vector3 touchPos = Input.mousePosition;
                // Spin direction comes from the horizontal offset between touch-down and release;
                // no offset gives no spin.
                if(touchPos.x > touchVec.x) {
                    Vector3 spinLength = new Vector3(touchPos.x - touchVec.x, 0f, 0f);
                    SpinAfterDelay(swipeTime, Vector3.right, spinLength, false);
                } else if(touchPos.x < touchVec.x) {
                    Vector3 spinLength = new Vector3(touchVec.x - touchPos.x, 0f, 0f);
                    SpinAfterDelay(swipeTime, Vector3.left, spinLength, false);
                }

                greaterZero = lessZero = 0;
            }
        }
    }

    void ApplySpin() {
        // Spin needs more than deadZone (3) frames of movement; a tie goes to the right.
        if(lessZero > greaterZero && lessZero > deadZone)
            SpinAfterDelay(10f, Vector3.left, Vector3.zero, false);
        else if(greaterZero > deadZone)
            SpinAfterDelay(10f, Vector3.right, Vector3.zero, false);
        greaterZero = lessZero = 0;
    }

    public void StopSpinAfterDelay() {
        StopCoroutine("SpinStart");
    }

    public void StopAllSpins() {
        StopAllCoroutines();
        windController.StopWind();
    }

    #region Spin

    public void SpinAfterDelay(float swipeTime, Vector3 direction, Vector3 swipeLength, bool seeker) {
        time = swipeTime;
        this.direction = direction;

        // No spin starts once spinNo reaches 4 or while GlobalController forbids play; starting
        // one also stops the wind.
        if(spinNo < 4 && GlobalController.instantiate.canPlay) {
            windController.StopWind();

            StartCoroutine("SpinStart");
            spinNo++;
        }
    }

    IEnumerator SpinStart() {
        elapsedTime = 0f;
        time = 10f;

        spinFactor = 0.003f;
        // Base 0.003. Wind in the same direction adds its factor, capped at 0.006. Opposing wind
        // subtracts it, with a floor of 0.001. For example, wind 0.002 gives 0.005 with the spin
        // and 0.001 against it.
        if(direction == Vector3.right) {
            if(windController.direction == Vector3.right) {
                spinFactor += windController.spinFactor;
                if(spinFactor > maxSpinFactor)
                    spinFactor = maxSpinFactor;
            } else {
                spinFactor -= windController.spinFactor;
                if(spinFactor <= 0)
                    spinFactor = 0.001f;
            }
        } else {
            if(windController.direction == Vector3.left) {
                spinFactor += windController.spinFactor;
                if(spinFactor > maxSpinFactor)
                    spinFactor = maxSpinFactor;
            } else {
                spinFactor -= windController.spinFactor;
                if(spinFactor <= 0)
                    spinFactor = 0.001f;
            }
        }

        // Adds an impulse every physics step until elapsedTime reaches time.
        while(elapsedTime < time) {
            ball.rb.AddForce(direction * spinFactor * 1.5f, ForceMode.Impulse);
            elapsedTime += Time.fixedDeltaTime;

            yield return new WaitForFixedUpdate();
        }
    }

    #endregion

    #region Seeker

    public void SeekerStop() {
        StopCoroutine("SeekerStart");
    }

    Vector3 seekerDir; float seekerSpinFactor;

    public void SeekerRun(Vector3 direction, float spinFactor) {
        seekerDir = direction;
        seekerSpinFactor = spinFactor;
        StartCoroutine("SeekerStart");
    }

    IEnumerator SeekerStart() {
        GameObject[] targets;
        if(Global.actualGameMode.Equals("TimeAttack"))
            targets = GameObject.FindGameObjectsWithTag("Target");
        else
            targets = GameObject.FindGameObjectsWithTag("GoldField");
        // The target x is the mean of the first one or two found objects; targets at x -2 and 4
        // give 1. At least one object with the tag must exist.
        float sumX = 0f;
        sumX += targets[0].transform.position.x;
        if(targets.Length > 1)
            sumX += targets[1].transform.position.x;
        sumX /= Mathf.Min(targets.Length, 2);

        Vector3 newDir = seekerDir;

        while(true) {
            if(Ball.isFired) {
                if(BallTrack.rayX > sumX)
                    newDir = Vector3.left;
                else if(BallTrack.rayX < sumX)
                    newDir = Vector3.right;
                else
                    newDir = new Vector3(0f, 0f, 0f);

                // The push grows with distance: rayX 3 against a target at 1 pushes left with 2
                // times seekerSpinFactor. The loop runs until SeekerStop or StopAllSpins.
                float goldDif = BallTrack.rayX - sumX;
                if(goldDif < 0) {
                    goldDif = -goldDif;
                }
                ball.rb.AddForce(newDir * seekerSpinFactor * goldDif, ForceMode.Impulse);
            }


            yield return null;
        }
    }

    #endregion

    void Update() {

    }

    /// <summary>
    /// Width 1000 with a 250 px swipe gives 25; 600 px clamps to 40. Y is kept above 0.001, so
    /// downward swipes still give 0.6.
    /// </summary>
    Vector2 NormalizeSwipe(Vector2 swipe) {
        swipe.x = swipe.x / Screen.width;
        swipe.x = Mathf.Clamp(swipe.x, -0.4f, 0.4f);
        swipe.x *= 100;

        swipe.y = swipe.y / Screen.height;
        swipe.y = Mathf.Clamp(swipe.y, 0.001f, 0.31f);
        swipe.y *= 600;
        return swipe;
    }

    public void Invalidate() {
        OnTouchUp();
    }

}
