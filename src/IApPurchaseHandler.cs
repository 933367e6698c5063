/*
 * Receives purchase results by product id and records them in PlayerPrefs for other scripts to
 * read.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;

public class IApPurchaseHandler : MonoBehaviour {
	public GameObject UnlimitedBullets_Button,removeAd_MM_Button,removeAd_GO_Button;
	// Use this for initialization
	void Start () {
    }

    public void onSuccess(string skuId)
    {
        Debug.Log("PurchaseHandler.onSuccess: " + skuId);

        // Remove-ads is saved at once, the banner is destroyed and any assigned remove-ads buttons
        // are hidden.
        if (skuId == "com.war.escape.removead") {
            PlayerPrefs.SetInt(MoPubAds._RemoveAdString,1);
            PlayerPrefs.Save ();
            MoPubAds.destroyBanner();
            PerformRemoveAds ();
        }
		// Unlimited bullets is only stored here; GamePlayScript and GameOverScript apply it.
		if (skuId == "com.war.escape.unlimitedbullets") {
			Debug.Log("bullets is going to purshaed");
			PlayerPrefs.SetInt ("unlimitedbullets",1);
        }
    }

    public void PerformRemoveAds()
    {
		
		if(removeAd_MM_Button != null){
			removeAd_MM_Button.SetActive(false);
		}
		
		if (removeAd_GO_Button != null) {
			removeAd_GO_Button.SetActive(false);
		}
        
    }
    
    
}
