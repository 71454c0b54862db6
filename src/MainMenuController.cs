/*
 * Drives the main menu screen. A setupDone flag blocks the start and rate buttons until the show
 * animation has finished. Start checks whether the game scene left a mode and category in
 * GameDataManager; if so, it clears them and goes straight to the category level screen, and
 * otherwise the menu stays. Start and the return path both open the "general" category in
 * MixedLevelChoiceController, which sends control back here through Setup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour {

    public GameObject MainMenu;
    public GameObject MixedLevelChoice;
    public GameObject Shop;

    public MainMenuAnimationsController animationsController;

    private bool setupDone;

    private void Awake()
    {
        // Single touch only, so two buttons cannot be pressed in the same instant.
        Input.multiTouchEnabled = false;
    }

    void Start() {
        // On first load the menu is usable right away; only Setup runs the delay.
        setupDone = true;
        if (IsReturningFromGame())
        {
            HandleReturningFromGame();
        }
    }

    bool IsReturningFromGame()
    {
        GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();
        object returnToGameMode = gameDataManager.getProperty("game_mode");
        Category returnToGameCategory = (Category)gameDataManager.getProperty("game_category");

        // Both values have to be set; MixedLevelChoiceController sets them just before loading the
        // game scene.
        return returnToGameMode != null && returnToGameCategory != null;
    }

    void HandleReturningFromGame()
    {
        GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();
        object returnToGameMode = gameDataManager.getProperty("game_mode");
        Category returnToGameCategory = (Category)gameDataManager.getProperty("game_category");
        GameController.GameMode gameMode = (GameController.GameMode)returnToGameMode;

        // The values are cleared so that a later visit to this scene is not treated as another
        // return from the game.
        gameDataManager.setProperty("game_mode", null);
        gameDataManager.setProperty("game_category", null);

        MainMenu.SetActive(false);

        Category catToShow = gameDataManager.GetCategory("general");

        // The panel is activated before the search, because FindObjectOfType does not find
        // components on inactive objects.
        MixedLevelChoice.SetActive(true);
        MixedLevelChoiceController controller = GameObject.FindObjectOfType<MixedLevelChoiceController>();
        // SetCategory has to come before Setup, which reads the category to build the heading and
        // buttons.
        controller.SetCategory(catToShow);
        controller.Setup();
    }

    public void Setup()
    {
        // Clicks are blocked while the buttons animate in; FinishSetup lifts the block after 0.6 s
        // through Invoke by name.
        setupDone = false;
        StartCoroutine(animationsController.ShowButtons());
        Invoke("FinishSetup", 0.6f);
    }

    void FinishSetup()
    {
        setupDone = true;
    }

	void Update () {
		// Escape quits only while the shop is closed, because the shop handles Escape itself by
		// hiding.
		if (Input.GetKeyDown(KeyCode.Escape) && !Shop.activeSelf)
        {
            Application.Quit();
        }
	}

    public void OnClickStart()
    {
        if (!setupDone)
        {
            return;
        }

        // The flag is set at once so that a second tap during the hide animation does nothing.
        setupDone = false;
        GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
        StartCoroutine(GoToCategoryChoice());
    }

    public void OnClickRate()
    {
        if (!setupDone)
        {
            return;
        }

        GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
        Application.OpenURL("market://details?id=com.example.philosophersquiz");
    }

    public void OnClickMoreQuizzes()
    {
        GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
        Application.OpenURL("market://search?q=pub:Example+Studio");
    }

    IEnumerator GoToCategoryChoice()
    {
        GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();

        // The menu is hidden only after the hide animation coroutine has fully finished.
        yield return StartCoroutine(animationsController.HideButtons());

        MainMenu.SetActive(false);

        Category catToShow = gameDataManager.GetCategory("general");

        MixedLevelChoice.SetActive(true);
        MixedLevelChoiceController controller = GameObject.FindObjectOfType<MixedLevelChoiceController>();
        controller.SetCategory(catToShow);
        controller.Setup();
    }
}
