/*
 * Slides a message panel in from the side and back out with iTween, fading its text. Slide plays
 * the whole cycle at once, while SlideAndPause brings the panel in and leaves it until SlideBack
 * sends it out. isPlaying stays set from entry until SlideEnded, so any new slide called in that
 * time is ignored.
 */
using UnityEngine;

public class OverlaySlider : MonoBehaviour
{

	public GameObject slider;
	public TextMesh messageTM;
	
	private bool isPlaying;
	private bool slidOut;
	private float slideTime;

	private Material textMaterial;
	private Color textColor;
	
	/// <summary>
	/// Keeps a transparent copy of the text colour and applies it at each start, so the text always
	/// fades in from invisible.
	/// </summary>
	void Awake()
	{
		isPlaying = false;
		textMaterial = messageTM.renderer.material;
		textColor = textMaterial.color;
		textColor.a = 0f;
	}
	
	/// <summary>
	/// All tweens start now and are staged by delays. For time 2 and delay 1, the panel enters over
	/// 0–1 s, the text fades in over 0–0.5 s and out over 1.5–2 s, and the panel leaves over 2–3 s.
	/// </summary>
	public void Slide(string text,float time, float delay)
	{
		if(!isPlaying)
		{
			isPlaying = true;
			gameObject.SetActive(true);
			messageTM.text = text;

			textMaterial.color = textColor;

			iTween.MoveTo(slider,iTween.Hash("x",0,"time",(time/2.0f) ));
			iTween.FadeTo(messageTM.gameObject, iTween.Hash("amount",1f,"time",(time/4.0f) ));
			
			iTween.FadeTo(messageTM.gameObject, 
				iTween.Hash("amount",0f,"delay",(delay+time/4.0f),"time",(time/4.0f) ));
			
			iTween.MoveTo(slider,
				iTween.Hash("x",-5,"time",(time/2.0f),"delay",(delay+time/2.0f),
					"oncompletetarget",gameObject,"oncomplete","SlideEnded") );
					
		}
	}
	
	public void SlideAndPause(string text,float time)
	{
		if(!isPlaying)
		{
            slideTime = time;
			isPlaying = true;
			gameObject.SetActive(true);
			messageTM.text = text;

			textMaterial.color = textColor;

            iTween.MoveTo(slider, iTween.Hash("x", 0, "time", (slideTime / 2.0f)));
            iTween.FadeTo(messageTM.gameObject, iTween.Hash("amount", 1f, "time", (slideTime / 4.0f)));
			slidOut = true;
					
		}
	}	
	
	/// <summary>
	/// Brings in the panel without text, and only when GlobalController allows play. ShowText
	/// supplies the text later, fading it in over a quarter of slideTime.
	/// </summary>
	public void SlideAndPause(float time)
	{
        if ((!isPlaying)&&(GlobalController.instantiate.canPlay))
        {
            slideTime = time;
            isPlaying = true;
            gameObject.SetActive(true);

            textMaterial.color = textColor;

            iTween.MoveTo(slider, iTween.Hash("x", 0, "time", (slideTime / 4.0f)));
            slidOut = true;

        }
    }	
	
	public void ShowText(string text)
	{
		messageTM.text = text;
	    iTween.FadeTo(messageTM.gameObject, iTween.Hash("amount", 1f, "time", (slideTime/4.0f) ));
	}
	
	public void SlideBack(float delay)
	{
		if(slidOut)
		{
            iTween.FadeTo(messageTM.gameObject, iTween.Hash("amount", 0f, "delay", delay, "time", (slideTime / 6.0f)));

            iTween.MoveTo(slider,
                iTween.Hash("x", -5, "time", (slideTime / 4.0f), "delay", delay,
                    "oncompletetarget", gameObject, "oncomplete", "SlideEnded"));
			slidOut = false;
		}
	}
	
	/// <summary>
	/// Parks the panel at x 5 and hides the object, ready for the next entry.
	/// </summary>
	void SlideEnded()
	{
		isPlaying = false;
		slider.transform.localPosition = new Vector3(5,0,0);
		gameObject.SetActive(false);
	}
}
