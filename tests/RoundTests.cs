/*
 * These tests play rounds through the GameTest helpers: StartRound, which can filter the questions
 * by answer type, Answer and PlayRound. They check scoring, retries, level unlocks, the per-level
 * record of asked questions, the drag and keyboard panels, and how often interstitial ads appear.
 * Points are worth 10 per right answer, and the results screen differs depending on whether the
 * round reached the next level's threshold.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class RoundTests : GameTest
{
    [Fact]
    public void ARoundPlayedRightUnlocksTheNextLevelAndItsPointsAreSaved()
    {
        StartRound();

        string screen = PlayRound();
        // Ten questions all answered right give 10 × 10 = 100 of 100. That is past the 30 needed,
        // so the next level unlocks and the screen offers Next instead of Menu.
        Assert.Contains("RoundScore: Score:  100 / 100", screen);
        Assert.Contains("Medieval Minds unlocked!", screen);
        Assert.DoesNotContain("Menu", screen);
        screen = Do("click Next");
        Assert.Contains("[sound] win", screen);
        Assert.Contains("LevelName: Medieval Minds", screen);
        screen = Do("click Menu");
        Assert.Contains("POINTS SCORED: 100", screen);
        Assert.Contains("Name: Medieval Minds\nUnlocked: unlocked", screen);

        // Restarting reads the saved 100 points back.
        Start();
        Assert.Contains("POINTS SCORED: 100", Do("click Play"));
    }

    [Fact]
    public void AWrongAnswerMayBeRetriedOnceAndARightOneScoresTenPoints()
    {
        // Only true/false questions remain, so the round has three of them.
        StartRound("truefalse");
        string question = Game.Screen();

        string screen = Answer(false);
        Assert.Contains("Result: Wrong!", screen);
        Assert.Contains("Retry: Retry", screen);
        Do("click Retry");
        // Retry restores the exact same question screen.
        Assert.Equal(question, Game.Screen());
        screen = Answer(false);
        Assert.Contains("Result: Wrong!", screen);
        // After the second wrong answer, Retry is no longer offered.
        Assert.DoesNotContain("Retry", screen);

        Do("click Next question");
        screen = Answer(true);
        Assert.Contains("QuestionIndex: Question 2/3", screen);
        Assert.Contains("Points: +10 points", screen);
        Assert.Contains("RoundScore: 10", screen);
    }

    [Fact]
    public void ARoundShortOfTheNextLevelSaysHowManyPointsAreMissingAndCanBePlayedAgain()
    {
        StartRound("truefalse");
        Answer(true);
        Do("click Next question");
        Answer(false);
        Do("click Next question");
        Answer(false);

        string screen = Do("click Finish round");
        // One right answer out of three scores 10 of 3 × 10 = 30. Medieval Minds needs 30, so 30 −
        // 10 = 20 points are missing. The 10 earned still go to the topic.
        Assert.Contains("RoundScore: Score:  10 / 30", screen);
        Assert.Contains("NextLevel: 20 more points to unlock Medieval Minds", screen);
        Assert.Equal(10, Data.categoryPoints["general"]);
        Assert.Contains("Menu: Menu", screen);
        Assert.Contains("QuestionIndex: Question 1/3", Do("click Play again") + Answer(true));
    }

    [Fact]
    public void TheQuestionSetSkipsAskedQuestionsUntilTooFewRemain()
    {
        Start();
        // With two ids already recorded, the round's ten questions are added to them, giving 12
        // distinct ids. With three recorded, the test expects only 10, as many as a round asks.
        Data.categoryQuestionsAsked["ancient"] = new() { "text-tf-1", "text-tf-2" };
        Do("click Play", "click Ancient Thinkers");
        Assert.Equal(12, Data.categoryQuestionsAsked["ancient"].Distinct().Count());

        Start();
        Data.categoryQuestionsAsked["ancient"] = new() { "text-tf-1", "text-tf-2", "pick-1" };
        Do("click Play", "click Ancient Thinkers");
        Assert.Equal(10, Data.categoryQuestionsAsked["ancient"].Distinct().Count());
    }

    [Fact]
    public void ArrangedEventsAreCheckedWhenEveryPlaceHoldsATile()
    {
        StartRound("arrangeevents");
        ArrangeEventsController arrange = Find<ArrangeEventsController>();
        ArrangeEventsAnswerButton tile = arrange.AnswerButtons[0];
        tile.OnPointerDown(new PointerEventData());
        // Dragging 2000 units to the right and releasing there drops the tile onto no place, so
        // every place stays empty.
        tile.OnDrag(new PointerEventData { delta = new Vector2(2000, 0) });
        tile.OnPointerUp(new PointerEventData());
        Assert.All(arrange.AnswerPlaces, p => Assert.Null(p.GetAnswerButtonFilled()));

        Assert.Contains("Result: Correct!", Answer(true));
        Do("click Next question");
        Assert.Contains("Result: Wrong!", Answer(false));
    }

    [Fact]
    public void TheKeyboardGivesALetterBackAndChecksTheWordWhenTheSlotsAreFull()
    {
        StartRound("keyboard");
        string letter = Find<AnswerKeyboardController>().AvailableButtons[0].buttonText.text;

        // Clicking a key moves its letter into the first slot and shows the key as off. Clicking
        // that slot gives the letter back and clears the slot.
        Assert.Contains("Letter1: " + letter + " (off)", Do("click Letter1"));
        string screen = Do("click Slot1");
        Assert.Contains("Letter1: " + letter + "\n", screen);
        Assert.DoesNotContain("Slot1:", screen);

        Assert.Contains("Result: Correct!", Answer(true));
        Do("click Next question");
        Assert.Contains("Result: Wrong!", Answer(false));
    }

    [Fact]
    public void AnInterstitialShowsAtMostEveryThirdCall()
    {
        Start();
        AdManager adManager = Find<AdManager>();

        string[] shown = Enumerable.Range(0, 6).Select(i =>
        {
            adManager.ShowInterstitial();
            return Do("click Rate");
        }).ToArray();
        // Over six calls, the ad is reported only after the third and the sixth, so a call shows
        // an ad only when two have passed since the last one shown.
        Assert.Equal(new[] { false, false, true, false, false, true }, shown.Select(s => s.Contains("[ad] interstitial")));
    }
}
