/*
 * Maps string ids to localised text: AddEntry fills it while a locale file is parsed, keeping the
 * first text for an id and only logging later duplicates, and GetLocalisedText reads it back.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalisationDataCache
{
    private Dictionary<string, string> cacheDictionary = new Dictionary<string, string>();
    
    public LocalisationDataCache()
    {
    }
    
    public string GetLocalisedText(string zStringId)
    {
        if (cacheDictionary.ContainsKey(zStringId))
        {
            return cacheDictionary[zStringId];
        }
        
        Debug.LogWarning("Localised string not found in cache: id=" + zStringId);
        
        // A missing id gives a marked placeholder with no space before the suffix, e.g. id MENU
        // gives "!#! MENUNOT FOUND !#!".
        return LocalisationHelper.PackLocalisationFailMessage(zStringId + "NOT FOUND");
    }
    
    public void AddEntry(string zStringId, string zLocalisedText)
    {
        if (cacheDictionary.ContainsKey(zStringId))
        {
            Debug.LogWarning("Duplicate found when caching localised text: id=" + zStringId + " text=" + zLocalisedText);
            return;
        }
        
        cacheDictionary.Add(zStringId, zLocalisedText);
    }
}
