using System;
using System.IO;
using System.Linq;
using Purchasing;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does, on a fresh data folder, and reads what it reports and shows.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        NewDataFolder();
        Console.SetOut(output);
        Store.AcceptPurchases(false);
    }

    protected static void NewDataFolder()
    {
        Environment.SetEnvironmentVariable("QUIZ_DATA_DIR", Directory.CreateTempSubdirectory().FullName);
    }

    protected string Start()
    {
        output.GetStringBuilder().Clear();
        Game.Start();
        return output + Game.Screen();
    }

    /// <summary>
    /// What a command reports, then the screen.
    /// </summary>
    protected string Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            Game.Command(command);
        }
        return output + Game.Screen();
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static GameDataManager Data
    {
        get { return Find<GameDataManager>(); }
    }

    /// <summary>
    /// Starts a round of the first level holding only questions of this answerType.
    /// </summary>
    protected string StartRound(string answerType = null)
    {
        Start();
        if (answerType != null)
        {
            Data.questions.RemoveAll(q => q.answerType != answerType);
        }
        return Do("click Play", "click Ancient Thinkers");
    }

    /// <summary>
    /// Answers the question shown, right or wrong, on whichever panel shows it.
    /// </summary>
    protected string Answer(bool right)
    {
        if (Find<ABCDController>() != null)
        {
            return Do("click " + Find<ABCDController>().AnswerButtons.First(b => b.gameObject.activeSelf && b.IsCorrect() == right).gameObject.name);
        }
        if (Find<TrueFalseController>() != null)
        {
            bool correct = (bool)Shown(Find<TrueFalseController>().QuestionText).answer.properties["correctAnswer"];
            return Do(correct == right ? "click True" : "click False");
        }
        if (Find<ArrangeEventsController>() != null)
        {
            string[] tiles = Find<ArrangeEventsController>().AnswerButtons.Select(b => b.GetAnswerText()).ToArray();
            Question question = Data.questions.First(q => q.answerType == "arrangeevents" && tiles.Contains(q.answer.properties["event1"]));
            int[] order = right ? new[] { 1, 2, 3, 4 } : new[] { 4, 3, 2, 1 };
            return Do(order.Select((e, i) => "drag " + question.answer.properties["event" + e] + " Place" + (i + 1)).ToArray());
        }
        string word = ((string)Shown(Find<AnswerKeyboardController>().QuestionText).answer.properties["correctAnswer"]).ToUpper().Replace(" ", "");
        return Do((right ? word : new string(word.Reverse().ToArray())).Select(c => "click " + c).ToArray());
    }

    static Question Shown(Text questionText)
    {
        return Data.questions.First(q => q.properties.ContainsKey("question") && (string)q.properties["question"] == questionText.text);
    }

    /// <summary>
    /// Answers every question of the round right and finishes it.
    /// </summary>
    protected string PlayRound()
    {
        string screen = "";
        while (!screen.Contains("Finish round"))
        {
            screen = Answer(true);
            Assert.Contains("Correct!", screen);
            if (!screen.Contains("Finish round"))
            {
                Do("click Next question");
            }
        }
        return Do("click Finish round");
    }
}
