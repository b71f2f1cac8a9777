/*
 * Holds the level state: a static score, life count and elapsed time that other scripts read and
 * change, plus a row of life icons. Start builds one icon per life and starts the timer. Each
 * Update advances the timer, shows the score, deletes icons numbered above the current life count,
 * and loads GameOverS once no icons remain. Icons are found by name, so the "Row Image N" naming
 * in DuplicateRowImages and in the deletion loop must match.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class main : MonoBehaviour
{

    public Text scoreT;



    /// <summary>
    /// These statics keep their values across scene loads; menu sets score and live back to their
    /// starting values before it loads a scene.
    /// </summary>
    public static int score = 0;
    public static int live = 6;
    /// <summary>
    /// The number of life icons still shown; it follows live downward.
    /// </summary>
    private int iconCount;

    public GameObject rowImagePrefab;
    public Transform parentTransform;
    public float spacing = 100f;

    public static float elapsedTime = 0f; // Elapsed time in seconds
    private bool isTiming = false;
    public Text timerText;
    // Start is called before the first frame update
    void Start()
    {
        DuplicateRowImages();
        StartTimer();
    }

    // Update is called once per frame
    void Update()
    {

        if (isTiming)
        {
            elapsedTime += Time.deltaTime;
            UpdateTimerDisplay(elapsedTime);
        }


        scoreT.text = score.ToString();

        Debug.Log("live:" + live);


        if (iconCount - live > 0)
        {
            // Example: iconCount 6 and live 4 delete Row Image 6, then Row Image 5, leaving icons
            // 1 to 4.
            for (int i = iconCount; i > live; i--)
            {
                Debug.Log("Attempting to delete: Row Image " + i);
                DeleteSpecificRowImages("Row Image " + i);
            }
            iconCount = live;
        }


        // This test uses iconCount rather than live, so the scene changes only after the icon for
        // the last life has been removed.
        if (iconCount <= 0)
        {
            LoadScene("GameOverS");
        }
    }
    void DuplicateRowImages()
    {
        if (rowImagePrefab == null || parentTransform == null)
        {
            Debug.LogError("Row Image Prefab or Parent Transform is not assigned.");
            return;
        }

        for (int i = 0; i < live; i++)
        {
            GameObject rowImageInstance = Instantiate(rowImagePrefab, parentTransform);
            rowImageInstance.name = "Row Image " + (i + 1);

            RectTransform rectTransform = rowImageInstance.GetComponent<RectTransform>();
            if (rectTransform != null)
            {
                // Icons run right to left: with spacing 100, icon 1 sits at x 130, icon 2 at 30
                // and icon 3 at -70.
                rectTransform.localPosition = new Vector3(-i * spacing + 130, 20 , 0);
            }
            else
            {
                rowImageInstance.transform.localPosition = new Vector3(-i * spacing + 120, 5, 0);
            }
        }
        // Fixed at 6, not live, so starting with a different life count would leave icons and
        // iconCount out of step.
        iconCount = 6;
    }
    void DeleteSpecificRowImages(string rowName)
    {
        GameObject rowImageToDelete = GameObject.Find(rowName);
        if (rowImageToDelete != null)
        {
            Debug.Log("Deleting: " + rowImageToDelete.name);
            Destroy(rowImageToDelete);
        }
        else
        {
            Debug.LogError("No object found with name: " + rowName);
        }
    }

    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    public void StartTimer()
    {
        elapsedTime = 0f; // Reset time
        isTiming = true; // Start timing
    }

    public void StopTimer()
    {
        isTiming = false; // Stop timing
    }

    void UpdateTimerDisplay(float time)
    {
        int minutes = Mathf.FloorToInt(time / 60f);
        int seconds = Mathf.FloorToInt(time % 60f);
        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
}
