/*
 * Runs the category screen. Entering starts the entrance animation, and after 0.6 s sets
 * setupDone, which gates all input. A category click or Escape/back is ignored until then and
 * clears the flag immediately, so a second press cannot start another transition. Choosing a
 * category plays the exit animation, swaps the active screens and hands the category to
 * MixedLevelChoiceController; going back does the same toward the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CategoryChoiceController : MonoBehaviour {
  public GameObject CategoryChoice;
  public GameObject MixedLevelChoice;
  public GameObject MainMenu;
  public CategoryChoiceAnimationsController animationsController;
  /// <summary>
  /// Input gate: true only between FinishSetup and the next click or back press.
  /// </summary>
  private bool setupDone;

	// Use this for initialization
	void Start () {
    setupDone = false;
  }

  public void Setup() {
    StartCoroutine(animationsController.FromMainMenu());
    // 0.6 s is shorter than the 0.9 s entrance, so input opens while the last container is still
    // animating in.
    Invoke("FinishSetup", 0.6f);
  }

  public void FromMixedLevelChoice() {
    StartCoroutine(animationsController.FromMixedLevelChoice());
    Invoke("FinishSetup", 0.6f);
  }

  private void FinishSetup() {
    setupDone = true;
  }
  
	// Update is called once per frame
	void Update () {
    if (Input.GetKeyDown(KeyCode.Escape)) {
      GoBack();
    }
  }

  public void OnClickCategory(string categoryId) {
    if (!setupDone) {
      return;
    }
    // Cleared before the coroutine starts so a repeated click in the same frame is dropped.
    setupDone = false;
    GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
    GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();
    Category category = gameDataManager.GetCategory(categoryId);
    StartCoroutine(GoToNextScreen(category));
  }

  IEnumerator GoToNextScreen(Category category) {
    setupDone = false;
    // Deactivation waits the full 1.0 s exit animation.
    yield return StartCoroutine(animationsController.GoToMixedLevelChoice());
    CategoryChoice.SetActive(false);
    MixedLevelChoice.SetActive(true);
    // FindObjectOfType finds only active objects, so this lookup must follow activating
    // MixedLevelChoice.
    MixedLevelChoiceController controller = GameObject.FindObjectOfType<MixedLevelChoiceController>();
    controller.SetCategory(category);
    controller.Setup();
  }

  public void GoBack() {
    // Escape from Update also comes through here, so the same gate applies.
    if (setupDone) {
      GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
       StartCoroutine(GoToPreviousScreen());
     }
  }

  IEnumerator GoToPreviousScreen() {
    setupDone = false;
    yield return StartCoroutine(animationsController.GoToMainMenu());
    this.CategoryChoice.SetActive(false);
    this.MainMenu.SetActive(true);
    MainMenuController ctrl = MainMenu.GetComponent<MainMenuController>();
    ctrl.Setup();
  }

  /// <summary>
  /// Only MIXED_ROUND is handled; any other mode does nothing, and this path plays no animation and
  /// leaves CategoryChoice active.
  /// </summary>
  public void ShowCategory(GameController.GameMode gameMode, Category category) {
    if (gameMode.Equals(GameController.GameMode.MIXED_ROUND)) {
      MixedLevelChoice.SetActive(true);
      MixedLevelChoiceController mixedLevelChoiceController = GameObject.FindObjectOfType<MixedLevelChoiceController>();
      mixedLevelChoiceController.SetCategory(category);
      mixedLevelChoiceController.Setup();
    }
  }
}
