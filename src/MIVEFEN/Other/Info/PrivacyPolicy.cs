/*
 * Shows a consent window for a privacy policy and records acceptance in PlayerPrefs. Awake closes
 * the window at once when acceptance is already stored; otherwise the public Show probes the
 * network, then either downloads the policy from url with a progress bar or falls back to the
 * bundled LocalVersion text. Either source is split into paragraphs instantiated from
 * paragraphPrefab under contentRect, with their heights kept in sizes and sumHeight. Close is the
 * only exit: it flags the Loader on the object named Loading, raises onClosed, stores acceptance,
 * keeps the event system alive and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

namespace MIVEFEN.Other.Info
{
    /// <summary>
    /// onClosed and onShow are static, so subscriptions outlive any single instance and must be
    /// removed by the listener itself, as PrivacyPolicyExample does.
    /// </summary>
    public class PrivacyPolicy : MonoBehaviour
    {
        /// Text object for appearing text about accepting private policy
        private string textWelcome = "We use device identifiers to personalise content and ads, to provide social media features and to analyse our traffic. We also share such identifiers and other information from your device with our social media, advertising and analytics " +
                                  " partners. <color=blue>See details.</color>";

        /// Text appears if internet connection is weak or missing
        private string textErrorConnection = "No internet connection.";
        /// Text appears when unexpected error occurred
        private string textErrorUnexpected = "Unexpected error occurred.";
        /// Reference to server file with private policy content
        private string url = "http://marketing.example/privacy_policy.txt";
        /// Name of player prefs variable, which tell us if privacy policy was accepted (0 - no, 1 - yes)
        private string playerPrefsMarker = "smigielko";
        /// Determines if game object should be presistent between scenes
        [Header("Version 1.2.2")]
        [Space(30)]
        [Header("Privacy policy plugin By Northwind Studio")]
        public bool persistent = false;
        /// Determine whether private polciy text alredy generated
        private bool doneGenerating = false;
        /// Assign text component for appearing text about accepting private policy 
        public Text initialTextObject;
        /// Assign text component for appearing error information
        public Text errorTextObject;
        /// Assign button for accpeting private policy
        public Button startButton;
        /// Assign scrollbar with 0 size max, where scroll value is private policy progress value
        public Scrollbar progressBar;
        /// Assign rect transform with content height size, which is dynamicly created during initialization
        public RectTransform contentRect;
        /// Assign custom script about stoppable scroll view
        public StoppableScroll stoppableScroll;
        /// Assign prefab of paragraph game object with text component
        public GameObject paragraphPrefab;
        /// Assign component of scroll view
        public Scrollbar scroll;
        /// Assign local file with private policy text content
        public TextAsset LocalVersion;
        /// Assign game object with rect transform which stores all paragraphs
        public RectTransform content;
        /// Summarised height of all paragraphs
        private float sumHeight = 0.0f;
        /// Optional: if our class will be destoryed, we need to store event system
        public GameObject eventSystem;
        /// Old scrollrect size
        public Vector2 scrollRectSize;
        /// Old scrollrect position
        public Vector2 scrollrectPosition;
        /// Temporary value storage
        float tempValue;
        /// Store text paragraphs
        RectTransform[] paragraphsObjs;
        /// Store size of each paragraph
        public float[] sizes;
        /// Index of paragraph with lowest index which began view - 0 is for first paragraph
        public int currentMin = 0;
        /// Index of paragraph with highest index which began view - 0 is for first paragraph
        public int currentMax = 0;

        /// <summary>
        /// Event about closing private policy window
        /// </summary>
        public static event Action<bool> onClosed;

        /// <summary>
        /// Event about showing private policy window
        /// </summary>
        public static event Action<bool> onShow;

        /// <summary>
        /// Runs before any Start, so an already accepted policy is closed before the window is
        /// seen; otherwise the scroll view, progress bar and error text start hidden until Show
        /// picks a source. persistent is read only here, so it must be set in the scene or prefab.
        /// </summary>
        void Awake()
        {

            // set game object persistent
            if (persistent)
                DontDestroyOnLoad(gameObject);

            /// If file was accepted, close private policy
            if (CheckPrefs())
            {
                // onClosed fires here, during Awake, so a listener that subscribes after this
                // object's Awake misses it; Close also destroys this object, so the download path
                // is never reached by this instance.
                Close();
            }
            else
            {
                /// Disable scroll
                scroll.gameObject.SetActive(false);

                /// Disable progress bar
                progressBar.gameObject.SetActive(false);

                /// Disable error text object
                errorTextObject.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Empty; all setup happens in Awake and Show.
        /// </summary>
        void Start()
        {
        }

        /// <summary>
        /// Close private policy
        /// </summary>
        public void Close()
        {
            // Final method after user accepts privacy policy

            GameObject.Find("Loading").GetComponent<Loader>().privacy = true;


            /// Handle event
            if (onClosed != null)
            {
                // Listeners receive true; this is raised before SetPrefs, so a handler that calls
                // CheckPrefs on the first acceptance still gets false.
                onClosed(true);
            }

            /// Mark privacy policy as accepted
            SetPrefs();

            /// Move event system to another place or save for another game object
            if (eventSystem == null)
            {
                // With no event system assigned, the first active EventSystem on this object or
                // its children is adopted; if none exists, nothing is kept.
                UnityEngine.EventSystems.EventSystem e = transform.GetComponentInChildren<UnityEngine.EventSystems.EventSystem>();
                if(e!=null)
                    eventSystem = e.gameObject;
            }
            // Unparenting moves it to the scene root, so the Destroy below, which also takes all
            // children, leaves the event system in place.
            if (eventSystem != null)
                eventSystem.transform.SetParent(null);

            /// Destroy game object - now player may begin play
            Destroy(gameObject);
        }

        /// <summary>
        /// Show private policy
        /// </summary>
        public void Show()
        {
            // Handle event
            if (onShow != null)
            {
                // onShow fires on every call, even when acceptance is already stored and Close
                // follows at once.
                onShow(true);
            }

            /// If privacy has been accepted previously, close Privacy Popup
            if (CheckPrefs())
            {
                // A stored acceptance skips all loading; otherwise the connection check decides
                // the source, DownloadData when online, the bundled parse when offline, and the
                // scroll view is shown either way.
                Close();
            }// If no privacy has been accepted yet, download data
            else
            {
                /// Check connection
                StartCoroutine(CheckConnection((bool connection) =>
                {
                    /// If internet connection is proper, then async download content
                    if (connection)
                    {
                        /// Download file from server
                        DownloadData();
                    }
                    else
                    {
                        /// Disable text
                        initialTextObject.gameObject.SetActive(false);

                        /// Load data from file included into the client app
                        StartCoroutine("ParseDataOffline");

                        /// Show text
                        scroll.gameObject.SetActive(true);
                    }
                }
            ));


            }
        }

        /// <summary>
        /// Check if privacy has been accepted before
        /// </summary>
        public bool CheckPrefs()
        {
            /// If value in prefs is equals 0, it means file isn't accepted.
            if (PlayerPrefs.GetInt(playerPrefsMarker) == 0)
            {
                // GetInt returns 0 for a missing key, so a first run counts as not accepted; any
                // nonzero value counts as accepted.
                return false;
            }
            else return true;

        }

        /// <summary>
        /// Set privacy as accepted
        /// </summary>
        private void SetPrefs()
        {
            // 1 is the only value ever written; CheckPrefs reads the same playerPrefsMarker key,
            // so both depend on that name.
            PlayerPrefs.SetInt(playerPrefsMarker, 1);
            // Writing to disk now keeps the acceptance even if the app is killed before it quits
            // normally.
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Probes connectivity by requesting a fixed external page and reports through callback
        /// whether it finished without an error; url itself is not checked here, so Download can
        /// still fail and fall back.
        /// </summary>
        private IEnumerator CheckConnection(Action<bool> callback)
        {
            /// Check connection
            WWW www = new WWW("http://google.com");

            /// Wait for finish
            yield return www;

            /// If error exists
            if (www.error != null)
            {
                // Any request error sends Show straight to the bundled copy, started by method
                // name because ParseDataOffline is a coroutine, without trying url.
                callback(false);
            }
            else
                callback(true);
            www.Dispose();
        }

        /// <summary>
        /// Downlaod text from defined url
        /// </summary>
        private void DownloadData()
        {
            /// Arguments: url, scroll object, and callbak - you can define what to do during operation, and after download
            StartCoroutine(Download((string data, bool error) =>
            {
                /// If no error occured
                if (!error)
                {
                    /// Fill scrollrect with text paragraphs
                    ParseData(data);

                    /// Show text
                    scroll.gameObject.SetActive(true);
                }
                else
                {
                    /// Disable text
                    initialTextObject.gameObject.SetActive(false);

                    /// Load data from file included into the client app
                    StartCoroutine("ParseDataOffline");

                    /// Show text
                    scroll.gameObject.SetActive(true);
                }
            }));
        }

        /// <summary>
        /// Download file with data from server
        /// </summary>
        /// <param name="callback">Handle errors during operation here</param>
        IEnumerator Download(Action<string, bool> callback)
        {
            /// Setup the WWW class with provided url as argument
            WWW www = new WWW(url);

            /// Show progress bar
            progressBar.gameObject.SetActive(true);

            /// Hide start button
            startButton.gameObject.SetActive(false);

            /// Hide initial text
            initialTextObject.gameObject.SetActive(false);

            /// Wait for donwload to complete
            while(!www.isDone)
            {
                /// Update progress bar every frame
                progressBar.size = Mathf.Clamp01(www.progress);

                /// Wait for frame
                yield return null;
            }

            /// Disable progress bar
            progressBar.gameObject.SetActive(false);

            /// If error occured
            if (!string.IsNullOrEmpty(www.error))
            {
                // On failure the error message is passed in the data slot with error set to true;
                // DownloadData then ignores the text and parses the local copy instead.
                callback(www.error, true);
            }
            else
            {
                // The whole response body goes to ParseData as one string, unchanged.
                callback(www.text,false);
            }
            www.Dispose();
        }

        /// <summary>
        /// Parse text from local source
        /// </summary>
        IEnumerator ParseDataOffline()
        {
            /// Define local data
            string dataToParse = LocalVersion.text;

            // Paragraphs are separated by one blank line with Windows line endings: "A\r\n\r\nB"
            // gives ["A","B"], while text saved with only \n endings stays one paragraph, and
            // empty text still gives one empty paragraph.
            string[] paragraphs = dataToParse.Split(new string[] { "\r\n\r\n" }, StringSplitOptions.None);

            // One slot per paragraph, filled by the loop below at the same index.
            paragraphsObjs = new RectTransform[paragraphs.Length];

            // sizes[i] holds the recorded height of paragraphsObjs[i].
            sizes = new float[paragraphs.Length];

            // Unlike the online path, the content is hidden while paragraphs are built and shown
            // again only after the extra frame below.
            contentRect.gameObject.SetActive(false);

            /// Display progress bar
            progressBar.gameObject.SetActive(true);

            // Each iteration instantiates, parents and measures one paragraph; the canvas is
            // forced to update before sizeDelta.y is read, so a height set by layout on the prefab
            // is the one recorded.
            for (int i = 0; i < paragraphs.Length; i++)
            {
                // The prefab must carry a Text and a RectTransform, since both are fetched below
                // without a null check.
                GameObject go = GameObject.Instantiate(paragraphPrefab) as GameObject;

                Text goText = go.GetComponent<Text>();
                goText.text = paragraphs[i];

                // We do not unparent because too many transforms is bad user experience
                go.transform.SetParent(contentRect, false);

                // Render view

                Canvas.ForceUpdateCanvases();


                paragraphsObjs[i] = go.GetComponent<RectTransform>();


                // sizeDelta.y equals the real height only while the paragraph's anchors don't
                // stretch vertically; with stretched anchors it is an offset from the parent.
                sizes[i] = go.GetComponent<RectTransform>().sizeDelta.y;


                // After a single parse starting from 0, sumHeight is the total of all heights,
                // e.g. paragraphs of 120 and 80 give 200.
                sumHeight +=sizes[i];
            }

                // Yields one frame after all paragraphs exist, before the final canvas update and
                // the reveal.
                yield return null;

                // Render (temporary)
                Canvas.ForceUpdateCanvases();

        
                // The offline view starts with content at its local origin, not at the half-height
                // offset that ParseData applies.
                content.localPosition = new Vector3(0, 0, 0);

                contentRect.gameObject.SetActive(true);
                /// Hide progress bar
                progressBar.gameObject.SetActive(false);

                doneGenerating = true;
        }

        /// <summary>
        /// Online counterpart of ParseDataOffline, run in a single frame from the download
        /// callback; the split, the arrays and the per-paragraph measuring are the same as in the
        /// offline path.
        /// </summary>
        void ParseData(string dataToParse)
        {

           string[] paragraphs = dataToParse.Split(new string[] { "\r\n\r\n" }, StringSplitOptions.None);

            paragraphsObjs = new RectTransform[paragraphs.Length];

            sizes = new float[paragraphs.Length];


            // Content stays visible while building here, since everything finishes within this
            // call.
            contentRect.gameObject.SetActive(true);


            for (int i = 0; i < paragraphs.Length; i++)
            {
                GameObject go = GameObject.Instantiate(paragraphPrefab) as GameObject;

                Text goText = go.GetComponent<Text>();
                goText.text = paragraphs[i];

                // We do not unparent because too many transforms is bad user experience
                go.transform.SetParent(contentRect, false);

                // Render view

                Canvas.ForceUpdateCanvases();


                paragraphsObjs[i] = go.GetComponent<RectTransform>();


                sizes[i] = go.GetComponent<RectTransform>().sizeDelta.y;


                sumHeight += sizes[i];
                
            }

            // Render (temporary)
            Canvas.ForceUpdateCanvases();


            // Moves the content down by half its own height, taken after the forced update, e.g. a
            // 1000-tall content at y 0 ends at y -500.
            Vector2 startPosition = contentRect.anchoredPosition;
            startPosition.y -= contentRect.sizeDelta.y / 2;
            contentRect.anchoredPosition = startPosition;

            doneGenerating = true;
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
