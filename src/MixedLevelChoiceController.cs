/*
 * Runs the screen that lists the child categories of one category as pooled level buttons. The
 * caller must call SetCategory and then Setup. Setup fills the points heading, rebuilds the
 * buttons and starts the entry animation. A setupDone flag, set after 1 s, controls whether Escape
 * and back can leave. Picking a level stores the game mode and category in GameDataManager and
 * loads the game scene, while going back reactivates the main menu and runs its Setup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MixedLevelChoiceController : MonoBehaviour {

    public GameObject MixedLevelChoice;
    public GameObject MainMenu;

    public GameObject LogoImage;
    public Image CategoryImage;
    public Text CategoryPointsText;
    public Image CategoryPointsContainerImage;

    public SimpleObjectPool levelButtonObjectPool;
    public Transform levelButtonParent;

    public MixedLevelChoiceAnimationsController animationsController;

    /// <summary>
    /// Buttons currently taken from the pool, in display order; the animation coroutines walk this
    /// same list.
    /// </summary>
    List<GameObject> levelButtonGameObjects = new List<GameObject>();

    Category currentCategory;
    int categoryPoints;

    private bool setupDone;

    void Start () {
        // On first activation Start runs after the caller has already called Setup, so the flag
        // only becomes true through FinishSetup.
        setupDone = false;
    }

    public void Setup()
    {
        SetupHeading();
        SetupLevels();
        StartCoroutine(animationsController.FromCategoryChoice(levelButtonGameObjects));
        // FinishSetup is started by name after 1 s, near the end of the entry animation.
        Invoke("FinishSetup", 1f);
    }

	// Update is called once per frame
	void Update () {
        // Escape goes through GoBack, so it is ignored until setup has finished.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GoBack();
        }
	}

    void SetupHeading()
    {
        LogoImage.GetComponent<Animator>().Play("visible");
        
        categoryPoints = 0;
        GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();
        // A category with no saved entry shows 0 points.
        if (gameDataManager.categoryPoints.ContainsKey(currentCategory.id))
        {
            categoryPoints = gameDataManager.categoryPoints[currentCategory.id];
        }
        CategoryPointsText.text = "POINTS SCORED: " + categoryPoints;
    }

    void SetupLevels()
    {
        // Buttons from an earlier Setup go back to the pool first, so repeated visits do not pile
        // up duplicates.
        ClearLevels();
        // Assumes the current category has a non-null child array; each child becomes one button.
        Category[] subCategories = currentCategory.categories;
        for (int i = 0; i < subCategories.Length; i++)
        {
            GameObject levelButtonGameObject = levelButtonObjectPool.GetObject();
            // worldPositionStays is false so the button takes its layout from the parent instead
            // of keeping its old world position.
            levelButtonGameObject.transform.SetParent(levelButtonParent, false);
            levelButtonGameObjects.Add(levelButtonGameObject);

            MixedLevelButton levelButton = levelButtonGameObject.GetComponentInChildren<MixedLevelButton>();
            // The last argument is true for even indices 0, 2, 4…, so it alternates from button to
            // button.
            levelButton.Setup(subCategories[i], currentCategory, categoryPoints, i % 2 == 0);
        }
    }

    void ClearLevels()
    {
        // Always removing index 0 empties the list in order while returning each object.
        while (levelButtonGameObjects.Count > 0)
        {
            levelButtonObjectPool.ReturnObject(levelButtonGameObjects[0]);
            levelButtonGameObjects.RemoveAt(0);
        }
    }

    void FinishSetup()
    {
        setupDone = true;
    }

    public void OnClickLevel(Category category)
    {
        StartCoroutine(GoToNextScreen(category));
    }

    IEnumerator GoToNextScreen(Category category)
    {
        setupDone = false;

        // The scene loads only after the exit animation has finished.
        yield return StartCoroutine(animationsController.GoToGame(levelButtonGameObjects));

        GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();
        // MainMenuController reads these two values when the menu scene loads again, to come back
        // to this screen.
        gameDataManager.setProperty("game_mode", GameController.GameMode.MIXED_ROUND);
        gameDataManager.setProperty("game_category", category);
        SceneManager.LoadScene("GameScene");
    }

    public void GoBack()
    {
        if (setupDone)
        {
            GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
            StartCoroutine(GoToPreviousScreen());
        }
    }

    IEnumerator GoToPreviousScreen()
    {
        // Cleared so that repeated Escape presses during the exit animation do not start it again.
        setupDone = false;

        yield return StartCoroutine(animationsController.GoToCategoryChoice(levelButtonGameObjects));

        MixedLevelChoice.SetActive(false);
        MainMenu.SetActive(true);
        MainMenuController ctrl = MainMenu.GetComponent<MainMenuController>();
        ctrl.Setup();
    }

    public void SetCategory(Category category)
    {
        currentCategory = category;
    }
}
