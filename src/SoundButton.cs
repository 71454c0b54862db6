/*
 * Mutes or unmutes all audio through the global AudioListener.volume, treating 0 as off and any
 * other level as on, and keeps the icon in sync.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {
  public Sprite soundsOnSprite;
  public Sprite soundsOffSprite;
  public Image iconImage;

	// Use this for initialization
	void Start () {
    // The icon matches the current volume when the button appears.
    if (AudioListener.volume > 0f) {
      iconImage.sprite = soundsOnSprite;
    } else {
      iconImage.sprite = soundsOffSprite;
    }
	}
	
	// Update is called once per frame
	void Update () {
		
	}

  public void OnClick() {
    if (AudioListener.volume > 0f) {
      AudioListener.volume = 0f;
      iconImage.sprite = soundsOffSprite;
    } else {
      // Unmuting always restores full volume, then plays a click that can now be heard.
      AudioListener.volume = 1f;
      iconImage.sprite = soundsOnSprite;
      GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
    }
  }
}
