/*
 * Drives an upgrade list screen. Each upgrade button opens a detail window built from the button's
 * description and type, sized by the UpgradeStats iteration count and given the saved level. The
 * pressed button stays selected until its window starts to swipe out. Quitting swipes the screen
 * in PreviousSwipe back in and swipes this one out, destroying it when the Title swipe finishes.
 */
using UnityEngine;

public class baseupgradescreen : MonoBehaviour {

	public GameObject UpgradeWindowDetails;
	public GameObject[] UpgradeButtons;
    /// <summary>
    /// Static, so it must be set before quit is pressed; storefront sets it before loading this
    /// scene.
    /// </summary>
    public static Swipe PreviousSwipe = null;
    /// <summary>
    /// Holds the button whose window was opened last. It is deselected when a window begins its out
    /// transition.
    /// </summary>
    private GameObject ActiveButton;
	void Start () 
	{
        transform.FindChild("Title").FindChild("quit").GetComponent<UIButton>().OnExecute += OnQuit;
        foreach (GameObject button in UpgradeButtons)
            button.GetComponent<UIButton>().OnExecute += OnUpgradeButtonPress;
	}
	

    private void FinishedSwipeOut(Swipe s)
    {
        Destroy(this.gameObject);
    }

    private void OnQuit( GameObject sender )
    {
        PreviousSwipe.SwipesState = Swipe.SwipeState.INCOMING;
        // Disabling the button stops a second press from restarting the exit.
        sender.GetComponent<UIButton>().enabled = false;
        // Plain assignment replaces any handlers already on OnOutTransition.
        transform.FindChild("Title").GetComponent<Swipe>().OnOutTransition = FinishedSwipeOut;
        transform.FindChild("Title").GetComponent<Swipe>().SwipesState = Swipe.SwipeState.OUTGOING;
    }

    private void OnTransitionedOut(Swipe s)
    {
        ActiveButton.GetComponent<UpgradeButton>().Selected = false;
    }

    private void OnUpgradeButtonPress( GameObject sender )
    {
        // The window becomes a child of this screen at a fixed local offset in front of the list.
        GameObject window = Instantiate( UpgradeWindowDetails,new Vector3(0,0,0),Quaternion.identity ) as GameObject;

        window.transform.parent = this.transform;
        window.transform.localPosition = new Vector3(0.0f, -0.8f, -30);
        window.GetComponent<UpgradeWindowDetails>().Description = sender.GetComponent<UpgradeButton>().Description;
        window.GetComponent<UpgradeWindowDetails>().Title = sender.name;
        window.GetComponent<UpgradeWindowDetails>().UpgradeType = sender.GetComponent<UpgradeButton>().UpgradeType;
        UpgradeBit.UpgradeType UpType = sender.GetComponent<UpgradeButton>().UpgradeType;
        window.GetComponent<Swipe>().OnStartOutTransition += OnTransitionedOut;
        // The set gets one element per step of the type's save key, for example 5 for Laser.
        window.transform.FindChild( "UpgradeSets" ).GetComponent<UpgradeSets>().BuildSet
        ( 
         UpgradeStats.m_IterationsForEach[UpgradeBit.UpgradeToSave( UpType )]
        );

        // SetShaded receives the level saved for this type.
        window.transform.FindChild( "UpgradeSets" ).GetComponent<UpgradeSets>().SetShaded( UpgradeStats.ShadedBits(UpType) );
        sender.GetComponent<UpgradeButton>().Selected = true;
        ActiveButton = sender;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
