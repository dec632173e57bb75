/*
 * On-screen tuning panel, drawn only while the static onGuiEnabled is true. Buttons nudge the
 * ball's debug offsets by 5, each followed by a ball reset, and change SwipeController.spinFactor
 * by 0.001. Read-only text fields show the current spin and wind values.
 */
using UnityEngine;

public class DebugScript : MonoBehaviour {
    public static bool onGuiEnabled = false;
    GameObject ballObject;
    Ball ball;
    string spinFactor;
    string windSpin;
    public WindController windController;
    string minMax;

    void Start() {
        ballObject = GameObject.FindGameObjectWithTag("Ball");
        ball = ballObject.GetComponent<Ball>();

        // The label text is captured once here and rebuilt every OnGUI pass.
        spinFactor = "Spin = " + SwipeController.spinFactor.ToString();
        windSpin = "Wind = " + windController.spinFactor.ToString();
        minMax = "Spin MIN = 0.001\nSpin MAX = 0.006";
    }

    void OnGUI() {
        if(!onGuiEnabled)
            return;
        if(GUI.Button(new Rect(0, 50, 50, 50), "(X) +5")) {
            ball.debugX += 5;
            ball.Reset();
        }
        if(GUI.Button(new Rect(0, 100, 50, 50), "(X) -5")) {
            ball.debugX -= 5;
            ball.Reset();
        }
        if(GUI.Button(new Rect(0, 150, 50, 50), "(Y) +5")) {
            ball.debugY += 5;
            ball.Reset();
        }
        if(GUI.Button(new Rect(0, 200, 50, 50), "(Y) -5")) {
            ball.debugY -= 5;
            ball.Reset();
        }
        if(GUI.Button(new Rect(0, Screen.height - 130, 50, 50), "-")) {
            // These steps change the shared static; the next SpinStart resets it to 0.003.
            SwipeController.spinFactor -= 0.001f;
        }
        if(GUI.Button(new Rect(0, Screen.height - 180, 50, 50), "+")) {
            SwipeController.spinFactor += 0.001f;
        }

        // Rebuilding the text each frame throws away whatever was typed into the fields.
        spinFactor = "Spin = " + SwipeController.spinFactor.ToString();
        spinFactor = GUI.TextField(new Rect(0, (Screen.height - 80), 130, 30), spinFactor, 20);
        windSpin = "Wind = " + windController.spinFactor.ToString();
        windSpin = GUI.TextField(new Rect(0, (Screen.height - 50), 130, 30), windSpin, 20);
        // These bounds match the 0.001 floor and the 0.006 cap that SwipeController applies.
        minMax = GUI.TextField(new Rect(0, (Screen.height - 220), 130, 50), minMax, 50);
    }
}
