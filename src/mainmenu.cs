/*
 * Sets up the main menu: frame rate, unpausing, button wiring, Android ad and in-app billing
 * callbacks, and hiding the disable-ads button once the flag under StaticGameVariables.IAdSave is
 * nonzero. Each frame it looks for an InitialWhiteOut. When that reports done, it unpauses,
 * offsets health by 1000, removes the banner and this object, and loads the Gameloading scene.
 */
using UnityEngine;
using Utils;

public class mainmenu : MonoBehaviour {
	
    private Transform TwitterButton;
    private float TwitterFlyerTimer;
    private InitialWhiteOut whiteout = null;
	/// <summary>
	/// Static, so it survives scene reloads. The purchase handlers in DisableAdsSetup are therefore
	/// added only once per run, however often the menu is recreated.
	/// </summary>
	static bool FirstLaunchIntoMainMenu = true;
	
	void Start () {
        Application.targetFrameRate = 60;
		UIStuff.Pause = false;
		// Because this key is deleted here, DisableAdsSetup finds it missing and calls
		// restoreTransactions on every Start.
		PlayerPrefs.DeleteKey("firstLaunch");

        PlayerPrefs.SetString("PlayerAvatar", "cute_dude");
        
        transform.FindChild("PlayGame").GetComponent<UIButton>().OnExecute += PlayGame;
        TwitterButton = transform.FindChild("Twitter");
        TwitterButton.GetComponent<UIButton>().OnExecute += Twitter;
        // The ad failure handler is added only while the flag is 0.
        if (PlayerPrefs.GetInt(StaticGameVariables.IAdSave) == 0)
        {
            MobclixAndroidManager.adDidFailEvent += MobclixAndroidErrorDelegate;
            
        }
        IABAndroid.init("YOUR_BILLING_PUBLIC_KEY");
        IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
        DisableAdsSetup();

        // A nonzero flag hides the button; otherwise pressing it starts the purchase.
        if (PlayerPrefs.GetInt(StaticGameVariables.IAdSave)!=0)
        {
           transform.FindChild("DisableAds").GetComponent<UIButton>().gameObject.SetActiveRecursively(false);
        }
        else
        {
           transform.FindChild("DisableAds").GetComponent<UIButton>().OnExecute += DisableAds;
        }
    }

    void billingSupportedEvent(bool val)
    {
        print("#######################################HEY##########################################");
    }
    void MobclixAndroidErrorDelegate(string error)
    {
        print("OOOOOH NOOOOO " + error);
    }

    void OnDestroy()
    {
        
    }

    void Update () {
		// Found again every frame, so PlayGame also sees the current instance.
		whiteout = FindObjectOfType( typeof( InitialWhiteOut ) ) as InitialWhiteOut;
        // Also hides the button if the flag becomes nonzero while the menu is open.
        if (PlayerPrefs.GetInt(StaticGameVariables.IAdSave) > 0)
        {
            transform.FindChild("DisableAds").gameObject.SetActiveRecursively(false);
        }
        if( Input.GetKeyDown( KeyCode.A ) )
        {
            GameObjectiveDisplayer.AddObjective( "dude" + Interpolation.RandomFloatInRange( 1.0f, 3.0f ) );
        }

		if( whiteout != null && whiteout.IsDone )
		{
			UIStuff.Pause = false;
			Healthbar.OffsetHealth( 1000.0f );
			// Destroy is deferred to the end of the frame, so the banner call and the scene load
			// below still run.
			Destroy( this.gameObject );
            MobclixAndroid.destroyBanner();
            Application.LoadLevel( "Gameloading" );
			
		}
	}

    
    public void onTouchBuyNowButtion()
    {
    }

    public void onPurchaseSuccessful(string productIdentifier, string receipt, int quantity)
    {

    }
    void DisableAdsSetup() {

        if (FirstLaunchIntoMainMenu)
        {
            FirstLaunchIntoMainMenu = false;
            print("SETTING PURCHASE CALLBACK");
            IABAndroidManager.purchaseSucceededEvent += PurchaseCoins.OnPurchase;
            IABAndroidManager.purchaseCancelledEvent += PurchaseCoins.OnCancel;
            IABAndroidManager.purchaseFailedEvent += PurchaseCoins.OnFail;
            IABAndroidManager.confirmationFailedEvent += PurchaseCoins.OnFail;
            IABAndroidManager.billingSupportedEvent += PurchaseCoins.BillingFailed;
        }
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            PlayerPrefs.SetInt("firstLaunch", 1);
            IABAndroid.restoreTransactions();
        }
    }
    void DisableAds(GameObject sender)
    {
        // The product id is the same IAdSave string used as the PlayerPrefs flag key.
        IABAndroid.purchaseProduct(StaticGameVariables.IAdSave);
    }


	void Twitter( GameObject sender )
	{
        Application.OpenURL("http://twitter.com/#!/examplestudiohq");
	}
	
	void PlayGame( GameObject sender )
	{
		// Presses are ignored while a whiteout is present.
		if( whiteout != null ) { return; }
		Game.Play();
	}
}
