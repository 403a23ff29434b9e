/*
 * Runs one word-search puzzle screen. When GridScreen.OnScreenReady fires, Initialize lays out a
 * 10x10 letter grid in screen pixels and converts it to world space through gridCamera, fills the
 * tiles from the current WordSearchActivity's WordGrid, and lists the words beside the grid.
 * Update follows a single finger: touching a tile anchors the selection, and dragging over tiles
 * moves its end and calls CheckForMatch. CheckForMatch reads the letters between the two cells in
 * both directions and compares them with the word list. A match strikes the word through,
 * highlights the cells and plays the particle effect; once every word is solved the screen either
 * fades out and raises OnPuzzleComplete or hands control to GameControl. Grid, list and line
 * arrays are only allocated when null, so a later Initialize reuses them.
 */
using UnityEngine;
using System.Collections;
using System.Text;

using Vectrosity;

public class MainGameScript : MonoBehaviour {

	public ParticleSystem stars;

	/// <summary>
	/// ROWS and COLS drive every loop over grid and wordGrid.grid, so they must match the
	/// WordGrid's dimensions.
	/// </summary>
	private int ROWS = 10;
	private int COLS = 10;
	/// <summary>
	/// Indexed as grid[row][col] and shows wordGrid.grid[row, col]; rows run top to bottom on
	/// screen.
	/// </summary>
	private LetterToggleScript[][] grid;
	public Camera gridCamera;
	public Texture2D capTex;
	public Texture2D redCap;
	public Material lineMaterial;
    public GameObject hintButton;
	public GameObject homeButton;
	/// <summary>
	/// One text object per search word, in the same order as wordGrid.getWords(); lines and solved
	/// share this index.
	/// </summary>
	private LetterToggleScript[] wordDisplayList;
    public LetterToggleScript letterTile;
    private float charSize = 0.87f;

    private bool soundOn = true;

    /// <summary>
    /// fingerId of the touch that owns the current selection, or -1 when none does; moves and ends
    /// from other fingers are ignored.
    /// </summary>
    private int pointerId = -1;
    /// <summary>
    /// x1,y1 is the selection's start cell and x2,y2 its current end cell, each as (row, column);
    /// -1 before any selection.
    /// </summary>
    private int x1 = -1;
    private int x2 = -1;
    private int y1 = -1;
    private int y2 = -1;
    /// <summary>
    /// Previous end cell, kept so CheckForMatch runs only when the drag enters a different cell.
    /// </summary>
    private int lastX = -1;
    private int lastY = -1;
	private bool selecting;
	/// <summary>
	/// Red drag line, drawn from the two entries of points.
	/// </summary>
	private VectorLine vecLine;
	private VectorLine gridLine;
	private VectorLine gridOutline;
	private Vector3[] gridPoints;
	/// <summary>
	/// lines holds the strike-through for each list entry and solved holds the translucent
	/// highlight over the grid for each word.
	/// </summary>
	private VectorLine[] lines;
	private VectorLine[] solved;
    private Vector3[] points;
    public Color textColor;
	
	private WordGrid wordGrid;
	/// <summary>
	/// Letters along the selection, read start-to-end and end-to-start; cleared after every check
	/// so each check starts empty.
	/// </summary>
	private StringBuilder forward;
	private StringBuilder backward;

	private bool gridSolved;

	private float listTextSize;

	// values for screen positions
	private float gridPixels;
	/// <summary>
	/// Grid edges in screen pixels, with y growing upward; gridPixels is the side of one cell.
	/// </summary>
	private float gridTop;
	private float gridLeft;
	private float gridBottom;
	private float gridRight;
	private float listLeft;
	private float listTop;
	private float longestWord;

    /// <summary>
    /// True while GiveHint runs, so repeated taps on the hint button start only one hint.
    /// </summary>
    private bool hinting;

    private bool initialized;

    /// <summary>
    /// Raised with a duration in seconds so other objects can fade along with this screen.
    /// </summary>
    public delegate void Fade(float duration);
    public static event Fade OnFade;
    public delegate void FadeIn(float duration);
    public static event FadeIn OnFadeIn;

    public delegate void PuzzleComplete();
    public static event PuzzleComplete OnPuzzleComplete;

    /// <summary>
    /// Static, so the end-cap textures are registered once for all instances.
    /// </summary>
    public static bool endCapsDone;

    public static int currentFree = 0;
	
	/// <summary>
	/// Order matters: SetupLayout computes the edges and builds the grid lines, AllocateLetters
	/// fetches wordGrid, and SetupWordList reads both; the letterTile template is hidden only after
	/// it has been cloned.
	/// </summary>
	void Initialize()
	{
        // The template's text colour is read here; MakeGrid and CheckForMatch use it for the grid
        // and strike-through lines.
        textColor = letterTile.GetComponent<DynamicText>().color;
        SetupLayout();
		AllocateLetters();
		
		forward = new StringBuilder();
		backward = new StringBuilder();
		
		
		SetupWordList();
		
		letterTile.gameObject.SetActive(false);

        // Having the key at all mutes match sounds, whatever its value.
        if (PlayerPrefs.HasKey("SoundOff"))
        {
            soundOn = false;
        }

        if (OnFadeIn != null)
            OnFadeIn(1.5f);

        // FadeAllLinesIn needs gridLine, grid and wordDisplayList, which the calls above create.
        StartCoroutine(FadeAllLinesIn(1.5f));
		gridSolved = false;
        pointerId = -1;
	}
	
    /// <summary>
    /// Called on every touch start; builds the drag line lazily, only on the first call.
    /// </summary>
    void SetLine()
    {
        if (!endCapsDone)
        {
            endCapsDone = true;
            VectorLine.SetEndCap("redround", EndCap.Mirror, lineMaterial, redCap);
            VectorLine.SetEndCap("rounded", EndCap.Mirror, lineMaterial, capTex);
            
        }
        if (!initialized)
        {
            initialized = true;
            VectorLine.Destroy(ref vecLine);
            // Update writes the endpoints into this same array, and vecLine.Draw3D redraws from
            // it.
            points = new Vector3[] { new Vector3(0, 0, 0), new Vector3(0, 0, 0) };

            vecLine = new VectorLine("Rounded", points, Color.red, lineMaterial, 20f);
            vecLine.layer = 31;
            vecLine.SetColor(Color.red);
            vecLine.endCap = "redround";
            // Width is 40 times getScale, so it follows the camera's visible height.
            vecLine.SetWidths(new float[] { getScale() * 40 });
        }
    }

    private float getScreenScale()
    {
        return Screen.width / Screen.height;
    }
		
	
	/// <summary>
	/// Coroutine that resets the word grid, then raises the grid lines, tiles and word list from
	/// alpha 0 to 1, one step per frame. The loop can stop short of 1, so the final pass snaps
	/// everything to 1. Example: duration 1.5 and frames of 0.4s give alphas 0, 0.27, 0.53 and 0.8,
	/// then elapsed reaches 1.6 and the loop exits.
	/// </summary>
	public IEnumerator FadeAllLinesIn(float duration)
	{
		float elapsed = 0;
		Color gridColor = gridLine.color;
		gridColor.a = 0;
		gridLine.SetColor(gridColor);
		gridOutline.SetColor(gridColor);
		wordGrid.ResetGrid();
		
		while (elapsed <= duration)
		{
			gridColor.a = Mathf.Lerp(0, 1, elapsed / duration);
			gridLine.SetColor(gridColor);
			gridOutline.SetColor(gridColor);
			
			for (int i = 0; i < grid.Length; i++)
			{
				for (int j = 0; j < grid[i].Length; j++)
				{
					
					grid[i][j].GetComponent<DynamicText>().color.a = gridColor.a;
				}
			}
			for (int i = 0; i < wordDisplayList.Length; i++)
			{
				
				wordDisplayList[i].GetComponent<DynamicText>().color.a = gridColor.a;
			}
			
			elapsed += Time.deltaTime;
			
			yield return null;
		}
		
		gridColor.a = 1;
		gridLine.SetColor(gridColor);
		gridOutline.SetColor(gridColor);
		for (int i = 0; i < grid.Length; i++)
		{
			for (int j = 0; j < grid[i].Length; j++)
			{
				
				grid[i][j].GetComponent<DynamicText>().color.a = 1;
			}
		}
		for (int i = 0; i < wordDisplayList.Length; i++)
		{
			wordDisplayList[i].GetComponent<DynamicText>().color.a = 1;
		}
	}
	
	/// <summary>
	/// Fades the grid lines, tiles, list text and strike-throughs from 1 to 0, and the highlights
	/// from their own alpha (0.2) to 0, then raises OnPuzzleComplete. It reads solved[0] and
	/// lines[0], so both arrays must already hold lines; CheckForMatch starts it only after every
	/// word has both.
	/// </summary>
	public IEnumerator FadeAllLines(float duration)
	{
		float elapsed = 0;
		Color gridColor = gridLine.color;
		
		Color solvedColor = solved[0].color;
		Color linesColor = lines[0].color;
		float solvedAlpha = solvedColor.a;

        while (elapsed <= duration)
		{
			gridColor.a = Mathf.Lerp(1, 0, elapsed / duration);
			gridLine.SetColor(gridColor);
			gridOutline.SetColor(gridColor);
			
			solvedColor.a = Mathf.Lerp(solvedAlpha, 0, elapsed / duration);
			linesColor.a = Mathf.Lerp(1, 0, elapsed / duration);
			foreach (VectorLine line in lines)
			{
				line.SetColor(linesColor);
			}
			for (int i = 0; i < grid.Length; i++)
			{
				for (int j = 0; j < grid[i].Length; j++)
				{
					
					grid[i][j].GetComponent<DynamicText>().color.a = linesColor.a;
				}
			}
			for (int i = 0; i < wordDisplayList.Length; i++)
			{
				
				wordDisplayList[i].GetComponent<DynamicText>().color.a = gridColor.a;
			}
			foreach (VectorLine line in solved)
			{
				line.SetColor(solvedColor);
			}
			
			elapsed += Time.deltaTime;
			
			yield return null;
		}
		for (int i = 0; i < grid.Length; i++)
		{
			for (int j = 0; j < grid[i].Length; j++)
			{
				grid[i][j].GetComponent<DynamicText>().color.a = 0;
			}
		}
		for (int i = 0; i < wordDisplayList.Length; i++)
		{
			
			wordDisplayList[i].GetComponent<DynamicText>().color.a = 0;
		}
		solvedColor.a = 0;
		foreach (VectorLine line in solved)
		{
			line.SetColor(solvedColor);
		}
		linesColor.a = 0;
		foreach (VectorLine line in lines)
		{
			line.SetColor(linesColor);
		}
		
		gridColor.a = 0;
		
		gridLine.SetColor(gridColor);
		gridOutline.SetColor(gridColor);

        if (OnPuzzleComplete != null)
            OnPuzzleComplete();
	}

    /// <summary>
    /// World y of the viewport's top edge divided by 10. Example: a top edge at y = 5 gives 0.5, so
    /// the drag line is 20 wide.
    /// </summary>
    public float getScale()
    {
        

        float scale = (gridCamera.ViewportToWorldPoint(new Vector3(1, 1, 0)).y / 10);
        return scale;
    }
	
	void Update()
	{
		// Forces a garbage collection on every 30th frame.
		if (Time.frameCount % 30 == 0)
		{
			System.GC.Collect();
		}
        // Touch input stops once GridSolved has latched gridSolved.
        if (Input.touchCount > 0 && !gridSolved)
        {

            // Each return below leaves Update entirely, so the touches after it in that frame are
            // skipped.
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                Ray inputRay = gridCamera.ScreenPointToRay(touch.position);
                RaycastHit hitInfo = new RaycastHit();
                switch (touch.phase)
                {
                    // A new selection starts only while no finger owns one; the hit collider is
                    // matched to a tile by comparing positions.
                    case TouchPhase.Began:
                        SetLine();
                        if (Physics.Raycast(inputRay, out hitInfo))
                        {

                            if (pointerId < 0)
                            {
                                for (int r = 0; r < ROWS; r++)
                                {
                                    for (int c = 0; c < COLS; c++)
                                    {
                                        if (hitInfo.collider.transform.position == grid[r][c].collider.transform.position)
                                        {
                                            pointerId = touch.fingerId;
                                            Vector3 p = new Vector3(grid[r][c].gameObject.transform.position.x, grid[r][c].gameObject.transform.position.y, 5);


                                            // Both endpoints use z = -22.
                                            points[0].Set(p.x, p.y, -22);

                                            // Start and end are set to the same cell, so a tap
                                            // alone is a one-cell selection.
                                            x1 = r;
                                            y1 = c;
                                            x2 = r;
                                            y2 = c;

                                            selecting = true;
                                            return;
                                        }
                                    }
                                }
                            }
                            // The hint button is only checked when the touch did not land on a
                            // tile.
                            if (hitInfo.collider.transform.position == hintButton.transform.position && !hinting)
                            {
                                hinting = true;
                                // Started by name, so the string must equal the coroutine's method
                                // name.
                                StartCoroutine("GiveHint");
                            }
                        }
                        break;
                    // Only the owning finger moves the selection; each tile it passes over becomes
                    // the line's end.
                    case TouchPhase.Moved:
                        if (selecting)
                        {
                            if (touch.fingerId == pointerId)
                            {
                                if (Physics.Raycast(inputRay, out hitInfo))
                                {
                                    for (int r = 0; r < ROWS; r++)
                                    {
                                        for (int c = 0; c < COLS; c++)
                                        {

                                            if (hitInfo.collider.transform.position == grid[r][c].collider.transform.position)
                                            {
                                                Vector3 p = new Vector3(grid[r][c].gameObject.transform.position.x, grid[r][c].gameObject.transform.position.y, 5);

                                                points[1].Set(p.x, p.y, -22);
                                                vecLine.SetColor(Color.red);
                                                vecLine.active = true;
                                                vecLine.layer = 31;
                                                vecLine.Draw3D();
                                                lastX = x2;
                                                lastY = y2;
                                                x2 = r;
                                                y2 = c;
                                                // Checks only when the end cell changes, since the
                                                // letters cannot differ otherwise.
                                                if (lastX != x2 || lastY != y2)
                                                {
                                                    CheckForMatch();
                                                }
                                                return;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A drag that hits no collider and is more than 10 pixels
                                    // outside the grid cancels the selection.
                                    if (!OnGrid(touch.position.x, touch.position.y))
                                    {
                                        selecting = false;
                                        pointerId = -1;
                                        ResetPoints();
                                    }
                                }
                            }
                        }
                        break;
                    // Lifting the owning finger ends the selection and empties both buffers.
                    case TouchPhase.Ended:
                        if (selecting)
                        {
                            if (pointerId == touch.fingerId)
                            {
                                selecting = false;
                                pointerId = -1;
                                vecLine.active = false;
                                forward.Remove(0, forward.Length);
                                backward.Remove(0, backward.Length);
                                ResetPoints();
                                break;
                            }
                        }
                        break;
                }
            }
        }
      
	}
    
    

    /// <summary>
    /// Zeroes x and y of both endpoints, keeps z, and hides the drag line.
    /// </summary>
    private void ResetPoints()
    {
        points[0].x = 0;
        points[0].y = 0;
        points[1].x = 0;
        points[1].y = 0;
        vecLine.active = false;
    }
	/// <summary>
	/// Stacks the words downward from (listLeft, listTop), converted to world space. More than 6
	/// words use 0.9 spacing and start at 80% of screen height; for example, 8 words end 6.3 units
	/// below the first. The arrays are sized on the first call, so a later puzzle must not have
	/// more words than the first.
	/// </summary>
	private void SetupWordList()
	{
		WordGrid.SearchWord[] wordList = wordGrid.getWords();
		if (lines == null)
		{
			lines = new VectorLine[wordList.Length];
		}
		if (wordDisplayList == null)
		{
			wordDisplayList = new LetterToggleScript[wordList.Length];
		}
		float offset = 1.05f;
		if (wordList.Length > 6)
		{
			offset = 0.9f;
			listTop = (Screen.height * 0.8f);
		}
		Vector3 worldStart = gridCamera.ScreenToWorldPoint(new Vector3(listLeft,listTop,0));
		float x = worldStart.x;
		float y = worldStart.y;
		for (int i = 0; i < wordList.Length; i++)
		{
			Vector3 pos = new Vector3(x, y, 0.5f);
			if (wordDisplayList[i] == null)
			{
				// Only empty slots are cloned at pos; existing objects keep their old position and
				// just get new text and style.
				wordDisplayList[i] = (LetterToggleScript)Instantiate(letterTile, pos, Quaternion.identity);
			}
			wordDisplayList[i].SetCharSize(0.7f);
			wordDisplayList[i].SetText(wordList[i].word);
			wordDisplayList[i].SetAlign(TextAlignment.Left);
			wordDisplayList[i].SetAnchor(DynamicTextAnchor.SCALE_TO_FIT_LINES);
			
			wordDisplayList[i].gameObject.SetActive(true);
			y -= offset;
		}
		
	}
    /// <summary>
    /// Same as SetupWordList, with 1.0 spacing and a character size of 0.6.
    /// </summary>
    private void SetupIPadWordList()
    {
        WordGrid.SearchWord[] wordList = wordGrid.getWords();
        if (lines == null)
        {
            lines = new VectorLine[wordList.Length];
        }
        if (wordDisplayList == null)
        {
            wordDisplayList = new LetterToggleScript[wordList.Length];
        }
        float offset = 1f;
        if (wordList.Length > 6)
        {
            offset = 0.9f;
            listTop = (Screen.height * 0.8f);
        }
        Vector3 worldStart = gridCamera.ScreenToWorldPoint(new Vector3(listLeft, listTop, 0));
        float x = worldStart.x;
        float y = worldStart.y;
        for (int i = 0; i < wordList.Length; i++)
        {
            Vector3 pos = new Vector3(x, y, 0.5f);
            if (wordDisplayList[i] == null)
            {
                wordDisplayList[i] = (LetterToggleScript)Instantiate(letterTile, pos, Quaternion.identity);
            }
            wordDisplayList[i].SetCharSize(0.6f);
            wordDisplayList[i].SetText(wordList[i].word);
            wordDisplayList[i].SetAlign(TextAlignment.Left);
            wordDisplayList[i].SetAnchor(DynamicTextAnchor.SCALE_TO_FIT_LINES);

            wordDisplayList[i].gameObject.SetActive(true);
            y -= offset;
        }

    }

	/// <summary>
	/// Draws a translucent yellow band from the first to the last cell of a found word; the array
	/// is sized to the word list on first use.
	/// </summary>
	private void AddSolvedLine(Vector3[] ansPoints, int index)
	{
		if (solved == null)
		{
			solved = new VectorLine[wordDisplayList.Length];
		}
		// The array is reused by the next puzzle, so the previous puzzle's line goes first.
		VectorLine.Destroy(ref solved[index]);
		solved[index] = new VectorLine("Rounded", ansPoints, lineMaterial, 200);
		solved[index].SetWidths(new float[] { 170 * ScaleUtils.getScale(gridCamera) });
		
		solved[index].SetColor(new Color(1, .92f, 0.016f, 0.2f));
		
		solved[index].endCap = "rounded";
		solved[index].layer = 31;
		solved[index].Draw3D();
	}
	
	/// <summary>
	/// Returns true only when every word is solved and then latches gridSolved; an empty word list
	/// counts as solved.
	/// </summary>
	private bool GridSolved()
	{
		WordGrid.SearchWord[] wordList = wordGrid.getWords();
		for (int i = 0; i < wordList.Length; i++)
		{
			if (!wordList[i].solved)
			{
				return false;
			}
		}
		gridSolved = true;
		return true;
	}
	
	
    /// <summary>
    /// Places tile centres half a cell inside the top-left corner, one cell right per column and
    /// one cell down per row. Example: gridLeft 100 and gridPixels 50 put columns 0 and 1 at x =
    /// 125 and 175.
    /// </summary>
    private void AllocateLetters()
    {
        float left = gridLeft + 0.5f * gridPixels;
        float top = gridTop - 0.5f * gridPixels; 
        // dynamic letter resized 
        letterTile.GetComponent<DynamicText>().size = charSize;

        if (grid == null)
        {
            grid = new LetterToggleScript[ROWS][];
        }
        
		// The cast throws InvalidCastException if the current sub-activity is not a
		// WordSearchActivity.
		wordGrid = ((WordSearchActivity)GameControl.control.GetSubActivity()).Grid; // fetch the word grid

        for (int i = 0; i < ROWS; i++)
        {
            if (grid[i] == null)
            {
                grid[i] = new LetterToggleScript[COLS];
            }
            for (int j = 0; j < COLS; j++)
            {
                Vector3 pos = gridCamera.ScreenToWorldPoint(new Vector3(left, top, 10));
                if (grid[i][j] == null)
                {
                    grid[i][j] = (LetterToggleScript)Instantiate(letterTile, pos, Quaternion.identity);
                }
               

                // Existing tiles get the new puzzle's letters but keep their positions.
                grid[i][j].SetText(wordGrid.grid[i, j]);

				left += gridPixels;
            }
            top -= gridPixels;
			left = gridLeft + 0.5f * gridPixels;
        }
    }

    /// <summary>
    /// Takes the first unsolved word, or index 0 if none is unsolved, and flashes its list entry
    /// and its first grid cell for one second. hint[0].x is used as the row and .y as the column.
    /// </summary>
    IEnumerator GiveHint()
    {
        
        int wordIndex = 0;
        
        WordGrid.SearchWord[] wordList = wordGrid.getWords();
        for (int i = 0; i < wordList.Length; i++)
        {
            if (!wordList[i].solved)
            {
                wordIndex = i;
                break;
            }
        }
        Vector2[] hint = wordGrid.getLocation(wordList[wordIndex].word);
        wordDisplayList[wordIndex].UseHintColor();
        grid[(int)hint[0].x][(int)hint[0].y].UseHintColor();

        yield return new WaitForSeconds(1);
        wordDisplayList[wordIndex].UseDefaultColor();
        grid[(int)hint[0].x][(int)hint[0].y].UseDefaultColor();
        hinting = false;

        hint = null;
    }
	/// <summary>
	/// Example at 1920x1080 with the viewport's right edge at world x 8.89: unitPix ≈ 108,
	/// gridPixels = 91.8, gap = (1920 − 1188) / 3 = 244, gridLeft = 324 + 488 = 812, gridTop =
	/// 1026, gridRight ≈ 1730 and gridBottom ≈ 108.
	/// </summary>
	private void SetupLayout()
	{
		charSize = 0.8f;
        
		Vector2 corners = gridCamera.ViewportToWorldPoint(new Vector2(1, 1));
		float unitPix = ((float)Screen.width) / (corners.x*2);
		// Height is divided by COLS and the result is used for both rows and columns, so cells are
		// square.
		gridPixels = ((float) Screen.height * 0.85f) / COLS;
		float gap = (Screen.width - (unitPix*11)) / 3;
        
		gridLeft = unitPix * 3 + 2*gap;
		gridTop = Screen.height - unitPix/2;
		
		gridRight = gridLeft + gridPixels*COLS;
		gridBottom = gridTop - gridPixels * ROWS;
		listTop = Screen.height * 0.78f;
		// Example: gridLeft 812 at 16:9 gives 812 × 0.12 × 1.778 ≈ 173 pixels.
		listLeft = gridLeft * (.12f * ((float)Screen.width/(float)Screen.height));
		
        // MakeGrid reads the edges set above, so it has to run last.
        MakeGrid();
	}

    /// <summary>
    /// Alternate layout: cells take 80% of screen height, the grid starts at 35% of the width and
    /// 1.25 cells below the top, and listLeft ends at 6% of the width.
    /// </summary>
    private void SetupIpadLayout()
    {
        charSize = 0.75f;

        
        Vector2 corners = gridCamera.ViewportToWorldPoint(new Vector2(1, 1));
        float unitPix = ((float)Screen.width) / (corners.x * 2);
        gridPixels = ((float)Screen.height * 0.8f) / COLS;
        listTop = Screen.height * 0.75f;
        float gap = (Screen.width - (unitPix * 11)) / 3;

        float w = (float)Screen.width;
        float h = (float)Screen.height;
        if (w / h > 1.4f)
        {
            listLeft = gap;
        }
        else { listLeft = gap * 1.5f; }
		listLeft = (float)Screen.width * 0.06f;
		gridLeft = (float)Screen.width * 0.35f;
        gridTop = Screen.height - gridPixels * 1.25f;
        gridRight = gridLeft + gridPixels * COLS;
        gridBottom = gridTop - gridPixels * ROWS;


        MakeGrid();
    }

    /// <summary>
    /// Rebuilds the cell lines and the outline, destroying the previous ones first so repeated
    /// calls do not stack. Both start at alpha 0 and FadeAllLinesIn makes them visible.
    /// </summary>
    public void MakeGrid()
    {
        Color usedColor = textColor;
        usedColor.a = 0;

        VectorLine.Destroy(ref gridLine); VectorLine.Destroy(ref gridOutline);

        VectorLine.SetCamera(gridCamera);
        
        
        // Two endpoints per line for 11 vertical and 11 horizontal lines: 44 points.
        Vector3[] linePoints = new Vector3[2 * (ROWS + 1 + COLS + 1)];
        
        
        
        int index = 0;
        for (int i = 0; i <= ROWS; i++)
        {
            linePoints[index++] = gridCamera.ScreenToWorldPoint(new Vector3(gridLeft + i*gridPixels, gridBottom, 10));
            linePoints[index++] = gridCamera.ScreenToWorldPoint(new Vector3(gridLeft + i*gridPixels, gridTop, 10));
        }
        
        for (int i = 0; i <= COLS; i++)
        {
            linePoints[index++] = gridCamera.ScreenToWorldPoint(new Vector3(gridLeft, i*gridPixels + gridBottom, 10));
            linePoints[index++] = gridCamera.ScreenToWorldPoint(new Vector3(gridRight, i*gridPixels + gridBottom, 10));
        }
        
        gridLine = new VectorLine("Grid", linePoints, null, 1);
        gridLine.layer = 31;
        gridLine.SetColor(usedColor);
        
        gridLine.Draw3D();
        
        // Four segments given as point pairs: top, left, bottom and right edges.
        Vector3[] outLines = new Vector3[]{
            gridCamera.ScreenToWorldPoint(new Vector3(gridLeft, gridTop, 10)),
            gridCamera.ScreenToWorldPoint(new Vector3(gridRight, gridTop, 10)),
            
            gridCamera.ScreenToWorldPoint(new Vector3(gridLeft, gridTop, 10)),
            gridCamera.ScreenToWorldPoint(new Vector3(gridLeft, gridBottom, 10)),
            
            gridCamera.ScreenToWorldPoint(new Vector3(gridRight, gridBottom, 10)),
            gridCamera.ScreenToWorldPoint(new Vector3(gridLeft, gridBottom, 10)),
            
            gridCamera.ScreenToWorldPoint(new Vector3(gridRight, gridBottom, 10)),
            
            gridCamera.ScreenToWorldPoint(new Vector3(gridRight, gridTop, 10))
        };
		
        gridOutline = new VectorLine("outline", outLines, null, 3, LineType.Discrete, Joins.Weld);
        gridOutline.SetColor(usedColor);
        gridOutline.layer = 31;
        gridOutline.Draw3D();

    }
    /// <summary>
    /// Handles straight rows, columns and diagonals. refNum is the longer span plus one, which is
    /// the cell count. Example: (2,3) to (2,6) gives 4, with forward reading columns 3 to 6 and
    /// backward reading 6 to 3. Returns true whenever the letters match a word, even one already
    /// solved.
    /// </summary>
    private bool CheckForMatch()
    {

        
        if (((Mathf.Abs(x1 - x2) == 0) || (Mathf.Abs(y1 - y2) == 0)) && x1 > -1 && x2 > -1 || (Mathf.Abs(x1 - x2) == Mathf.Abs(y1 - y2)))
        {
            int refNum = (Mathf.Abs(x2 - x1) > Mathf.Abs(y2 - y1)) ? Mathf.Abs(x2 - x1) : Mathf.Abs(y2 - y1);
            refNum++;
            for (int i = 0; i < refNum; i++)
            {
                if (x1 == x2)
                {
                    if (y1 < y2)
                    {
                        forward.Append(wordGrid.grid[x1, y1 + i]);
                        backward.Append(wordGrid.grid[x1, y2 - i]);
                    }
                    else
                    {
                        forward.Append(wordGrid.grid[x1, y1 - i]);
                        backward.Append(wordGrid.grid[x1, y2 + i]);
                    }
                }
                else if (y1 == y2)
                {
                    if (x1 < x2)
                    {
                        forward.Append(wordGrid.grid[x1 + i, y1]);
                        backward.Append(wordGrid.grid[x2 - i, y1]);
                    }
                    else
                    {
                        forward.Append(wordGrid.grid[x1 - i, y1]);
                        backward.Append(wordGrid.grid[x2 + i, y1]);
                    }
                }
                else if ((x1 < x2) && (y1 < y2))
                {
                    forward.Append(wordGrid.grid[x1 + i, y1 + i]);
                    backward.Append(wordGrid.grid[x2 - i, y2 - i]);
                }
                else if ((x1 < x2) && (y1 >= y2))
                {
                    forward.Append(wordGrid.grid[x1 + i, y1 - i]);
                    backward.Append(wordGrid.grid[x2 - i, y2 + i]);
                }
                else if ((x1 >= x2) && (y1 < y2))
                {
                    forward.Append(wordGrid.grid[x1 - i, y1 + i]);
                    backward.Append(wordGrid.grid[x2 + i, y2 - i]);
                }
                else if ((x1 >= x2) && (y1 >= y2))
                {
                    forward.Append(wordGrid.grid[x1 - i, y1 - i]);
                    backward.Append(wordGrid.grid[x2 + i, y2 + i]);
                }
            }

            WordGrid.SearchWord[] wordList = wordGrid.getWords();

            for (int i = 0; i < wordList.Length; i++)
            {
                // Words are upper-cased before comparing, so grid letters must be upper case to
                // match.
                if (forward.ToString().Equals(wordList[i].word.ToUpper()) || backward.ToString().Equals(wordList[i].word.ToUpper()))
                {
                    if (!wordList[i].solved)
                    {
                        wordList[i].solved = true;
                        
                        if(soundOn)
                        {
                            SoundManager.instance.RandomizeSfx();
                        }
                        
                        // The strike-through runs from the entry's x position to the right edge of
                        // its renderer bounds, just below the vertical centre.
                        Vector3 start = new Vector3(wordDisplayList[i].transform.position.x, wordDisplayList[i].renderer.bounds.center.y - 0.1f * wordDisplayList[i].renderer.bounds.extents.y, 8);
                        Vector3 breakPoint = new Vector3(wordDisplayList[i].renderer.bounds.max.x, start.y, 2 * ScaleUtils.getScale(gridCamera));
                        Vector3[] list = { start, breakPoint };
                        if (lines == null)
                        {
                            lines = new VectorLine[wordList.Length];
                        }
                        VectorLine.Destroy(ref lines[i]);
                        lines[i] = new VectorLine("line", list, lineMaterial, 14 * ScaleUtils.getScale(gridCamera));
                        lines[i].SetWidths(new float[] { 14 * ScaleUtils.getScale(gridCamera) });
                        Color usedColor = textColor;
                        usedColor.a = 1;
                        lines[i].SetColor(usedColor);
                        lines[i].layer = 31;
                        lines[i].Draw3D();
                        
                        forward.Remove(0, forward.Length);
                        backward.Remove(0, backward.Length);

                        Vector3 t = new Vector3(grid[x1][y1].transform.position.x, grid[x1][y1].transform.position.y, -20);
                        Vector3 v = new Vector3(grid[x2][y2].transform.position.x, grid[x2][y2].transform.position.y, -20);
                        // The burst plays at the midpoint of the first and last selected cells.
                        stars.transform.position = t + 0.5f * (v - t);
                        stars.Play();
                        
                        
                        AddSolvedLine(new Vector3[] { t, v }, i);

                        

                        ResetPoints();
                        selecting = false;
                        if ( GridSolved() )
                        {
                            if (OnFade != null)
                                OnFade(1.5f);
                            // When IncrementSubActivity returns true, LoadBuyFull is called
                            // instead and FadeAllLines never starts, so OnPuzzleComplete is not
                            // raised from here.
                            if ( GameControl.control.IncrementSubActivity())
                            {
                             
                                GameControl.control.LoadBuyFull();
                                return true;
                            }

                            StartCoroutine(FadeAllLines(1.5f));
                            return true;
                        }
                    }
                    
                    // Reached for an already solved word, and after a new word when others remain;
                    // either way the selection ends.
                    forward.Remove(0, forward.Length);
                    backward.Remove(0, backward.Length);
                    pointerId = -1;
					ResetPoints();
					selecting = false;
                    return true;
                }

            }
        }
        forward.Remove(0, forward.Length);
        backward.Remove(0, backward.Length);
        return false;
    }

    /// <summary>
    /// Starts a one-second fade-out and finishes on the next frame.
    /// </summary>
    IEnumerator LoadNext()
    {
        StartCoroutine(FadeAllLines(1.0f));
        yield return null;
    }

    /// <summary>
    /// Handler for EndOfSceneAnim.OnEnded: advances the sub-activity, then loads the next one.
    /// </summary>
    public void CloseDoors()
    {
        GameControl.control.IncrementSubActivity();
        GameControl.control.LoadNext();
    }

    /// <summary>
    /// Screen-pixel test with a 10-pixel margin around the grid.
    /// </summary>
    bool OnGrid(float x, float y)
    {
        if (x < gridLeft - 10 || x > gridRight + 10)
        {
            return false;
        }
        if (y < gridBottom - 10 || y > gridTop + 10)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Unsubscribes from the static events so a disabled instance no longer receives them.
    /// </summary>
    void OnDisable()
    {
        GridScreen.OnScreenReady -= Initialize;
        EndOfSceneAnim.OnEnded -= CloseDoors;
    }

    void OnEnable()
    {
        // Initialize runs each time GridScreen.OnScreenReady fires while this object is enabled.
        GridScreen.OnScreenReady += Initialize;
        EndOfSceneAnim.OnEnded += CloseDoors;
    }
}
