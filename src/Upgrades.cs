/*
 * Runs the upgrades screen. On start it takes over from the last focused ScreenSync, hooks its
 * quit button and swipe, and registers itself as ScreenSync.LastScene. Each frame it fades the
 * dark background toward 0.8 alpha while shown. Once the child Swipe turns OUTGOING, it removes
 * its collider and fades to zero before destroying itself. Quitting hands control back to
 * PreviousScreen, or loads LastScreenName, whichever the opener set, and then clears both statics.
 */
using System;
using UnityEngine;
using Utils;
using SimpleJSON;

/// <summary>
/// This is the upgrades screen in the game.
/// </summary>
public class Upgrades : ScreenSync{
    
    public GameObject UpgradeHeader;
	public GameObject UpgradeDetailText;
	public GameObject RocketMagnet;
	public GameObject LaserTurret;
	public GameObject QuitButton;
	public GameObject TripleRocket;
	public GameObject HealthButton;
	public GameObject UpgradeBar;
	public GameObject MeteorSizeButton;
	public GameObject UpgradeCost;
	public GameObject MineralCount;

	/// <summary>
	/// Set by the screen that opens this one; storefront assigns itself here before loading the
	/// upgrade scene.
	/// </summary>
	public static ScreenSync PreviousScreen;
	/// <summary>
	/// Loaded additively on quit only when PreviousScreen is null; an empty value loads nothing.
	/// </summary>
	public static string LastScreenName = string.Empty;

	public float MeteorSize
	{
		get
		{
			return UpgradeStats.MeteorSize;
		}
	}
	
	public float LaserPercent
	{
		get
		{
            return UpgradeStats.LaserPercent;
		}
	}
	
	public int MagnetPercent
	{
		get
		{
			// Reads PlayerPrefs directly, giving the same raw level as UpgradeStats.MagnetPercent.
			return PlayerPrefs.GetInt( "magnet" );
		}
	}
	
	public void SetShadedBits( UpgradeBit.UpgradeType type , int val )
	{
		UpgradeStats.SetShadedBits(type,val);
	}
	
	public int ShadedBits( UpgradeBit.UpgradeType type )
	{
		return UpgradeStats.ShadedBits(type);
	}
	
	private void ResetUpgradePositions()
	{		
	}
	
	private void OnExit( Swipe s )
	{
		Destroy( this.gameObject );
	}
	
	void Start () 
	{	
		// Receives the screen that was active before this one, so it must run before LastScene is
		// overwritten at the end of Start.
		OnFocus( ScreenSync.LastScene );
		ResetUpgradePositions();
		this.GetComponentInChildren<Swipe>().OnOutTransition += OnExit;
		QuitButton.GetComponent<UIButton>().OnExecute += OnQuitClick;

		OnLaserClick( LaserTurret );
		
		if( ScreenSync.LastScene != null && Game.Cam != null )
		{
			// When another scene and a game camera already exist, child objects whose names
			// contain "Camera" are removed. Destroy is deferred to the end of the frame, so the
			// indices stay valid during the loop.
			for( int i=0;i<this.transform.GetChildCount();i++ )
			{
				if( this.transform.GetChild(i).name.IndexOf( "Camera" ) >=0 )
				{
					Destroy( this.transform.GetChild(i).gameObject );
				}
			}
		}
		// Later screens read this in their own Start to find the screen they cover.
		ScreenSync.LastScene = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
		ResetUpgradePositions();
		
		tk2dSprite darkSprite = transform.FindChild( "darkbg" ).GetComponent<tk2dSprite>();
		Color darkColor = darkSprite.color;
		if( GetComponentInChildren<Swipe>().SwipesState == Swipe.SwipeState.OUTGOING )
		{
            // Only the first outgoing frame finds the collider; later frames skip this because the
            // component is gone.
            if (this.GetComponent<BoxCollider>() != null)
            {
                Destroy(this.GetComponent<BoxCollider>());
            }
			// The fade out runs faster than the fade in (5.8 against 1.8).
			darkColor.a = Interpolation.LinearMoveTowards( darkColor.a , 0.0f , 5.8f );

			// Destruction waits for alpha to land exactly on 0, and the return skips the rest of
			// this frame's updates.
			if( darkColor.a == 0.0f )
			{
				Destroy( this.gameObject );
				
				return;
			}
			
		}
		else
		{
			darkColor.a = Interpolation.LinearMoveTowards( darkColor.a, 0.8f,1.8f );
		}
		darkSprite.color = darkColor;
        // Read every frame, so any change to the saved Minerals count shows within one frame.
        MineralCount.GetComponent<Numbers>().DisplayNumber = PlayerPrefs.GetInt("Minerals").ToString();
	}
	
	private void OnQuitClick( GameObject obj )
	{
		// Setting OUTGOING lets Update fade and destroy this screen. The statics are cleared
		// afterwards, so the next opener must set them again.
		GetComponentInChildren<Swipe>().SwipesState = Swipe.SwipeState.OUTGOING;
		if( PreviousScreen != null )
		{
			PreviousScreen.FadeBackIn();
		
		}
		else if( !string.IsNullOrEmpty( LastScreenName ) )
		{
			Application.LoadLevelAdditiveAsync( LastScreenName );
		}
		PreviousScreen = null;
		
		LastScreenName = string.Empty;
	}
	
	private void OnUpgradeClick( GameObject but )
	{
	}
	
	private void OnHealthClick( GameObject but )
	{
	}
	
	private void OnMeteorSizeClick( GameObject but )
	{
	}
	
	private void OnTripleRocketClick( GameObject but )
	{
	}
	
	private void OnLaserClick( GameObject but )
	{
	}
	
	private void OnMagnetClick( GameObject but )
	{
	}
	
	private void SetBarForActive()
	{
	}
}
