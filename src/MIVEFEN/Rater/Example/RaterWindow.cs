/*
 * A modal rating prompt: while it is shown the global menu stays disabled. Each answer passes the
 * choice to the StandardRater singleton, then hides the window, re-enables the menu, clears the
 * pause button's rater flag and sets Time.timeScale back to 1. Holding Escape counts as answer 0.
 */
using UnityEngine;
using MIVEFEN.Rater.Standard;

namespace MIVEFEN.Rater.Example
{
    public class RaterWindow : MonoBehaviour
    {
        void Start()
        {
            GlobalController.instantiate.menuEnabled = false;
        }

        void Update()
        {
            // GetKey is true on every frame the key is held, but RateAction deactivates this
            // object, so Update stops and answer 0 is sent only once.
            if (Input.GetKey(KeyCode.Escape))
                RateAction(0);
        }

        /// <summary>
        /// Answers 0, 1 and 2 map to later, low and high; any other value does nothing and leaves
        /// the window open.
        /// </summary>
        public void RateAction(int answer)
        {
            switch (answer)
            {
                case 0:
                    GlobalController.instantiate.menuEnabled = true;
                    StandardRater.Instance.NoAction();
                    gameObject.SetActive(false);
                    GameObject.Find("ButtonPause").GetComponent<ButtonPause>().rater = false;
                    Time.timeScale = 1f;
                    break;
                case 1:
                    GlobalController.instantiate.menuEnabled = true;
                    StandardRater.Instance.LowAction();
                    gameObject.SetActive(false);
                    GameObject.Find("ButtonPause").GetComponent<ButtonPause>().rater = false;
                    Time.timeScale = 1f;
                    break;
                case 2:
                    GlobalController.instantiate.menuEnabled = true;
                    StandardRater.Instance.HighAction();
                    gameObject.SetActive(false);
                    GameObject.Find("ButtonPause").GetComponent<ButtonPause>().rater = false;
                    Time.timeScale = 1f;
                    break;
            }
        }
    }
}
