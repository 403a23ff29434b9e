/*
 * Guards a link behind a test: the player must tap both shapes of a randomly named kind among
 * eight GUITextures. Initialize clears the picks, names the shape, and lays out eight pixel rects
 * for landscape or portrait. Update turns each new touch into a shape number. SetSelection then
 * runs WrongAnswer, which restarts after a second, or RightAnswer, which sets GameControl's
 * showLink and fades to MainMenu.
 */
using UnityEngine;
using System.Collections;

public class ParentGate : MonoBehaviour {

	public GUISkin parentGateSkin;
	public GUITexture circle1;
	public GUITexture circle2;
	public GUITexture star1;
	public GUITexture star2;
	public GUITexture square1;
	public GUITexture sqaure2;
	public GUITexture triangle1;
	public GUITexture triangle2;
	public DynamicText questionText;
	Rect status;
	
	Rect rect1;
	Rect rect2;
	Rect rect3;
	Rect rect4;
	Rect rect5;
	Rect rect6;
	Rect rect7;
	Rect rect8;
	float moveAmt;
	bool showStatus;
	bool isLandscape = true;
	int selection1 = -1;
	int selection2 = -1;

	int answer1 = -1;
	int answer2 = -1;

	Rect imgSize;
	string shapeName;
	string statusString;

	void Start () {
		Initialize ();
	}

	void Initialize () {
		questionText.SetText (string.Empty);
		showStatus = false;
		selection1 = -1;
		selection2 = -1;
		PickShape ();
		// These sizes stay in effect in portrait, and SetupLandscape overwrites both with width /
		// 25.
		parentGateSkin.label.fontSize = Screen.width / 15;
		parentGateSkin.box.fontSize = Screen.width / 20;

		// isLandscape starts true and is only ever cleared, so a restart from WrongAnswer keeps
		// the portrait layout once it is chosen.
		if (Screen.height > Screen.width) {
			this.isLandscape = false;
		}

		if (isLandscape) {
			SetupLandscape();
		} else {
			SetupPortrait();
		}

	}

	void Update () {
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				// Only new touches count, and the first texture whose rect holds the point wins.
				// The numbers pair up as 1–2 circles, 3–4 stars, 5–6 squares and 7–8 triangles,
				// matching PickShape.
				if (touch.phase == TouchPhase.Began)
				{
					if (circle1.HitTest(touch.position)) {
						SetSelection(1);
					} else if (circle2.HitTest(touch.position)) {
						SetSelection(2);
					} else if (star1.HitTest(touch.position)) {
						SetSelection(3);
					} else if (star2.HitTest(touch.position)) {
						SetSelection(4);
					} else if (square1.HitTest(touch.position)) {
						SetSelection(5);
					} else if (sqaure2.HitTest(touch.position)) {
						SetSelection(6);
					} else if (triangle1.HitTest(touch.position)) {
						SetSelection(7);
					} else if (triangle2.HitTest(touch.position)) {
						SetSelection(8);
					}
				}
			}
		}
	}

	void SetupLandscape () {
		
		parentGateSkin.label.fontSize = Screen.width / 25;
		parentGateSkin.box.fontSize = Screen.width / 25;
		// Screen.height / 5 is integer division, so 1080 gives 216. On 1920×1080, hMargin is (1920
		// − 864) / 6 = 176 and the columns start at 264, 656, 1048 and 1440, leaving 1.5 margins
		// on each side.
		float imgSize = Screen.height / 5;
		float hMargin = (Screen.width - (imgSize * 4)) / 6f;
		float xPos =  hMargin * 1.5f;
		float yPos = Screen.height * 0.45f;

		status = new Rect(Screen.width/2 - Screen.width/8, Screen.height/2, Screen.width /4, Screen.height / 8);
		rect1 = new Rect(xPos, yPos, imgSize, imgSize);
		xPos += hMargin + imgSize;
		rect2 = new Rect(xPos, yPos, imgSize, imgSize);
		xPos += hMargin + imgSize;
		rect3 = new Rect(xPos, yPos, imgSize, imgSize);
		xPos += hMargin + imgSize;
		rect4 = new Rect(xPos, yPos, imgSize, imgSize);

		xPos = hMargin * 1.5f;
		// The second row sits one image plus half a margin below the first: 486 − 304 = 182 in the
		// 1080 example.
		yPos -= (imgSize + (hMargin / 2f));;

		rect5 = new Rect(xPos, yPos, imgSize, imgSize);
		xPos += hMargin + imgSize;
		rect6 = new Rect(xPos, yPos, imgSize, imgSize);
		xPos += hMargin + imgSize;
		rect7 = new Rect(xPos, yPos, imgSize, imgSize);
		xPos += hMargin + imgSize;
		rect8 = new Rect(xPos, yPos, imgSize, imgSize);
	
		AssignSpots ();
	}
	
	void SetupPortrait () {
		float imgSize = Screen.width / 5;
		// Two columns: at 1080 px wide, each image is 216 px, hMargin is 162 and the columns start
		// at 243 and 621. Each following row sits 216 + 40.5 px lower.
		float hMargin = (Screen.width - (imgSize * 2)) / 4f;
		float xPos =  hMargin * 1.5f;
		float yPos = Screen.height * 0.55f;

		status = new Rect(Screen.width/2 - Screen.width*0.35f, Screen.height/2, Screen.width *0.7f, Screen.height / 10);
		rect1 = new Rect(xPos, yPos, imgSize, imgSize);
		xPos += hMargin + imgSize;
		rect2 = new Rect(xPos, yPos, imgSize, imgSize);

		xPos = hMargin * 1.5f;
		yPos -= (hMargin/4f) + imgSize;

		rect3 = new Rect(xPos, yPos, imgSize, imgSize);
		xPos += hMargin + imgSize;
		rect4 = new Rect(xPos, yPos, imgSize, imgSize);

		xPos = hMargin * 1.5f;
		yPos -= (hMargin / 4f) + imgSize;

		rect5 = new Rect(xPos, yPos, imgSize, imgSize);
		xPos += hMargin + imgSize;
		rect6 = new Rect(xPos, yPos, imgSize, imgSize);

		xPos = hMargin * 1.5f;
		yPos -= (hMargin / 4f) + imgSize;

		rect7 = new Rect(xPos, yPos, imgSize, imgSize);
		xPos += hMargin + imgSize;
		rect8 = new Rect(xPos, yPos, imgSize, imgSize);
		
		
		AssignSpots ();
	}

	/// <summary>
	/// Each pair goes to two separate spots, for example the circles to rect7 and rect4. The
	/// selection number follows the shape, not the spot.
	/// </summary>
	void AssignSpots () {
		circle1.pixelInset = rect7;
		circle2.pixelInset = rect4;
		square1.pixelInset = rect5;
		sqaure2.pixelInset = rect2;
		star1.pixelInset = rect6;
		star2.pixelInset = rect1;
		triangle1.pixelInset = rect8;
		triangle2.pixelInset = rect3;
	}

	void PickShape () {
		// The integer overload excludes the upper bound, so ran is 1 to 4 and every case can
		// occur.
		int ran = Random.Range (1,5);
		switch (ran) {
		case 1:
			answer1 = 1;
			answer2 = 2;
			this.shapeName = "circles";
			break;
		case 2:
			answer1 = 3;
			answer2 = 4;
			this.shapeName = "stars";
			break;
		case 3:
			answer1 = 5;
			answer2 = 6;
			this.shapeName = "squares";
			break;
		case 4:
			answer1 = 7;
			answer2 = 8;
			this.shapeName = "triangles";
			break;
		}

		this.questionText.SetText ("Tap both " + this.shapeName + " to \nenter AppStore");
	}

	IEnumerator WrongAnswer () {
		this.statusString = "incorrect";
		status.width = Screen.width / 3f;
		status.center = new Vector2 ((Screen.width / 2), (Screen.height / 2));
		showStatus = true;
		yield return new WaitForSeconds (1);
	
		// Clears both picks and names a new shape kind, so the player starts over.
		Initialize ();
	}

	IEnumerator RightAnswer () {
		this.statusString = "correct";
		status.width = Screen.width / 4;
		showStatus = true;
	
		GameControl.control.showLink = true;
		StartCoroutine (SceneFadeInOut.fader.FadeToWhite ("MainMenu"));
 	
		yield return null;
	}

	void SetSelection (int num) {
		// A tap on any shape of the wrong kind fails at once, even after one correct pick.
		if (num != answer1 && num != answer2) {
			StartCoroutine (WrongAnswer());
			return;
		} else {
			if (selection1 == -1) {
				this.selection1 = num;
			} else if (selection2 == -1) {
				this.selection2 = num;
			} else {
				// Both picks are already in: the answer stands, so a further tap changes nothing.
				return;
			}
		}

		if (selection1 != -1 && selection2 != -1) {
			// Tapping the same shape twice puts one number in both picks, for example 3 and 3 for
			// stars, and counts as wrong. 3 then 4 passes.
			if (selection1 == selection2) {
				StartCoroutine(WrongAnswer());
				return;
			} else {
				StartCoroutine(RightAnswer ());
			}
		}
	}

	void OnGUI () {
		if (showStatus)
			GUI.Box (status, statusString,this.parentGateSkin.box);
	}

	
}
