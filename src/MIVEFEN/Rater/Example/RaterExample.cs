/*
 * Initialises StandardRater once per run, because the static flag outlives scene reloads, while
 * each Awake repoints instance to the newest copy. ShowRater asks the rater to show for the
 * "apprater_trigger" parameter and, when Show returns true, sets rater on the ButtonPause object's
 * component.
 */
using UnityEngine;
using MIVEFEN.ProjectPluginParameters;

namespace MIVEFEN.Rater.Example
{
    public class RaterExample : MonoBehaviour
    {
        public static RaterExample instance;
        public GameObject raterWindow;

        private static bool raterInitialized;

        void Awake()
        {
            instance = this;
            if (!raterInitialized)
            {
                raterInitialized = true;
                StandardRater.Instance.Init();
            }
        }

        public void ShowRater()
        {
            if (StandardRater.Instance.Show(ParameterManager.Instance.Get("apprater_trigger")))
            {
                GameObject.Find("ButtonPause").GetComponent<ButtonPause>().rater = true;
            }
        }
    }
}
