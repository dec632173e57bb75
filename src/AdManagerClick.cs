/*
 * Decides whether an interstitial is due. plusGameInt, called once per game, sets showADS on every
 * other call. ADS consumes that flag and answers true at most once each time it is set, and only
 * while the AdController on the same object has noAds false. endGame is cleared on start and on
 * each level load.
 */
using UnityEngine;
using System.Collections;

public class AdManagerClick : MonoBehaviour {
    public bool endGame;
    public int gameInt = 0;
	public bool showADS;
	public float startTime=0f;
	
	// Use this for initialization
	void Start () {
        endGame = false;
        showADS = false;
        
	}

    //DEBE RETORNAR TRUE PARA MOSTRAR EL INTERSTITIAL
    public bool ADS()
    {
        if (showADS == true)
        {
            if (this.transform.GetComponent<AdController>().noAds == false)
            {
                showADS = false;
                return true;
            }
        }
        return false;
    }//


    public void plusGameInt()
    {
        // The post-increment tests the old count, so the first call sets the flag (0), the second
        // clears it (1) and the third sets it again (2).
        if ((gameInt++) % 2 == 0)
        {
            showADS = true;
        }
        else
        {
            showADS = false;
        }
    }



    #region loadLevel


    public void OnLevelWasLoaded(int level) {
		endGame = false;
	}

	public void EndGame() {
		endGame = true; //ESTO INDICA QUE SE VA A MOSTRAR UN ADS PARA SALIR
	}

	#endregion

	

	public IEnumerator Clicked() {
		yield return new WaitForSeconds(0.1f);
		
	}//

}
