using UnityEngine;
using System.Collections;

/// <summary>
/// Letter tile drawn as a GUITexture with a GUIText on top; it follows one finger while dragged and
/// raises static events that every listener shares.
/// </summary>
public class DragTile : MonoBehaviour {

	public float fadeDuration = .15f;

	public GameObject solvedObj;

	private Color textColor, textureColor;

	/// <summary>
	/// Stays -1 while no finger holds the tile; only the finger that began the touch can move it or
	/// drop it.
	/// </summary>
	private int fingerId = -1; //id of finger that is touching tile

	private float cellWidth;
	private Rect inset;
	private float fontSize;
	private Vector2 position,origPosition;

	private Vector2 touchOffset=Vector2.zero;

	private GUITexture tile;
	private GUIText text;

	private AudioClip textClip;

	private bool busy;

	private bool solved;

	//events
	public delegate void Playing();
	public static event Playing OnPlay;
	public delegate void DonePlaying(); 
	public static event DonePlaying OnDone;
	public delegate void Dropped(DragTile tile);
	public static event Dropped OnDropped;
	public delegate void Expanding();
	public static event Expanding OnExpand;
	public delegate void DoneExpanding();
	public static event DoneExpanding OnDoneExpanding;
	public delegate void DoneFadingIn();
	public static event DoneFadingIn OnDoneFadingIn;
	public delegate void DoneFadingOut();
	public static event DoneFadingOut OnDoneFadingOut;

	void Awake () {
		// Z of 2 sets the draw order of this GUI element against the other GUI layers.
		this.transform.position = Vector3.zero;
		Vector3 temp = this.transform.position;
		temp.z=2;
		this.transform.position=temp;

		//initialize position, position = center screen
		cellWidth = Screen.width/8;
		inset = new Rect(Screen.width/2-cellWidth/2, Screen.height/2-cellWidth/2, 
		                 cellWidth, cellWidth);
		tile = GetComponent<GUITexture>();
		tile.pixelInset = inset;
		//initialize text
		text = GetComponent<GUIText>();
		text.pixelOffset = new Vector2(0,0);
		// Font size is 85% of the cell so the letter fits inside the tile, for example 108 on a
		// 128 pixel cell.
		text.fontSize=(int)(cellWidth*0.85f);

		// Store the starting colours; FadeIn goes back to these instead of to opaque white.
		textColor = guiText.color;
		textureColor = guiTexture.color;
	}

	/* 
	 * Coroutines to fade GUITexture and GUIText in and out
	 */
	public IEnumerator FadeOut() {
		
		float startTime=Time.time;
		float elapsed=0;
		Color startColor=guiTexture.color;
		Color startText=guiText.color;
		// When fadeDuration is 0 or less the loop never runs and the colours stay as they are, but
		// OnDoneFadingOut is still raised.
		while(elapsed<fadeDuration) {
			guiTexture.color=Color.Lerp(startColor, new Color(0,0,0,0), elapsed/fadeDuration);
			guiText.color=Color.Lerp(startText, new Color(0,0,0,0), elapsed/fadeDuration);
			elapsed+=Time.deltaTime;
			yield return null;
		}
		// Only this overload raises OnDoneFadingOut; FadeOut(float) finishes without raising
		// anything.
		if(OnDoneFadingOut!=null)
			OnDoneFadingOut();
	}

	public IEnumerator FadeOut(float fadeDur) {
		float startTime=Time.time;
		float elapsed=0;
		Color startColor=guiTexture.color;
		Color startText=guiText.color;
		// The last step is taken with elapsed just below fadeDur, so the colour may not quite
		// reach full transparency.
		while(elapsed<fadeDur) {
			guiTexture.color=Color.Lerp(startColor, new Color(0,0,0,0), elapsed/fadeDur);
			guiText.color=Color.Lerp(startText, new Color(0,0,0,0), elapsed/fadeDur);
			elapsed+=Time.deltaTime;
			yield return null;
		}
	}

	public Rect Inset {
		get {return this.GetComponent<GUITexture>().pixelInset;}
	}

	public IEnumerator FadeIn() {
		
		float startTime=Time.time;
		float elapsed=0;
		Color startColor=guiTexture.color;
		Color startText=guiText.color;
		// Starts from clear, not from the current colour, so a tile that is partly visible jumps
		// to clear first.
		while(elapsed<fadeDuration) {
			 
			guiTexture.color=Color.Lerp(new Color(0,0,0,0), textureColor, elapsed/fadeDuration);
			guiText.color=Color.Lerp(new Color(0,0,0,0), textColor, elapsed/fadeDuration);

			elapsed+=Time.deltaTime;
			yield return null;
		}
	}

	public IEnumerator FadeIn(float fadeDur) {
		
		float startTime=Time.time;
		float elapsed=0;
		Color startColor=guiTexture.color;
		Color startText=guiText.color;
		while(elapsed<fadeDur) {
			
			guiTexture.color=Color.Lerp(new Color(0,0,0,0), textureColor, elapsed/fadeDur);
			guiText.color=Color.Lerp(new Color(0,0,0,0), textColor, elapsed/fadeDur);

			elapsed+=Time.deltaTime;
			yield return null;
		}
	}

	/* Property to set CellWidth, called by BoardSetup
	 */
	public float CellWidth {
		set {cellWidth = value;}
	}


	/* 
	 * Property to get/set Position of Tile (center)
	 */
	public Vector2 Position {
		get {
			return position;
		}
		set {
			position = value;
			// Read the inset back from the component so the tile keeps its current size and only
			// its centre moves.
			inset = this.GetComponent<GUITexture>().pixelInset;
			inset.center = position;
			this.GetComponent<GUITexture>().pixelInset = inset;
			// The text offset is set to the inset centre so the letter stays on top of the tile.
			this.GetComponent<GUIText>().pixelOffset = inset.center;
		}
	}

	public void StartTile() {
		StartCoroutine(FadeIn());
	}
	/* 
	 * Method to set position of Tile, used by BoardSetup
	 */
	public void SetTileRect(Rect newInset) {
		this.GetComponent<GUITexture>().pixelInset=newInset;
		// Reads tile.pixelInset after the set above, so the text follows the new rect.
		text.pixelOffset=tile.pixelInset.center;
	}

	/* 
	 * Property to set AudioClip of Tile
	 */
	public AudioClip TextClip {
		set {textClip = value;}
	}

	/// <summary>
	/// Moves the tile back to where the current drag started; origPosition is only set when a touch
	/// begins.
	/// </summary>
	public void ResetPosition() {
		Rect newInset = tile.pixelInset;
		newInset.center=origPosition;

		tile.pixelInset=newInset;
		text.pixelOffset = newInset.center;
	}

	public bool Solved {
		get {return solved;}
		set {
			// The marker is spawned only on a change to true; setting false only clears the flag.
			if(value && solvedObj!=null ) {
				//just moved to the correct spot
				GameObject blob = (GameObject)Instantiate(solvedObj, 
				                                          Camera.main.ScreenToWorldPoint(this.tile.pixelInset.center), 
				                                          Quaternion.identity);
			}
			this.solved=value;
		}
	}

	/// <summary>
	/// OnDone is raised right after the clip starts, not when it finishes playing.
	/// </summary>
	public void PlaySound() {
		if(OnPlay!=null)
			OnPlay();

		if(textClip!=null)
			AudioSource.PlayClipAtPoint(textClip, Vector3.zero);

		if(OnDone!=null)
			OnDone();
	}

	public IEnumerator ExpandContract(float percentIncrease, float time) {

		//only play one expand contract at a time
		if(!this.busy){
			this.busy=true;
			if(OnExpand!=null)
				OnExpand();

			PlaySound();
			float origSize = guiText.fontSize;
			float currentSize = guiText.fontSize;
			float targetSize = currentSize + currentSize*percentIncrease;
			// Each half takes time/2 seconds; with time 1, rate is 2, so it grows for 0.5 s and
			// shrinks for 0.5 s.
			float rate = 1.0f/(time/2.0f);
			// The rect is copied from the tile's current inset, and only width and height change, so
			// the tile grows from its lower-left corner, not from its centre, and back to its size.
			Rect origInset = tile.pixelInset;
			Rect tmpInset = origInset;
			
			float i = 0.0f;
			while (i < 1.0f) {
				i += Time.deltaTime * rate;
				currentSize = Mathf.Lerp(origSize, targetSize, i);
				tmpInset.width = origInset.width * currentSize / origSize;
				tmpInset.height = origInset.height * currentSize / origSize;
				tile.pixelInset = tmpInset;
				text.fontSize=(int)currentSize;
				yield return null;
			}
			
			i = 0.0f;
			while (i < 1.0f) {
				i += Time.deltaTime * rate;
				currentSize = Mathf.Lerp(targetSize, origSize, i);
				tmpInset.width = origInset.width * currentSize / origSize;
				tmpInset.height = origInset.height * currentSize / origSize;
				tile.pixelInset = tmpInset;
				text.fontSize=(int)currentSize;
				yield return null;
			}

			this.busy=false;
			if(OnDoneExpanding!=null)
				OnDoneExpanding();
		}

	} 

	void Update() {

		/* 
		 * Check for touch input on tile
		 */
		if(Input.touchCount>0) {

			// Each frame handles at most one touch event for this tile, because every branch
			// breaks out of the loop.
			foreach(Touch t in Input.touches) { //for each touch

				//check for start of touch
				if(!solved && fingerId<0 && t.phase==TouchPhase.Began && tile.HitTest(t.position)) {
					origPosition = tile.pixelInset.center;
					
					//consider finger to belong to the tile
					fingerId = t.fingerId;

					//keep track of where user actually touched tile
					touchOffset = (t.position - tile.pixelInset.center);
					break;
				//the tile the finger is associated with moves
				} else if(fingerId==t.fingerId && t.phase==TouchPhase.Moved) {
					//update position
					inset = tile.pixelInset;
					inset.center = t.position-touchOffset;
					tile.pixelInset = inset;
					text.pixelOffset = inset.center; 

					break;
				} else if(t.fingerId==fingerId && (t.phase==TouchPhase.Ended || t.phase==TouchPhase.Canceled)) {
					// A cancelled touch drops the tile as an ended one does, freeing it for a new finger.
					fingerId=-1;
					touchOffset = Vector2.zero;

					if(OnDropped!=null)
						OnDropped(this);

					break;
				}
			}
		}
	}



}
