/*
 * A tappable stadium ball that is drawn grey with a padlock while its stadium is locked, and spins
 * only while selected.
 */
using UnityEngine;

public class StadiumPickBall : MonoBehaviour {

    public StadiumPickPane control;
    public int stadiumNum;
    Transform tf;

    public Vector3 rotSpeed;
    public GameObject padlock;
    bool unlocked = true;

    void Awake()
    {
        tf = transform;
        // Disabled so that Update does not spin the ball until ToggleSelected(true).
        this.enabled = false;

        if (padlock != null)
            padlock.transform.SetPositionXY(transform.position);

        RefreshLockStatus();
        // The lock state is rechecked on every unlock event; OnDestroy removes the handler so the
        // static event stops calling a destroyed ball.
        Unlockables.ItemUnlockedEvent += RefreshLockStatus;
    }


    void OnDestroy()
    {
        Unlockables.ItemUnlockedEvent -= RefreshLockStatus;
    }

    public void RefreshLockStatus()
    {
        unlocked = Unlockables.stadiums[stadiumNum];
        renderer.material.SetGray(unlocked ? 1 : 0.5f);

        if (padlock != null)
            padlock.SetActive(!unlocked);
    }

    public void Depaint()
    {
        if (padlock != null)
            padlock.SetActive(false);
    }

    /// <summary>
    /// A locked stadium opens the unlock window instead of being picked.
    /// </summary>
    void OnTouchDown()
    {
        if (unlocked)
            control.StadiumPicked(this);
        else
            UnlockWindow.OpenFor(1, stadiumNum);
    }


	public void ToggleSelected(bool e)
	{
		this.enabled = e;	
	}

	void Update()
	{
		tf.Rotate(rotSpeed);
	}
}
