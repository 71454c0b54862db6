/*
 * Plays the menu click and locked sounds as one-shots through the AudioSource on the same object,
 * which must be there.
 */
using UnityEngine;

/// <summary>
/// Menu sounds, kept across scenes.
/// </summary>
public class SoundManager : MonoBehaviour {
  public AudioClip MenuClickSound;
  public AudioClip MenuLockedSound;

  void Awake() {
    DontDestroyOnLoad(gameObject);
  }

  public void PlayMenuClickSound() {
    GetComponent<AudioSource>().PlayOneShot(MenuClickSound);
  }

  public void PlayMenuLockedSound() {
    GetComponent<AudioSource>().PlayOneShot(MenuLockedSound);
  }
}
