/*
 * Persistent hub for game content, player progress and values handed between scenes. On Awake it
 * sets defaults, reads categories and seven question files from StreamingAssets into one flat
 * Question list, and then restores saved user data from a binary file in persistentDataPath. Other
 * screens read categoryPoints, credits and showAds directly and call SaveUserData after changing
 * them. getProperty and setProperty hold in-memory values, such as the chosen game mode and
 * category, that live only for the current run. Category lookups walk the nested category tree by
 * id.
 */
using System;


using System.Collections.Generic;

using UnityEngine;

using System.Runtime.Serialization;

using System.Runtime.Serialization.Formatters.Binary;

using System.IO;

public class GameDataManager : MonoBehaviour
{

    public Category[] categories;
    public List<Question> questions;

    /// <summary>
    /// Points per category id; GetProgressOverall sums these values.
    /// </summary>
    public Dictionary<string, int> categoryPoints;
    public Dictionary<string, List<string>> categoryQuestionsAsked;

    public int credits;
    public bool showAds;
    public int showRatePopupCounter;

    /// <summary>
    /// In-memory key/value store shared across scenes, because this object is never destroyed; it
    /// is not written to the user file.
    /// </summary>
    private Dictionary<string, object> currentGameplayProperties;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        currentGameplayProperties = new Dictionary<string, object>();
        currentGameplayProperties.Add("backFromGame", false);

        // Defaults are set before LoadUserData so that values missing from the saved file keep
        // them.
        showAds = true;
        showRatePopupCounter = 2;
        LoadGameData();
        LoadUserData();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Returns null both for a key that was never set and for one explicitly set to null, so
    /// callers clear an entry by setting it to null.
    /// </summary>
    public object getProperty(string key)
    {
        if (currentGameplayProperties == null)
        {
            return null;
        }
        if (!currentGameplayProperties.ContainsKey(key))
        {
            return null;
        }
        return currentGameplayProperties[key];
    }

    /// <summary>
    /// Adds the key or overwrites its value; null is stored as a value and reads back the same as a
    /// missing key.
    /// </summary>
    public void setProperty(string key, object value)
    {
        if (currentGameplayProperties == null)
        {
            currentGameplayProperties = new Dictionary<string, object>();
        }
        if (currentGameplayProperties.ContainsKey(key))
        {
            currentGameplayProperties[key] = value;
        }
        else
        {
            currentGameplayProperties.Add(key, value);
        }
    }

    #region FileManagement

    /// <summary>
    /// Content has to be loaded before user data, and both need StreamingAssets to hold every JSON
    /// file that is read.
    /// </summary>
    void LoadGameData()
    {
        LoadCategories();
        LoadQuestions();
    }

    void LoadUserData()
    {
        // Empty dictionaries and 100 credits are the fresh-install state, used when no file
        // exists.
        categoryPoints = new Dictionary<string, int>();
        categoryQuestionsAsked = new Dictionary<string, List<string>>();

        credits = 100;

        // The file path is built the same way here and in SaveUserData, so both use the same file.
        if (File.Exists(Application.persistentDataPath + "/userData.dat"))
        {
            UserData data;
            using (FileStream file = File.Open(Application.persistentDataPath + "/userData.dat", FileMode.Open))
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The binder limits which types deserialization will create; any other type in the
                // stream aborts the load with a SerializationException.
                bf.Binder = new UserDataBinder();
                data = (UserData)bf.Deserialize(file);
            }

            // Each saved field is applied only when it is not null, so a file written without a
            // field keeps the default for it.
            if (data.categoryPoints != null)
            {
                categoryPoints = data.categoryPoints;
            }

            if (data.categoryQuestionsAsked != null)
            {
                categoryQuestionsAsked = data.categoryQuestionsAsked;
            }

            if (data.credits != null)
            {
                credits = (int)data.credits;
            }

            if (data.showAds != null)
            {
                showAds = (bool)data.showAds;
            }

            if (data.showRatePopupCounter != null)
            {
                showRatePopupCounter = (int)data.showRatePopupCounter;
            }
        }
    }

    public void SaveUserData()
    {
        // File.Create truncates any existing file, so each save fully replaces the previous one.
        using (FileStream file = File.Create(Application.persistentDataPath + "/userData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            UserData data = new UserData();
            // The live dictionaries are assigned, not copied, so the file reflects their state at
            // the moment Serialize runs.
            data.categoryPoints = categoryPoints;
            data.categoryQuestionsAsked = categoryQuestionsAsked;
            data.credits = credits;
            data.showAds = showAds;
            data.showRatePopupCounter = showRatePopupCounter;
            bf.Serialize(file, data);
        }
    }

    /// <summary>
    /// Resolves each type named in the stream by assembly-qualified name. It returns the type only
    /// if it is UserData, a primitive, string, or a type from System.Collections.Generic in the
    /// core library that also holds object; anything else, or a name that does not resolve, throws.
    /// </summary>
    sealed class UserDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type != null && (type == typeof(UserData) || type.IsPrimitive || type == typeof(string)
                || (type.Namespace == "System.Collections.Generic" && type.Assembly == typeof(object).Assembly)))
            {
                return type;
            }
            throw new SerializationException("Unexpected type in user data: " + typeName);
        }
    }

    void LoadCategories()
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "categories.json");

        string jsonString = LoadJson(filePath);
        // Only the categories array is taken; any questions in this file are ignored, since
        // questions come from the per-type files.
        GameData gameData = UnityEngine.JsonUtility.FromJson<GameData>(jsonString);
        categories = gameData.categories;
    }

    /// <summary>
    /// The list is rebuilt from empty, and question order follows the order of the calls below and
    /// then the order inside each file.
    /// </summary>
    void LoadQuestions()
    {
        questions = new List<Question>();

        LoadTextABCDQuestions();
        LoadTextTrueFalseQuestions();

        LoadPickEarliestQuestions();
        LoadArrangeEventsQuestions();

        LoadImageGuessQuestions();
        LoadImageTextABCDQuestions();
        LoadImageTrueFalseQuestions();
    }

    /// <summary>
    /// Each loader below follows the same pattern: read the JSON, parse it into a typed list, then
    /// copy the shared fields and put the type-specific fields into string-keyed property
    /// dictionaries on a generic Question, so later code reads every kind of question the same way.
    /// This one stores "question" text plus "answers" and "correctAnswer".
    /// </summary>
    void LoadTextABCDQuestions()
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "textAbcdQuestions.json");

        string jsonString = LoadJson(filePath);

        TextABCDQuestionList questionList = UnityEngine.JsonUtility.FromJson<TextABCDQuestionList>(jsonString);

        // If the file has no questions array, questionList.questions is null and the foreach
        // throws, which stops the rest of Awake.
        foreach (TextABCDQuestion loadedQuestion in questionList.questions)
        {
            Question question = new Question();
            question.type = loadedQuestion.type;
            question.category = loadedQuestion.category;
            question.answerType = loadedQuestion.answerType;
            question.uuid = loadedQuestion.uuid;
            question.properties = new Dictionary<string, object>();

            question.properties.Add("question", loadedQuestion.question);

            question.answer = new Answer();
            question.answer.properties = new Dictionary<string, object>();
            question.answer.properties.Add("answers", loadedQuestion.answer.answers);
            question.answer.properties.Add("correctAnswer", loadedQuestion.answer.correctAnswer);

            questions.Add(question);
        }
    }

    /// <summary>
    /// True/false questions store only "question" and "correctAnswer", with no answers list.
    /// </summary>
    void LoadTextTrueFalseQuestions()
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "textTrueFalseQuestions.json");

        string jsonString = LoadJson(filePath);

        TextTrueFalseQuestionList questionList = UnityEngine.JsonUtility.FromJson<TextTrueFalseQuestionList>(jsonString);

        foreach (TextTrueFalseQuestion loadedQuestion in questionList.questions)
        {
            Question question = new Question();
            question.type = loadedQuestion.type;
            question.category = loadedQuestion.category;
            question.answerType = loadedQuestion.answerType;
            question.uuid = loadedQuestion.uuid;
            question.properties = new Dictionary<string, object>();

            question.properties.Add("question", loadedQuestion.question);

            question.answer = new Answer();
            question.answer.properties = new Dictionary<string, object>();
            question.answer.properties.Add("correctAnswer", loadedQuestion.answer.correctAnswer);

            questions.Add(question);
        }
    }

    /// <summary>
    /// These questions have no question text; properties is left empty, and the answer holds
    /// "event1", "event2" and "correctAnswer".
    /// </summary>
    void LoadPickEarliestQuestions()
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "pickEarliestQuestions.json");

        string jsonString = LoadJson(filePath);

        PickEarliestQuestionList questionList = UnityEngine.JsonUtility.FromJson<PickEarliestQuestionList>(jsonString);

        foreach (PickEarliestQuestion loadedQuestion in questionList.questions)
        {
            Question question = new Question();
            question.type = loadedQuestion.type;
            question.category = loadedQuestion.category;
            question.answerType = loadedQuestion.answerType;
            question.uuid = loadedQuestion.uuid;
            question.properties = new Dictionary<string, object>();

            question.answer = new Answer();
            question.answer.properties = new Dictionary<string, object>();
            question.answer.properties.Add("event1", loadedQuestion.answer.event1);
            question.answer.properties.Add("event2", loadedQuestion.answer.event2);
            question.answer.properties.Add("correctAnswer", loadedQuestion.answer.correctAnswer);

            questions.Add(question);
        }
    }

    /// <summary>
    /// The answer holds "event1" to "event4" and no "correctAnswer" key, so readers of this type
    /// must not look that key up.
    /// </summary>
    void LoadArrangeEventsQuestions()
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "arrangeEventsQuestions.json");

        string jsonString = LoadJson(filePath);

        ArrangeEventsQuestionList questionList = UnityEngine.JsonUtility.FromJson<ArrangeEventsQuestionList>(jsonString);

        foreach (ArrangeEventsQuestion loadedQuestion in questionList.questions)
        {
            Question question = new Question();
            question.type = loadedQuestion.type;
            question.category = loadedQuestion.category;
            question.answerType = loadedQuestion.answerType;
            question.uuid = loadedQuestion.uuid;
            question.properties = new Dictionary<string, object>();

            question.answer = new Answer();
            question.answer.properties = new Dictionary<string, object>();
            question.answer.properties.Add("event1", loadedQuestion.answer.event1);
            question.answer.properties.Add("event2", loadedQuestion.answer.event2);
            question.answer.properties.Add("event3", loadedQuestion.answer.event3);
            question.answer.properties.Add("event4", loadedQuestion.answer.event4);

            questions.Add(question);
        }
    }

    /// <summary>
    /// Adds an "image" property with the image reference as given in the JSON, next to the question
    /// text.
    /// </summary>
    void LoadImageGuessQuestions()
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "imageGuessQuestions.json");

        string jsonString = LoadJson(filePath);

        ImageGuessQuestionList questionList = UnityEngine.JsonUtility.FromJson<ImageGuessQuestionList>(jsonString);

        foreach (ImageGuessQuestion loadedQuestion in questionList.questions)
        {
            Question question = new Question();
            question.type = loadedQuestion.type;
            question.category = loadedQuestion.category;
            question.answerType = loadedQuestion.answerType;
            question.uuid = loadedQuestion.uuid;
            question.properties = new Dictionary<string, object>();

            question.properties.Add("question", loadedQuestion.question);
            question.properties.Add("image", loadedQuestion.image);

            question.answer = new Answer();
            question.answer.properties = new Dictionary<string, object>();
            question.answer.properties.Add("correctAnswer", loadedQuestion.answer.correctAnswer);

            questions.Add(question);
        }
    }

    /// <summary>
    /// Combines the image property with the four-answer layout: "answers" and "correctAnswer".
    /// </summary>
    void LoadImageTextABCDQuestions()
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "imageTextAbcdQuestions.json");

        string jsonString = LoadJson(filePath);

        ImageTextABCDQuestionList questionList = UnityEngine.JsonUtility.FromJson<ImageTextABCDQuestionList>(jsonString);

        foreach (ImageTextABCDQuestion loadedQuestion in questionList.questions)
        {
            Question question = new Question();
            question.type = loadedQuestion.type;
            question.category = loadedQuestion.category;
            question.answerType = loadedQuestion.answerType;
            question.uuid = loadedQuestion.uuid;
            question.properties = new Dictionary<string, object>();

            question.properties.Add("question", loadedQuestion.question);
            question.properties.Add("image", loadedQuestion.image);

            question.answer = new Answer();
            question.answer.properties = new Dictionary<string, object>();
            question.answer.properties.Add("answers", loadedQuestion.answer.answers);
            question.answer.properties.Add("correctAnswer", loadedQuestion.answer.correctAnswer);

            questions.Add(question);
        }
    }

    /// <summary>
    /// Same properties as the image-guess type: "question", "image" and "correctAnswer".
    /// </summary>
    void LoadImageTrueFalseQuestions()
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "imageTrueFalseQuestions.json");

        string jsonString = LoadJson(filePath);

        ImageTrueFalseQuestionList questionList = UnityEngine.JsonUtility.FromJson<ImageTrueFalseQuestionList>(jsonString);

        foreach (ImageTrueFalseQuestion loadedQuestion in questionList.questions)
        {
            Question question = new Question();
            question.type = loadedQuestion.type;
            question.category = loadedQuestion.category;
            question.answerType = loadedQuestion.answerType;
            question.uuid = loadedQuestion.uuid;
            question.properties = new Dictionary<string, object>();

            question.properties.Add("question", loadedQuestion.question);
            question.properties.Add("image", loadedQuestion.image);

            question.answer = new Answer();
            question.answer.properties = new Dictionary<string, object>();
            question.answer.properties.Add("correctAnswer", loadedQuestion.answer.correctAnswer);

            questions.Add(question);
        }
    }
    #endregion

    #region categories

    /// <summary>
    /// Searches the whole tree loaded from categories.json, starting at the top level.
    /// </summary>
    public Category GetCategory(string categoryId)
    {
        return GetCategory(categoryId, categories);
    }

    /// <summary>
    /// Depth-first search that returns the first category whose id matches, or null. A category's
    /// children are searched only when its own id does not match; for a tree general→[a→[b]],
    /// looking up "b" checks general, then a, then finds b.
    /// </summary>
    public Category GetCategory(string categoryId, Category[] categoriesToCheck)
    {
        foreach (Category category in categoriesToCheck)
        {
            if (category.id.Equals(categoryId))
            {
                return category;
            }
            else if (category.categories != null && category.categories.Length > 0)
            {
                Category subCategory = GetCategory(categoryId, category.categories);
                if (subCategory != null)
                {
                    return subCategory;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Uses the categories of whichever GameDataManager FindObjectOfType returns, not necessarily
    /// this instance's own field.
    /// </summary>
    public Category GetParentCategory(Category category)
    {
        GameDataManager dataManager = GameObject.FindObjectOfType<GameDataManager>();
        return GetParentCategory(category, dataManager.categories);
    }

    /// <summary>
    /// Returns the category in availableCategories that directly holds a child with the same id. If
    /// that child has children of its own, the search repeats one level down with the child list as
    /// candidate parents. A top-level category, or an id not found, gives null.
    /// </summary>
    public Category GetParentCategory(Category category, Category[] availableCategories)
    {
        foreach (Category childCategory in availableCategories)
        {
            if (childCategory.categories != null)
            {
                foreach (Category testCategory in childCategory.categories)
                {
                    if (testCategory.id.Equals(category.id))
                    {
                        return childCategory;
                    }
                    else if (testCategory.categories != null)
                    {
                        Category found = GetParentCategory(category, childCategory.categories);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
            }
        }
        return null;
    }
    #endregion

    #region useful stuff

    /// <summary>
    /// On Android, StreamingAssets is packed inside the APK and cannot be read with File, so it is
    /// fetched through WWW; the empty loop waits for isDone, so the call blocks until the text is
    /// ready. Other platforms read the file directly.
    /// </summary>
    string LoadJson(string filename)
    {
        string jsonText;
        if (Application.platform == RuntimePlatform.Android)
        {
            WWW reader = new WWW(filename);
            while (!reader.isDone)
            {
            }
            jsonText = reader.text;
        }
        else
        {
            jsonText = File.ReadAllText(filename);
        }
        return jsonText;
    }

    /// <summary>
    /// Static, so it can be called without an instance; the filename is relative to
    /// StreamingAssets, and Android again goes through a blocking WWW read.
    /// </summary>
    public static Texture2D LoadJPG(string filename)
    {
        Texture2D tex = null;
        string path = Path.Combine(Application.streamingAssetsPath, filename);
        if (Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(path);
            while (!www.isDone)
            {
            }
            tex = www.texture;
        }
        else
        {
            byte[] fileData = File.ReadAllBytes(path);
            // The 2×2 size is only a starting size for the texture.
            tex = new Texture2D(2, 2);
            tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
        }
        return tex;
    }

    /// <summary>
    /// Sum of all category points; for {a: 3, b: 5} it returns 8, and 0 when nothing has been
    /// scored.
    /// </summary>
    public int GetProgressOverall()
    {
        int overallProgress = 0;
        foreach (KeyValuePair<string, int> entry in categoryPoints)
        {
            overallProgress += entry.Value;
        }
        return overallProgress;
    }

    #endregion
}
