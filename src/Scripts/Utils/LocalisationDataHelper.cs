/*
 * Turns a tab-separated locale file into cache entries: LoadDataIntoCache fetches the file text,
 * skips its first line as headers, and passes every other line to LoadLineIntoCache.
 * LoadLineIntoCache keeps only two-column lines and cleans the text before adding it to the cache.
 * Quote unwrapping applies to every line when the flag text appears anywhere in the file, and {n}
 * markers become newlines after that step.
 */
using System;
using System.Collections.Generic;
using System.IO;

public static class LocalisationDataHelper
{
    //Excel inserts escaped quote marks into csv files surrounding values that it detects to have a comma in them.
    //If it finds a " in the string it will add an extra " to it to show it was escaped.
    private const string SINGLE_QUOTE_MARK = "\"";
    private const string DOUBLE_QUOTE_MARK = "\"\"";
    
        
    public const string EXCEL_OUTPUT_FLAG_ID = "#exceloutput";
    /// <summary>
    /// Yields lines lazily, empty ones included; the reader is disposed when enumeration finishes
    /// or the loop is left early.
    /// </summary>
    public static IEnumerable<string> ReadLines(string zDataFileContents) {
        using (StringReader reader = new StringReader(zDataFileContents)) {
            string line;
            while ((line = reader.ReadLine()) != null) {
                yield return line;
            }
        }
    }

    private static char[] lineSeparators = new char[] { '\r', '\n' };
    
    public static string[] SplitRawDataIntoLines(string zDataFileContents)
    {
        return zDataFileContents.Split(lineSeparators, StringSplitOptions.RemoveEmptyEntries);
    }
    
    private static char[] columnSeparators = new char[] { '\t' };

    public static string[] SplitLineIntoColumnEntries(string zLineContents)
    {
        return zLineContents.Split(columnSeparators);
    }
    
    public static bool CheckIfLineDataEntriesAreValid(string[] zLineEntries)
    {
        // A text containing a tab splits into three or more entries and an empty line into one, so
        // both are rejected here.
        if (zLineEntries.Length != 2 ) //string id + localised text
        {
            return false;
        }
        
        return true;
    }
    
    public static void LoadDataIntoCache(LocaleCode zLocaleToLoad, LocalisationDataCache zCacheToPopulate, bool zAllowDebugPreview = false)
    {
        string fileString = LocalisationLoadingHelper.LoadDataFileForLocale(zLocaleToLoad, zAllowDebugPreview);

        if (fileString == null)
        {
            return;
        }
        
        bool shouldPerformQuoteRemoval = fileString.Contains(EXCEL_OUTPUT_FLAG_ID);
        
        int lineNumber = 0;
        foreach (string line in ReadLines(fileString))
        {
            //ignore the first line - column headers.
            
            if (lineNumber > 0)
            {
                LoadLineIntoCache(line, zCacheToPopulate, shouldPerformQuoteRemoval);
            }
            
            lineNumber++;
        }
    }
    
    private static void LoadLineIntoCache(string zLine, LocalisationDataCache zCacheToPopulate, bool zShouldPerformQuoteRemoval)
    {
        string[] lineContents = SplitLineIntoColumnEntries(zLine);
        
        if(CheckIfLineDataEntriesAreValid(lineContents))
        {
            string stringId = lineContents[0];
            
            string localisedText = PostLoadProcessLocalisedText(lineContents[1], zShouldPerformQuoteRemoval);
            
            zCacheToPopulate.AddEntry(stringId, localisedText);
        }
        else
        {
            // Invalid lines are logged and skipped; loading continues with the next line.
            UnityEngine.Debug.LogWarning("Invalid line found in localisation file: " + zLine);
        }
    }
    
    private static string PostLoadProcessLocalisedText(string zLocalisedText, bool zShouldPerformQuoteRemoval)
    {
        string processedText = zLocalisedText;
        
        if (zShouldPerformQuoteRemoval)
        {
            processedText = PerformQuoteRemoval(zLocalisedText);
        }
        
        processedText = processedText.Replace("{n}", "\n"); //once the quotemarks are removed the newlines can be processed.
        
        return processedText;
    }
    
    private static string PerformQuoteRemoval(string zLocalisedText)
    {
        string quotesRemoved = zLocalisedText;
        
        // Length over 1 stops a lone quote mark from counting as both opener and closer; a bare
        // pair of quote marks becomes an empty string.
        if(quotesRemoved.Length > 1 && quotesRemoved.StartsWith(SINGLE_QUOTE_MARK) && quotesRemoved.EndsWith(SINGLE_QUOTE_MARK))
        {
            quotesRemoved = quotesRemoved.Substring(1, quotesRemoved.Length-2);
            
            // Example: the cell "Say ""hi""" loses its outer marks to give Say ""hi"", then the
            // doubled marks collapse to Say "hi"; doubled marks in a cell without outer quotes are
            // left as they are.
            quotesRemoved = quotesRemoved.Replace(DOUBLE_QUOTE_MARK, SINGLE_QUOTE_MARK); //Replace any intentional quote marks used when localising, but weren't surrounding the whole string.
        }
        
        return quotesRemoved;
    }
}
