using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Game scene entry: starts the round that the level list chose through "game_mode" and
/// "game_category".
/// </summary>
public class GameController : MonoBehaviour {
  public enum GameMode { MIXED_ROUND }

  public GameplayMixedRoundController GameplayMixedRoundController;
  public AudioClip WinSound;

  // Use this for initialization
  void Start() {
    GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();
    GameMode gameMode = (GameMode)gameDataManager.getProperty("game_mode");
    if (gameMode.Equals(GameMode.MIXED_ROUND)) {
      GameplayMixedRoundController.SetupLayout();
      GameplayMixedRoundController.SetupQuestionSet();
      GameplayMixedRoundController.NextQuestion();
    }
  }

  /// <summary>
  /// Both properties stay set, so the menu scene returns to the level list.
  /// </summary>
  public void GoToMenu() {
    SceneManager.LoadScene("MenuScene");
  }

  public void PlayWin() {
    GetComponent<AudioSource>().PlayOneShot(WinSound);
  }
}
