/*
 * Per-category on/off switches for logging. Awake makes this the static instance and builds a
 * lowercase-keyed dictionary from three built-in defaults overlaid by editor-set categories. It
 * then registers one boolean cheat toggle per entry, so categories can be flipped at runtime.
 * IsLogAllowed looks up a category without regard to case. An unknown category is added as enabled
 * and gets its own cheat registered, so the first log in a new category creates its switch.
 */
using UnityEngine;
using System.Collections.Generic;

public class LogSelectionList : MonoBehaviour
{
    private static LogSelectionList instance;

    [System.Serializable]
    public class CategoryKey
    {
        public string category;
        public bool enabled;

        public CategoryKey(string zCategory, bool zEnabled)
        {
            category = zCategory;
            enabled = zEnabled;
        }

        public void RegisterCheat()
        {
            StaticCheatObject.RegisterBooleanToggleCheat("LoggerCategories/" + category, SetEnabled, GetEnabled, KeyCode.None);
        }

        public void DeregisterCheat()
        {
            StaticCheatObject.DeregisterCheat("LoggerCategories/" + category);
        }

        void SetEnabled(bool zValue)
        {
            enabled = zValue;
        }

        bool GetEnabled()
        {
            return enabled;
        }
    }

    private List<CategoryKey> defaultCategories = new List<CategoryKey>()
    { 
        new CategoryKey("uncategorised", true), 
        new CategoryKey("debug", true), 
        new CategoryKey("info", true)
    };

    [SerializeField]
    private List<CategoryKey> editorCategories = new List<CategoryKey>();
	/// <summary>
	/// Unity's serializer does not store Dictionary fields, which is why RefreshDictionary rebuilds
	/// this on each Awake.
	/// </summary>
	[SerializeField]
    private Dictionary<string, CategoryKey> dictionary = new Dictionary<string, CategoryKey>();

    public List<CategoryKey> EditorCategories { get { return editorCategories; } }

    void Awake()
    {
        instance = this;
        RefreshDictionary();
        RegisterCheats();
    }

    public void RefreshDictionary()
    {
        dictionary.Clear();

        foreach (CategoryKey category in defaultCategories)
        {
            string lower = category.category.ToLower();
            // Defaults are copied, so toggling a dictionary entry never changes defaultCategories.
            // They are keyed by their original names, which for these three are already lowercase.
            dictionary.Add(category.category, new CategoryKey(lower, category.enabled));
        }

        foreach (CategoryKey category in editorCategories)
        {
            // Editor entries are lowered in place and stored by reference, so a cheat toggle
            // changes the serialized editor list itself.
            category.category = category.category.ToLower();
            string lower = category.category.ToLower();
            if (dictionary.ContainsKey(lower)) // allow editor to override defaults
            {
                // An editor entry named like a default replaces it. For example, an editor entry
                // "Debug" set to false turns "debug" off.
                dictionary[lower] = category;
            }
            else
            {
                dictionary.Add(lower, category);
            }
        }
        
    }

    public static bool IsLogAllowed(string logCategory = null)
    {
        if (instance == null) return true;
        // A null category falls back to the first default, "uncategorised".
        if (logCategory == null) logCategory = instance.defaultCategories[0].category;
        string lower = logCategory.ToLower();
        if (instance.dictionary.ContainsKey(lower)) return instance.dictionary[lower].enabled; // allow editor to overwrite defaults


        // A new category is stored before its cheat is registered, so later calls for it hit the
        // lookup above.
        CategoryKey category = new CategoryKey(lower, true);
        instance.dictionary.Add(lower, category);
        category.RegisterCheat();
        return true;

    }


    void DeregisterCheats()
    {
        foreach(CategoryKey dictionaryObject in dictionary.Values)
        {
            dictionaryObject.DeregisterCheat();
        }
    }

    void RegisterCheats()
    {
        foreach (CategoryKey dictionaryObject in dictionary.Values)
        {
            dictionaryObject.RegisterCheat(); 
        }
    }

}
