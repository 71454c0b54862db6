/*
 * Runs the game as a console program. Start registers the two scene builders, creates the manager
 * objects that live outside any scene, loads the menu and then steps Engine frames until it
 * reports idle or a quit is requested. Command turns a typed line into a button click, the escape
 * key, a tile drag or a direct panel opening, then runs frames again so the results settle before
 * the caller prints Screen. Screen renders each active Text and sprite Image as one line of text.
 * The helpers at the end (Obj, Add, Label, Btn, Pool, Anim) let both scene builders create named
 * objects under a parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Creates the objects kept across scenes, runs frames and carries out the typed commands.
/// </summary>
public static class Game
{
    public static void Start()
    {
        Engine.Reset();
        // The keys must match the names passed to SceneManager.LoadScene, both below and in
        // GameController.GoToMenu, so they are registered before the first load.
        SceneManager.builders["MenuScene"] = MenuScene.Build;
        SceneManager.builders["GameScene"] = GameScene.Build;
        // These managers are created before any scene is loaded, because MenuScene.Build reads
        // GameDataManager's categories through FindObjectOfType while it builds.
        new GameObject("GameDataManager").AddComponent<GameDataManager>();
        new GameObject("AdManager").AddComponent<AdManager>();
        new GameObject("IAPManager").AddComponent<IAPManager>();
        GameObject soundManagerObject = new GameObject("SoundManager");
        soundManagerObject.AddComponent<AudioSource>();
        SoundManager soundManager = soundManagerObject.AddComponent<SoundManager>();
        soundManager.MenuClickSound = Clip("menu-click");
        soundManager.MenuLockedSound = Clip("menu-locked");
        // Loading comes last, after the sound manager has its clips, and the frames run by Run let
        // the load complete before the first screen is printed.
        SceneManager.LoadScene("MenuScene");
        Run();
    }

    /// <summary>
    /// At least one frame, then frames until nothing waits.
    /// </summary>
    static void Run()
    {
        do
        {
            Engine.Frame();
        } while (!Engine.Idle && !Engine.quitRequested);
    }

    public static void Command(string line)
    {
        // Splits on single spaces. words[0] is the verb and rest is everything after it, trimmed,
        // so a name with spaces stays whole: "click More quizzes" gives verb "click" and rest
        // "More quizzes". An empty line gives verb "" and falls to the help text.
        string[] words = line.Trim().Split(' ');
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                // The object name is tried first and the label second. Only active, interactable
                // buttons are searched, so a disabled button reports "no button" rather than being
                // clicked.
                Button button = Buttons().FirstOrDefault(b => b.gameObject.name == rest)
                    ?? Buttons().FirstOrDefault(b => LabelOf(b.gameObject) == rest);
                if (button == null)
                {
                    Console.WriteLine("no button " + rest);
                    return;
                }
                button.onClick.Invoke();
                break;
            // Only escape is understood; "key" followed by any other word falls through to the
            // help text.
            case "key" when rest == "escape":
                Engine.PressKey(KeyCode.Escape);
                break;
            case "drag" when words.Length > 2:
                // The last word is the place and everything before it the tile text, so tile text
                // may contain spaces: "drag Fall of Rome Place2" gives tile "Fall of Rome" and
                // place "Place2". Requiring more than two words guarantees at least one word of
                // tile text.
                Drag(rest.Substring(0, rest.Length - words.Last().Length).Trim(), words.Last());
                break;
            case "open" when rest == "CategoryChoice":
                // Find searches all objects, active or not, and throws if the name does not exist,
                // so this works only while the menu scene is loaded.
                Find("MainMenu").SetActive(false);
                Find("CategoryChoice").SetActive(true);
                Find("CategoryChoice").GetComponent<CategoryChoiceController>().Setup();
                break;
            case "open" when words.Length == 3 && words[1] == "ImageLevelChoice":
                // words[2] is the category id given to GetCategory, and the panel gets its
                // category before it is made active.
                Category level = UnityEngine.Object.FindObjectOfType<GameDataManager>().GetCategory(words[2]);
                Find("ImageLevelChoice").GetComponent<ImageLevelChoiceController>().SetCategory(level);
                Find("ImageLevelChoice").SetActive(true);
                break;
            default:
                Console.WriteLine("commands: click X, key escape, drag TILE PLACE, open CategoryChoice, open ImageLevelChoice LEVEL");
                // Unknown commands return without running frames, as does the "no button" case, so
                // nothing in the game advances.
                return;
        }
        // Frames run after every handled command so listeners, animations and scene loads finish
        // before Screen is read.
        Run();
    }

    /// <summary>
    /// Pointer down on the tile, a drag by its distance to the place, pointer up.
    /// </summary>
    static void Drag(string tileText, string placeName)
    {
        // The tile is matched by its displayed answer text. The place is matched only by object
        // name, so any active object with that name can serve as the target.
        ArrangeEventsAnswerButton tile = Active().SelectMany(o => o.components.OfType<ArrangeEventsAnswerButton>())
            .FirstOrDefault(t => t.GetAnswerText() == tileText);
        GameObject place = Active().FirstOrDefault(o => o.name == placeName);
        if (tile == null || place == null)
        {
            Console.WriteLine("no tile " + tileText + " or place " + placeName);
            return;
        }
        RectTransform tileRect = tile.GetComponent<RectTransform>();
        tile.OnPointerDown(new PointerEventData());
        // One OnDrag carries the whole move, with the delta equal to the offset from tile to
        // place. For example, a tile at (0, 0) dragged to Place2 at (-400, -140) gets a delta of
        // (-400, -140).
        tile.OnDrag(new PointerEventData { delta = place.GetComponent<RectTransform>().anchoredPosition - tileRect.anchoredPosition });
        tile.OnPointerUp(new PointerEventData());
    }

    /// <summary>
    /// A line per active Text with text, and per active Image with a sprite.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject gameObject in Active())
        {
            Text text = gameObject.GetComponent<Text>();
            Image image = gameObject.GetComponent<Image>();
            if (text != null && !string.IsNullOrEmpty(text.text))
            {
                // ButtonOf walks upward, so a Text nested anywhere under a disabled button is also
                // marked.
                bool off = ButtonOf(gameObject) != null && !ButtonOf(gameObject).interactable;
                // Rich-text tags such as <b> are removed and newlines become spaces, which keeps
                // each element on a single output line.
                screen.AppendLine(gameObject.name + ": " + Regex.Replace(text.text, "<[^>]*>", "").Replace('\n', ' ') + (off ? " (off)" : ""));
            }
            if (image != null && image.sprite != null)
            {
                screen.AppendLine(gameObject.name + ": [" + image.sprite.name + "]");
            }
        }
        return screen.ToString();
    }

    static Button ButtonOf(GameObject gameObject)
    {
        // The walk starts at the object itself and climbs through its parents. It returns the
        // nearest Button, or null once it passes the root.
        for (Transform t = gameObject.transform; t != null; t = t.parent)
        {
            if (t.gameObject.GetComponent<Button>() != null)
            {
                return t.gameObject.GetComponent<Button>();
            }
        }
        return null;
    }

    static string LabelOf(GameObject gameObject)
    {
        // In Unity, GetComponentInChildren checks the object itself first, so it finds the label
        // that Btn puts on the button's own object.
        Text text = gameObject.transform.GetComponentInChildren<Text>();
        return text == null ? null : text.text;
    }

    static IEnumerable<GameObject> Active()
    {
        // The roots are copied into a list before each one is expanded into its tree. Results come
        // in root order and then tree order, so FirstOrDefault picks the earliest-created match.
        return Engine.objects.Where(o => o.transform.parent == null).ToList()
            .SelectMany(Engine.Tree).Where(o => o.activeInHierarchy);
    }

    static IEnumerable<Button> Buttons()
    {
        return Active().Select(o => o.GetComponent<Button>()).Where(b => b != null && b.interactable);
    }

    static GameObject Find(string name)
    {
        return Engine.objects.First(o => o.name == name);
    }

    // Scene building helpers

    public static AudioClip Clip(string name)
    {
        // Only a name is set and no audio data, so sounds are identified by name alone.
        return new AudioClip { name = name };
    }

    public static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // The active flag is set as the object is made. Pool passes false so its prefab template
        // starts hidden.
        gameObject.SetActive(active);
        if (parent != null)
        {
            // Passing false keeps the child's local position rather than its world position.
            gameObject.transform.SetParent(parent.transform, false);
        }
        return gameObject;
    }

    public static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        // Each call makes a new object holding just this one component.
        return Obj(name, parent).AddComponent<T>();
    }

    public static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// A Button with its Image, and its label on the same object; null leaves it without a label.
    /// </summary>
    public static Button Btn(string name, GameObject parent, string label, UnityAction onClick)
    {
        Button button = Add<Button>(name, parent);
        button.gameObject.AddComponent<Image>();
        if (label != null)
        {
            // The label sits on the button's own object rather than on a child, where LabelOf and
            // Screen look for it.
            button.gameObject.AddComponent<Text>().text = label;
        }
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    /// <summary>
    /// A Button whose listener is a method of the script T on the same object.
    /// </summary>
    public static T Btn<T>(string name, GameObject parent, string label, Func<T, UnityAction> onClick) where T : Component, new()
    {
        Button button = Btn(name, parent, label, null);
        T script = button.gameObject.AddComponent<T>();
        // The listener comes from the script created on the line above, so b => b.HandleClick
        // binds to this button's own instance; the caller gets the script back, not the Button.
        button.onClick.AddListener(onClick(script));
        return script;
    }

    public static SimpleObjectPool Pool(string name, GameObject parent, string prefabName)
    {
        SimpleObjectPool pool = Add<SimpleObjectPool>(name, parent);
        // The prefab is an inactive child of the pool object, and callers add components to it
        // afterwards to configure it.
        pool.prefab = Obj(prefabName, pool.gameObject, false);
        return pool;
    }

    public static Animator Anim(string name, GameObject parent)
    {
        return Add<Animator>(name, parent);
    }
}
