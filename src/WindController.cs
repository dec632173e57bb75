/*
 * Picks a random wind for each shot and pushes the ball sideways with it. SetWindSpeed, run on
 * Awake, picks left or right and draws a speed capped by currentMaxWindSpeed. It derives
 * spinFactor, updates the arrow and label after 0.4 s and records the top speed in Statistics.
 * StartWind then applies spinFactor as an impulse on each physics step for ten seconds unless
 * StopWind stops it, and winding mirrors that state. Start must find an object tagged Ball before
 * StartWind runs.
 */
using UnityEngine;
using System.Collections;

public class WindController : MonoBehaviour
{
	public float spinFactor = 0.002f;
	public TextMesh windSpeedLabel;
	public GameObject windSpeedIndicator;
	public Vector3 direction = Vector3.right;
	public bool applyWind = false;
	public int windSpeed = 0;

	public int currentMaxWindSpeed = 5;
	public int maxWindSpeed = 100;

	private Ball ball;

	public enum DisplayValue
	{
		kilometers,
		miles
	}
	
	public DisplayValue displayValue = DisplayValue.kilometers;
	GameObject UIcam;

	public static bool winding = false;

	private void Awake()
	{
		SetWindSpeed();
	}

	Vector3 SetWindDirection()
	{
		// Integer Random.Range excludes its upper bound, so dir is 0 or 1 with even odds.
		int dir = Random.Range (0,2);
		Vector3 dirVec = Vector3.zero;
		if(dir == 1)
		{
			dirVec = Vector3.right;
		}
		else
		{
			dirVec =  Vector3.left;
		}
		StartCoroutine(ShowWindDir(dirVec));

		direction = dirVec;
		return dirVec;
	}

	IEnumerator ShowWindDir(Vector3 dirVec)
	{
		// After 0.4 s, the arrow is turned about z to the main camera's yaw so it lines up with
		// the view.
		yield return new WaitForSeconds(0.4f);
		UIcam = GameObject.FindGameObjectWithTag("MainCamera");
		if(dirVec == Vector3.right)
		{
			// A negative x scale mirrors the arrow to point left.
			windSpeedIndicator.transform.localScale = new Vector2(1,1);
		}else
		{
			windSpeedIndicator.transform.localScale = new Vector2(-1,1);

		}

		windSpeedIndicator.transform.rotation = Quaternion.Euler(
			windSpeedIndicator.transform.eulerAngles.x,
			windSpeedIndicator.transform.eulerAngles.y,
			UIcam.transform.eulerAngles.y);
	}

	public void UpdateDir()
	{
		StartCoroutine(UpdateDirCor());
	}

	IEnumerator UpdateDirCor()
	{
		yield return new WaitForSeconds(0.4f);
		UIcam = GameObject.FindGameObjectWithTag("MainCamera");
		windSpeedIndicator.transform.rotation = Quaternion.Euler(
			windSpeedIndicator.transform.eulerAngles.x,
			windSpeedIndicator.transform.eulerAngles.y,
			UIcam.transform.eulerAngles.y);
	}

	public void SetWindSpeed()
	{
		SetWindDirection();
		// At the starting cap of 5 the speed is 1 to 5. At higher caps it is one of the top five
		// values; a cap of 20 gives 16 to 20.
		if(currentMaxWindSpeed == 5)
			windSpeed = Random.Range(1, currentMaxWindSpeed+1);
		else
			windSpeed = Random.Range (currentMaxWindSpeed - 4,currentMaxWindSpeed+1);

		// spinFactor is speed divided by 4000, so speed 5 gives an impulse of 0.00125 per physics
		// step.
		spinFactor = windSpeed/4000f;
		StartCoroutine(WindSpeedUi());

		// Records use the mph figure, speed/2 rounded up, and Training rounds never set one. Stats
		// are saved even when nothing changed.
		if(Mathf.CeilToInt(windSpeed/2f) > Statistics.highestWindSpeed && Global.actualGameMode != "Training")
			Statistics.highestWindSpeed = Mathf.CeilToInt(windSpeed/2f);
		Statistics.SaveStats();
	}

	IEnumerator WindSpeedUi()
	{
		yield return new WaitForSeconds(0.4f);
		// km/h is speed times 1.6 truncated, and mph is half the speed rounded up; speed 5 shows
		// 8km/h or 3mph.
		if(displayValue == DisplayValue.kilometers)
			windSpeedLabel.text ="" + (int)(windSpeed*1.6f)+"km/h";
		else if(displayValue == DisplayValue.miles)
			windSpeedLabel.text = "" +Mathf.CeilToInt(windSpeed/2f)+"mph";
	}

	private void Start()
	{
		GameObject ballObj = GameObject.FindGameObjectWithTag("Ball");	
		ball = ballObj.GetComponent<Ball> ();
	}


	public void StopWind()
	{
		// Stopping by name only affects routines started by name, which is why StartWind starts
		// WindStart by its name too.
		StopCoroutine ("WindStart");
		winding = false;
	}

	public void StartWind()
	{
		StartCoroutine ("WindStart");
		winding = true;
	}

	IEnumerator WindStart()
	{
		// With applyWind false the loop still runs but adds zero force, and spinFactor stays 0
		// until SetWindSpeed runs again.
		if (applyWind == false) {
						spinFactor = 0;
				}

		float elapsedTime = 0f;
		float time = 10;

		// elapsedTime grows by fixedDeltaTime each physics step, so ten seconds at a 0.02 s step
		// is 500 impulses.
		while (elapsedTime<time) {
				ball.rb.AddForce(direction  * spinFactor, ForceMode.Impulse);
				elapsedTime +=Time.fixedDeltaTime;
				yield return new WaitForFixedUpdate();
				}
	}

	/// <summary>
	/// Debug buttons that step the speed, relabel it and set the direction by hand.
	/// </summary>
	void OnGUI()
	{
    	if(!DebugScript.onGuiEnabled)
    	    return;

		if(GUI.Button(new Rect(Screen.width-50,0,50,50), "+1"))
		{
			windSpeed++;
			spinFactor = windSpeed/4000f;
			if(displayValue == DisplayValue.kilometers)
			  windSpeedLabel.text = "" + (int)(windSpeed*1.6f)+"km/h";
			else if(displayValue == DisplayValue.miles)
				windSpeedLabel.text = "" +Mathf.CeilToInt(windSpeed/2f)+"mph";
		}

        if(GUI.Button(new Rect(Screen.width-50,50,50,50), "-1"))
		{
			windSpeed--;
			spinFactor = windSpeed/4000f;
			if(displayValue == DisplayValue.kilometers)
				windSpeedLabel.text = "" + (int)(windSpeed*1.6f)+"km/h";
			else if(displayValue == DisplayValue.miles)
				windSpeedLabel.text = "" +Mathf.CeilToInt(windSpeed/2f)+"mph";
		}

		// These buttons flip the arrow material's texture scale, unlike ShowWindDir, which flips
		// the transform scale.
		if(GUI.Button(new Rect(Screen.width-50,100,50,50), "RIGHT"))
		{
			windSpeedIndicator.renderer.material.mainTextureScale = new Vector2(1,1);
			direction = Vector3.right;
		}

		if(GUI.Button(new Rect(Screen.width-50,150,50,50), "LEFT"))
		{
			windSpeedIndicator.renderer.material.mainTextureScale = new Vector2(-1,1);
			direction = Vector3.left;
		}
	}
}
