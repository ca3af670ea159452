/*
 * Runs the character customization screen over a Portrait loaded from PlayerPrefs. Buttons under
 * BaseCharacterButtons either pick a face or pick an accessory for the current face. Any item
 * whose PlayerPrefs key is 0 or unset opens an unlock window instead. Each frame the button
 * sprites are renamed to match the current face and the portrait is saved. Quitting fades
 * PreviousScreen back in and swipes this screen out, which destroys it.
 */
using System;
using UnityEngine;

public class characterselect : ScreenSync
{
	public GameObject UnlockWindow;
	/// <summary>
	/// OnQuit relies on this being set, which storefront does before loading this scene.
	/// </summary>
	public static ScreenSync PreviousScreen;
	
	public static string LastScreenName = string.Empty;
	

	private void OnTransitionIn( Swipe s )
	{
	}
	
	private void OnOutTransition( Swipe s )
	{
		Destroy( this.gameObject );
	}



	private void OnQuit( GameObject _obj )
	{
		PreviousScreen.FadeBackIn();
		GetComponent<Swipe>().SwipesState = Swipe.SwipeState.OUTGOING;
		Character.SaveToPlayerPrefs();
	}

    Portrait Character;

	void Start () 
	{
        Character = transform.FindChild( "Portrait" ).GetComponent<Portrait>();
        Character.LoadPortraitFromPlayerPrefs();

        transform.FindChild( "Quit" ).GetComponent<UIButton>().OnExecute += OnQuit;
        GetComponent<Swipe>().OnInTransition += OnTransitionIn;
        GetComponent<Swipe>().OnOutTransition += OnOutTransition;

        UIButton[] buttons = transform.FindChild("BaseCharacterButtons" ).GetComponentsInChildren<UIButton>();
		foreach( UIButton btn in buttons )
		{
			btn.OnExecute += OnClick;
			
		}
		// Collected once; Update renames these sprites every frame.
		CustomizeButtons = transform.FindChild("BaseCharacterButtons" ).GetComponentsInChildren<tk2dSprite>();
	}
	
	tk2dSprite[] CustomizeButtons;
	
	void Update () 
	{
		
		foreach( tk2dSprite sp in CustomizeButtons )
		{
            string text = sp.SpriteName;
			text = text.ToLower();
			
			// Sprites without an underscore are left alone. For "gal1_hat", the part from the
			// underscore, "_hat", is kept and the name from GetFace is put in front of it.
			if( text.IndexOf("_") >= 0 )
			{
                text = text.Substring( text.IndexOf("_") );
                text = Character.GetFace() + text;
                sp.SpriteName = text;
			}
		}

        transform.FindChild("MineralCount").GetComponent<Numbers>().DisplayNumber = PlayerPrefs.GetInt("Minerals").ToString();
        // The portrait is written back every frame, and again on quit.
        Character.SaveToPlayerPrefs();
		
	}

	private void OnClick( object sender )
	{
		string name = ( sender as GameObject ).name;
		name = name.ToLower();
		
		string Lookup = name;
		// A face is detected by substring in the lowercased button name.
		bool IsFace = name.IndexOf( "guy1" ) > -1 ||
					  name.IndexOf( "guy2" ) > -1 ||
					  name.IndexOf( "gal1" ) > -1 ||
					  name.IndexOf( "gal2" ) > -1;
		
		// An owned face is applied at once. Lookup stays the face name, so the check below finds
		// it owned.
		if( IsFace && PlayerPrefs.GetInt(name) > 0 )
		{
			Character.SetFace( name );
		}
		else if( !IsFace )
		{
			// Accessories are keyed per face. A button "hat1" with face "gal1" gives the key
			// "gal1_hat1".
			Lookup = Character.GetFace().ToLower()+"_"+name;
		}

		// GetInt returns 0 for a missing key, so an item never unlocked opens the unlock window at
		// price 300 with the lookup key as its icon.
		if( PlayerPrefs.GetInt( Lookup) <= 0 )
		{		
			GameObject UnlockW = Instantiate( UnlockWindow ) as GameObject;
			UnlockW.transform.parent = this.transform;
			UnlockW.transform.localPosition = new Vector3(0.0f, -1.3f, -5);
			
			UnlockW.GetComponent<UnlockFace>().SetPrice( 300 );
			UnlockW.GetComponent<UnlockFace>().SetIcon( Lookup );
			UnlockW.GetComponent<UnlockFace>().CharacterFace = Character;
			
		}
		else if( Lookup.IndexOf( "hat" ) >= 0 )
		{
			// Checked in this order, so a key containing both "hat" and "hair" is applied as a
			// hat.
			Character.SetHat( Lookup );
		}
		else if(Lookup.IndexOf( "hair" )>= 0 )
		{
			Character.SetHair( Lookup );
		}
		else if( Lookup.IndexOf( "glasses" ) >=0 )
		{
			Character.SetGlasses( Lookup );
		}
	}
	
	private void TransitionedOut( Swipe s )
	{
		Destroy( this.gameObject );
	}
}
