/*
 * Each test here starts the game on the fresh data folder that GameTest's constructor creates,
 * then drives the main menu, level list, category screens and save file through text commands.
 * Assertions read the reported lines (sounds, ads, scenes, addresses) and the screen text that
 * Start and Do return. Several tests change GameDataManager fields between two calls to Start;
 * they rely on the second Start reading back what the first one saved in the same folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartLoadsTheDataAndShowsTheMenuWithTheBanner()
    {
        string screen = Start();

        Assert.Contains("[ad] banner", screen);
        Assert.Contains("Play: Play", screen);
        // The "general" category holds the three levels in this order, and the order matters
        // because level unlocks follow it.
        Assert.Equal(new[] { "ancient", "medieval", "modern" }, Data.GetCategory("general").categories.Select(c => c.id));
        // All 21 loaded questions are counted, across the five answer types checked next.
        Assert.Equal(21, Data.questions.Count);
        Assert.Equal(new[] { "abcd", "arrangeevents", "keyboard", "pickearliest", "truefalse" },
            Data.questions.Select(q => q.answerType).Distinct().OrderBy(t => t));
    }

    [Fact]
    public void PlayShowsTheLevelsLockedUntilTheTopicHasTheirPoints()
    {
        Start();
        string screen = Do("click Play");

        // A fresh save starts with zero points, so only the first level is open.
        Assert.Contains("POINTS SCORED: 0", screen);
        Assert.Contains("Name: Ancient Thinkers\nUnlocked: unlocked", screen);
        Assert.Contains("Unlocked: 30 points to unlock", screen);
        Assert.Contains("Unlocked: 60 points to unlock", screen);

        // Going back and reopening Play rebuilds the list, so the new 30 points show there. The
        // second level needs 30 and opens; the third needs 60, so it still lacks 60 − 30 = 30.
        Data.categoryPoints["general"] = 30;
        screen = Do("click BackButton", "click Play");
        Assert.Contains("POINTS SCORED: 30", screen);
        Assert.Contains("Name: Medieval Minds\nUnlocked: unlocked", screen);
        Assert.Contains("Unlocked: 30 points to unlock", screen);
    }

    [Fact]
    public void ALockedLevelPlaysTheLockedSoundAndAnUnlockedOneStartsARound()
    {
        Start();
        Do("click Play");

        string screen = Do("click Medieval Minds");
        Assert.Contains("[sound] menu-locked", screen);
        // A locked level only plays its sound and loads no scene.
        Assert.DoesNotContain("[scene]", screen);

        Assert.Contains("[scene] GameScene", Do("click Ancient Thinkers"));
    }

    [Fact]
    public void BackAndEscapeReturnToTheMainMenuAndEscapeThereQuits()
    {
        Start();
        Do("click Play");
        Assert.Contains("Play: Play", Do("click BackButton"));
        Do("click Play");
        // Escape from the level list goes back one screen and does not quit.
        string screen = Do("key escape");
        Assert.Contains("Play: Play", screen);
        Assert.DoesNotContain("[quit]", screen);

        // Escape on the main menu itself asks the engine to quit.
        Assert.Contains("[quit]", Do("key escape"));
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void RateAndMoreQuizzesOpenStoreAddresses()
    {
        Start();

        Assert.Contains("[url] market://details?id=", Do("click Rate"));
        Assert.Contains("[url] market://search?q=", Do("click More quizzes"));
    }

    [Fact]
    public void TheSoundButtonSilencesTheSoundsUntilClickedAgain()
    {
        Start();

        string screen = Do("click SoundButton");
        // When sound is off, the button shows the off sprite and clicks report no sound. The click
        // that turns sound back on already plays the click sound.
        Assert.Contains("SoundButton: [ui/sound-off]", screen);
        Assert.DoesNotContain("[sound]", Do("click Rate"));
        Assert.Contains("[sound] menu-click", Do("click SoundButton"));
        Assert.Contains("[sound] menu-click", Do("click Rate"));
    }

    [Fact]
    public void ATopicInCategoryChoiceOpensItsLevelList()
    {
        Start();
        Assert.Contains("CategoryButton: Philosophy", Do("open CategoryChoice"));

        string screen = Do("click Philosophy");
        Assert.Contains("Name: Ancient Thinkers", screen);
        Assert.DoesNotContain("CategoryButton", screen);
    }

    [Fact]
    public void ImageLevelChoiceShowsAButtonPerImageQuestionOfTheLevel()
    {
        Start();
        // The command opens the image screen for the "medieval" level. It shows one button per
        // image question of that level, in this order.
        string screen = Do("open ImageLevelChoice medieval");

        Assert.Contains("Heading: Medieval Minds", screen);
        Assert.Equal(new[] { "ockham", "aquinas", "augustine" }.Select(n => "ImageLevelButton: [philosophers/" + n + "]"),
            screen.Split('\n').Where(l => l.StartsWith("ImageLevelButton")));
    }

    [Fact]
    public void SavedProgressIsLoadedOnTheNextStartAndNoBannerShowsWithoutAds()
    {
        Start();
        Data.categoryPoints["general"] = 40;
        Data.categoryQuestionsAsked["ancient"] = new List<string> { "text-tf-1" };
        Data.credits = 7;
        Data.showAds = false;
        Data.SaveUserData();

        // The second Start reuses the same data folder, so points, asked questions and credits
        // come back from the save. Because showAds was false, no banner line is reported.
        string screen = Start();
        Assert.Equal(40, Data.categoryPoints["general"]);
        Assert.Equal(new[] { "text-tf-1" }, Data.categoryQuestionsAsked["ancient"]);
        Assert.Equal(7, Data.credits);
        Assert.DoesNotContain("[ad]", screen);
    }

    [Fact]
    public void TheSaveBinderRefusesAForeignType()
    {
        // A save file holding a System.Version instead of the game's own data must make Start
        // throw SerializationException when it loads the file.
        using (FileStream file = File.Create(Application.persistentDataPath + "/userData.dat"))
        {
            new BinaryFormatter().Serialize(file, new System.Version(1, 0));
        }

        Assert.Throws<SerializationException>(() => Start());
    }

    [Fact]
    public void CategoriesAreFoundAtAnyDepthAndLevelsKnowTheirTopic()
    {
        Start();

        Assert.Equal("Medieval Minds", Data.GetCategory("medieval").name);
        // An unknown id returns null rather than throwing.
        Assert.Null(Data.GetCategory("renaissance"));
        Assert.Equal("general", Data.GetParentCategory(Data.GetCategory("modern")).id);
        // A top-level category has no parent.
        Assert.Null(Data.GetParentCategory(Data.GetCategory("general")));
    }
}
