/*
 * Builds the menu scene in code from five root panels: main menu, category choice, mixed level
 * choice, image level choice and shop. Each panel gets its controllers, and the controllers hold
 * references to the other panels so they can switch between them. Buttons are named so that typed
 * click commands can find them by name or label. The two level lists draw from object pools whose
 * inactive prefab templates are configured here. Every panel but the main menu is hidden at the
 * end, so the scene opens on the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using static Game;

/// <summary>
/// The menu scene: main menu, category choice, the level lists and the shop.
/// </summary>
public static class MenuScene
{
    public static void Build()
    {
        // All five roots are created first, so any controller can be handed a panel whose contents
        // are built further down.
        GameObject mainMenu = Obj("MainMenu", null);
        GameObject categoryChoice = Obj("CategoryChoice", null);
        GameObject mixedLevelChoice = Obj("MixedLevelChoice", null);
        GameObject imageLevelChoice = Obj("ImageLevelChoice", null);
        GameObject shop = Obj("Shop", null);

        MainMenuController mainMenuController = mainMenu.AddComponent<MainMenuController>();
        MainMenuAnimationsController mainMenuAnimations = mainMenu.AddComponent<MainMenuAnimationsController>();
        // The Play and Rate containers are Animator objects, and their buttons are parented under
        // them.
        mainMenuAnimations.PlayContainer = Anim("PlayContainer", mainMenu).gameObject;
        mainMenuAnimations.RateMoreContainer = Anim("RateMoreContainer", mainMenu).gameObject;
        mainMenuController.MainMenu = mainMenu;
        mainMenuController.MixedLevelChoice = mixedLevelChoice;
        mainMenuController.Shop = shop;
        mainMenuController.animationsController = mainMenuAnimations;
        Btn("Play", mainMenuAnimations.PlayContainer, "Play", mainMenuController.OnClickStart);
        Btn("Rate", mainMenuAnimations.RateMoreContainer, "Rate", mainMenuController.OnClickRate);
        Btn("More quizzes", mainMenuAnimations.RateMoreContainer, "More quizzes", mainMenuController.OnClickMoreQuizzes);
        ShopController shopController = shop.AddComponent<ShopController>();
        // The shop's controller is created here so the main-menu Shop button can bind Show before
        // the shop's own contents exist.
        Btn("ShopButton", mainMenu, "Shop", shopController.Show);
        // A null label means SoundButton has no Text, and its Image shows the sound on or off
        // sprite instead; click still finds it by its name.
        SoundButton soundButton = Btn<SoundButton>("SoundButton", mainMenu, null, b => b.OnClick);
        soundButton.iconImage = soundButton.GetComponent<Image>();
        // If a sprite is missing, Screen skips the image, because it prints only images that have
        // a sprite.
        soundButton.soundsOnSprite = Resources.Load<Sprite>("ui/sound-on");
        soundButton.soundsOffSprite = Resources.Load<Sprite>("ui/sound-off");

        CategoryChoiceController categoryChoiceController = categoryChoice.AddComponent<CategoryChoiceController>();
        CategoryChoiceAnimationsController categoryAnimations = categoryChoice.AddComponent<CategoryChoiceAnimationsController>();
        categoryAnimations.HeadingButtonContainer = Anim("HeadingButtonContainer", categoryChoice).gameObject;
        categoryAnimations.Category1Container = Anim("Category1Container", categoryChoice).gameObject;
        categoryAnimations.Category2Container = Anim("Category2Container", categoryChoice).gameObject;
        categoryAnimations.Category3Container = Anim("Category3Container", categoryChoice).gameObject;
        categoryChoiceController.CategoryChoice = categoryChoice;
        categoryChoiceController.MixedLevelChoice = mixedLevelChoice;
        categoryChoiceController.MainMenu = mainMenu;
        categoryChoiceController.animationsController = categoryAnimations;
        Btn("BackButton", categoryAnimations.HeadingButtonContainer, "Back", categoryChoiceController.GoBack);
        // One button is made per category in GameDataManager, all named "CategoryButton" and all
        // under Category1Container. "click CategoryButton" therefore reaches only the first, while
        // clicking a category name matches each button by its label.
        foreach (Category category in Object.FindObjectOfType<GameDataManager>().categories)
        {
            // The category id is set on the returned CategoryButton script, not on the Button.
            Btn<CategoryButton>("CategoryButton", categoryAnimations.Category1Container, category.name, b => b.HandleClick).CategoryId = category.id;
        }

        MixedLevelChoiceController levelChoiceController = mixedLevelChoice.AddComponent<MixedLevelChoiceController>();
        MixedLevelChoiceAnimationsController levelAnimations = mixedLevelChoice.AddComponent<MixedLevelChoiceAnimationsController>();
        levelAnimations.LogoImage = Anim("LogoImage", mixedLevelChoice).gameObject;
        levelAnimations.HeadingButtonContainer = Anim("HeadingButtonContainer", mixedLevelChoice).gameObject;
        levelChoiceController.MixedLevelChoice = mixedLevelChoice;
        levelChoiceController.MainMenu = mainMenu;
        levelChoiceController.LogoImage = levelAnimations.LogoImage;
        levelChoiceController.CategoryImage = Add<Image>("CategoryImage", mixedLevelChoice);
        levelChoiceController.CategoryPointsContainerImage = Add<Image>("CategoryPointsContainer", mixedLevelChoice);
        levelChoiceController.CategoryPointsText = Label("CategoryPoints", mixedLevelChoice);
        levelChoiceController.levelButtonParent = Obj("Levels", mixedLevelChoice).transform;
        levelChoiceController.animationsController = levelAnimations;
        Btn("BackButton", levelAnimations.HeadingButtonContainer, "Back", levelChoiceController.GoBack);
        // The level button template is named "LevelButton" and is an inactive child of the pool
        // object.
        levelChoiceController.levelButtonObjectPool = Pool("LevelButtonPool", mixedLevelChoice, "LevelButton");
        GameObject levelButtonPrefab = levelChoiceController.levelButtonObjectPool.prefab;
        levelButtonPrefab.AddComponent<Animator>();
        MixedLevelButton levelButton = levelButtonPrefab.AddComponent<MixedLevelButton>();
        levelButton.button = levelButtonPrefab;
        levelButton.buttonImage = levelButtonPrefab.AddComponent<Image>();
        // The Button's click listener is bound to the template's own MixedLevelButton.
        levelButtonPrefab.AddComponent<Button>().onClick.AddListener(levelButton.HandleClick);
        // The Name and Unlocked labels are child objects of the template.
        levelButton.nameText = Label("Name", levelButtonPrefab);
        levelButton.unlockedText = Label("Unlocked", levelButtonPrefab);

        ImageLevelChoiceController imageLevelChoiceController = imageLevelChoice.AddComponent<ImageLevelChoiceController>();
        imageLevelChoiceController.headingText = Label("Heading", imageLevelChoice);
        imageLevelChoiceController.imageLevelButtonParent = Obj("ImageLevels", imageLevelChoice).transform;
        imageLevelChoiceController.imageLevelButtonObjectPool = Pool("ImageLevelButtonPool", imageLevelChoice, "ImageLevelButton");
        GameObject imageLevelButtonPrefab = imageLevelChoiceController.imageLevelButtonObjectPool.prefab;
        ImageLevelButton imageLevelButton = imageLevelButtonPrefab.AddComponent<ImageLevelButton>();
        imageLevelButton.buttonImage = imageLevelButtonPrefab.AddComponent<Image>();
        // As with level buttons, the image-level template's Button calls OnClick on its own
        // ImageLevelButton.
        imageLevelButtonPrefab.AddComponent<Button>().onClick.AddListener(imageLevelButton.OnClick);

        shop.AddComponent<Animator>();
        // The four shop labels are filled by the shop controller; the buy buttons below carry
        // fixed labels that click can match.
        shopController.CreditsLabelText = Label("Credits", shop);
        shopController.NoAdsPriceText = Label("NoAdsPrice", shop);
        shopController.Credits200PriceText = Label("Credits200Price", shop);
        shopController.Credits800PriceText = Label("Credits800Price", shop);
        Btn("Buy no ads", shop, "Buy no ads", shopController.BuyNoAds);
        Btn("Buy 200 credits", shop, "Buy 200 credits", shopController.BuyCredits200);
        Btn("Buy 800 credits", shop, "Buy 800 credits", shopController.BuyCredits800);
        Btn("Restore purchases", shop, "Restore purchases", shopController.RestorePurchases);
        Btn("Close", shop, "Close", shopController.Hide);

        // These panels are hidden last, after all children and references exist, so only MainMenu
        // shows at start.
        categoryChoice.SetActive(false);
        mixedLevelChoice.SetActive(false);
        imageLevelChoice.SetActive(false);
        shop.SetActive(false);
    }
}
