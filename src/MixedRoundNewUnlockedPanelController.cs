/*
 * Shows the name of a newly unlocked level and calls GameController.PlayWin when set up; its menu
 * button returns to the menu with a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class MixedRoundNewUnlockedPanelController : MonoBehaviour {
  public GameController GameController;
  public GameplayMixedRoundController GameplayMixedRoundController;
  public Text LevelNameText;

  // Use this for initialization
  void Start() {
  }

  // Update is called once per frame
  void Update() {
  }

  public void Setup(Category nextCategory) {
    LevelNameText.text = nextCategory.name;
    GameController.PlayWin();
  }

  public void OnClickMenu() {
    GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
    GameController.GoToMenu();
  }
}
