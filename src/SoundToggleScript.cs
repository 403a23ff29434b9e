using UnityEngine;

public class SoundToggleScript : MonoBehaviour
{
    public Texture2D speaker;
    public GameObject off;
    public TextMesh play;
    /// <summary>
    /// Sound counts as off whenever this key exists. The stored value is never read.
    /// </summary>
    string prefName = "SoundOff";

    void Start()
    {
        Initialize();
    }


    /// <summary>
    /// Runs again after each scene load, because the toggle has to be repositioned and its state
    /// re-read for the new scene.
    /// </summary>
    void OnLevelWasLoaded()
    {
        Initialize();
    }

    /// <summary>
    /// Initialize the posision of the sound toggle script (should happen on
    /// each level, as the level remains loaded in the background) and set
    /// the sound toggle setting based on what has been saved - or default to "on".
    /// </summary>
    void Initialize()
    {
        // The toggle sits one twelfth of the screen height in from the top-left corner. For
        // example, on a 1200-pixel-high screen it is 100 pixels in from each edge, at a depth of 7
        // world units from the camera.
        var inset = Screen.height / 12;
        transform.position = Camera.main.ScreenToWorldPoint(new Vector3(inset, Screen.height - inset, 7));


        if (PlayerPrefs.HasKey(prefName))
        {
            off.gameObject.SetActive(true);
        }
        else
        {
            off.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {

            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;

                hit = new RaycastHit();

                if (touch.phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hit))
                    {
                        // A hit counts when the collider's position equals this object's position,
                        // not by matching the collider itself. Any collider placed at the same
                        // spot would also toggle the sound.
                        if (hit.collider.transform.position == this.transform.position)
                        {
                            // Flips the sound setting by adding or removing the key. Initialize
                            // then refreshes the "off" marker to match.
                            if (PlayerPrefs.HasKey(prefName))
                            {
                                PlayerPrefs.DeleteKey(prefName);
                            }
                            else
                            {
                                PlayerPrefs.SetString(prefName, "true");
                            }

                            Initialize();
                        }
                    }

                }
            }
        }

    }

}
