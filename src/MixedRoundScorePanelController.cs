/*
 * Fills the end-of-round score panel. Setup shows the score on a slider and text and checks the
 * mixed category's stored points against the next level's requirement. When that level is reached,
 * it is remembered and the panel offers "Next" instead of the menu. OnClickNext then shows the
 * unlock panel or starts a fresh round.
 */
using UnityEngine;
using UnityEngine.UI;

public class MixedRoundScorePanelController : MonoBehaviour {
  public GameController GameController;
  public GameplayMixedRoundController GameplayMixedRoundController;
  public Slider RoundScoreSlider;
  public Text RoundScoreText;
  public Text NextLevelText;
  public Text NextButtonText;
  public GameObject MenuButton;
  private Category categoryUnlocked;

  // Use this for initialization
  void Start() {
  }

  // Update is called once per frame
  void Update() {
  }

  public void Setup(int pointsScored, int pointsTotal, Category mixedPointsCategory, Category nextCategory) {
    GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();
    string color = "#E8DF86";
    // Reset on every Setup so an unlock from an earlier round does not carry over.
    categoryUnlocked = null;
    NextButtonText.text = "Play again";
    MenuButton.SetActive(true);
    if (nextCategory != null) {
      // With 100 needed and 70 stored, the else branch reads "30 more points to unlock" followed
      // by the level name.
      int currentMixedPoints = gameDataManager.categoryPoints[mixedPointsCategory.id];
      if (currentMixedPoints >= nextCategory.categoryPointsNeeded) {
        categoryUnlocked = nextCategory;
        // The colour is still the yellow value here, because the red switch for a zero score comes
        // later.
        NextLevelText.text = "<color=" + color + "> " + nextCategory.name + " unlocked!</color>";
        NextButtonText.text = "Next";
        MenuButton.SetActive(false);
      } else {
        NextLevelText.text = (nextCategory.categoryPointsNeeded - currentMixedPoints).ToString() + " more points to unlock " + nextCategory.name;
      }
    } else {
      NextLevelText.text = string.Empty;
    }
    // A zero score hides the slider's second child and leaves its values as they were; the score
    // turns red.
    if (pointsScored == 0) {
      RoundScoreSlider.gameObject.transform.GetChild(1).gameObject.SetActive(false);
      color = "#e44646";
    } else {
      RoundScoreSlider.gameObject.transform.GetChild(1).gameObject.SetActive(true);
      RoundScoreSlider.maxValue = pointsTotal;
      RoundScoreSlider.value = pointsScored;
    }
    RoundScoreText.text = "Score: <color=" + color + "> " + pointsScored + "</color> / " + pointsTotal;
  }

  public void OnClickNext() {
    // Both branches rebuild the layout first; an unlock goes to the unlock panel, otherwise a new
    // question set starts.
    if (categoryUnlocked != null) {
      GameplayMixedRoundController.SetupLayout();
      GameplayMixedRoundController.NewUnlocked(categoryUnlocked);
    } else {
      GameplayMixedRoundController.SetupLayout();
      GameplayMixedRoundController.SetupQuestionSet();
      GameplayMixedRoundController.NextQuestion();
    }
  }

  public void OnClickMenu() {
    GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
    GameController.GoToMenu();
  }
}
