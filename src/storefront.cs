/*
 * Runs the store hub, which loads the upgrade and character scenes additively over itself and
 * opens a point-purchase window. Before loading a child scene, it records itself in that screen's
 * static PreviousScreen and its SwipeRoot swipe in baseupgradescreen.PreviousSwipe. It then swipes
 * its own parts out without destroying itself, and the child later calls FadeBackIn to bring them
 * back. The Exiting flag blocks further navigation while a transition is under way.
 */
using UnityEngine;
using Utils;

public class storefront : ScreenSync
{

	public GameObject UpgradeDefense;
	public GameObject UpgradeLuck;
	public GameObject CharacterCustomize;
	public GameObject GetMineralPoints;
	public GameObject MineralPointsDisplay;
	public GameObject Quit;
    public GameObject SwipeRoot;
    public GameObject Background;
    public GameObject PointPurchase;
	/// <summary>
	/// Set by each navigation and by quit, and cleared only in FadeBackIn.
	/// </summary>
	private bool Exiting = false;

	void Start () 
	{
		OnFocus( ScreenSync.LastScene );
		UpgradeDefense.GetComponent<UIButton>().OnExecute += UpgradeDefenseButtonClicked;
		UpgradeLuck.GetComponent<UIButton>().OnExecute += UpgradeLuckButtonClicked;
		CharacterCustomize.GetComponent<UIButton>().OnExecute += CustomizeCharacterClicked;
        GetMineralPoints.GetComponent<UIButton>().OnExecute += PurchasePoints;
		Quit.GetComponent<UIButton>().OnExecute += OnQuitClicked;
	}
	
	private void OnOutTransition( Swipe s )
	{
		Destroy( this.gameObject );
	}
	
	private void OnQuitClicked( GameObject sender )
	{
		if( Exiting )
			return;
		Exiting = true;
		Application.LoadLevelAdditiveAsync( "ResultScreen" );
		
		
		// Unparented first, so the camera is not destroyed with this object when the fade ends.
		transform.FindChild( "Main Camera" ).parent = null;
        SwipeRoot.GetComponent<Swipe>().SwipesState = Swipe.SwipeState.OUTGOING;
		Background.GetComponent<Fade>().OutgoingMoveSpeed = 1.5f;
		Background.GetComponent<Fade>().SwipesState = Swipe.SwipeState.OUTGOING;
        // OnOutTransition is hooked only here, so only quitting destroys the store; the
        // child-screen buttons leave it alive.
        Background.GetComponent<Fade>().OnOutTransition += OnOutTransition;
			
	}
	
	public override void FadeBackIn()
	{
		base.FadeBackIn();
		// Every child swipe returns, including those sent out by the navigation buttons. Clearing
		// Exiting then allows the next navigation.
		foreach( Swipe s in transform.GetComponentsInChildren<Swipe>() )
		{
			s.SwipesState = Swipe.SwipeState.INCOMING;
		}
		
		Exiting = false;
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
	
	
	void Update ()
	{
	}
	
	private void UpgradeDefenseButtonClicked( GameObject sender )
	{
		if( Exiting )
			return;
        baseupgradescreen.PreviousSwipe = transform.FindChild("SwipeRoot").GetComponent<Swipe>();
        Application.LoadLevelAdditiveAsync( "upgrade" );

        // Upgrades.OnQuitClick tries PreviousScreen first, so the empty name matters only if that
        // is null.
        Upgrades.LastScreenName = string.Empty;
        Upgrades.PreviousScreen = GetComponent<ScreenSync>();

        foreach (Swipe s in transform.GetComponentsInChildren<Swipe>())
        {
            s.SwipesState = Swipe.SwipeState.OUTGOING;
        }
		
		Exiting = true;
	}
	
	private void PurchasePoints(GameObject _Sender)
	{
        GameObject window = Instantiate( PointPurchase ) as GameObject;
        window.transform.parent = this.transform;
        window.transform.localPosition = new Vector3(0, -0.788654f, -10.39091f);
    }
	
	private void CustomizeCharacterClicked( GameObject sender )
	{
		if( Exiting )
			return;
        baseupgradescreen.PreviousSwipe = transform.FindChild("SwipeRoot").GetComponent<Swipe>();
        Application.LoadLevelAdditiveAsync( "charactercustomize" );
        // characterselect.OnQuit uses only PreviousScreen; the name is stored alongside it.
        characterselect.LastScreenName =  "storefront";
        characterselect.PreviousScreen = GetComponent<ScreenSync>();

        foreach (Swipe s in transform.GetComponentsInChildren<Swipe>())
        {
            s.SwipesState = Swipe.SwipeState.OUTGOING;
        }
		
		Exiting = true;
	}
	
	private void UpgradeLuckButtonClicked( GameObject sender )
	{
	}
	
}
