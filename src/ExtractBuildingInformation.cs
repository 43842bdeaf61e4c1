/*
 * Loads text data for the game and pulls substrings out of it. Whole files can come in as one
 * string (from a stream) or as a line array (from a path), and pieces can be extracted by a regex
 * capture group or by start and end tags.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using System.IO;

public class ExtractBuildingInformation
{

    public ExtractBuildingInformation()
    {
    
    }

    public void readFromFile(ref string line, Stream file)
    {
        StreamReader file1 = new StreamReader(file);
        line = file1.ReadToEnd();

        file1.Close();
    }

    public void readFileByLine(ref string[] lines, string txtFile)
    {
            lines = System.IO.File.ReadAllLines(txtFile);
    }

    /// <summary>
    /// Only the first match's first capture group is used, so the pattern needs a group; if nothing
    /// matches, matchString keeps its previous value.
    /// </summary>
    public void getMatch(string line, string pattern, ref string matchString)
    {
        Match match;
        

        Regex reg = new Regex(pattern);
        match = reg.Match(line);
        if (match.Success)
        {
            // note this only returns the first match, the first matched word
            matchString = match.Groups[1].Value;
        }

    }

    /// <summary>
    /// The result runs from tagStart up to, but not including, tagEnd, with tagStart removed. For
    /// example, "&lt;a&gt;xyz&lt;/a&gt;" with "&lt;a&gt;" and "&lt;/a&gt;" gives start 0, end 6,
    /// Substring "&lt;a&gt;xyz", then "xyz".
    /// </summary>
    public void QueryPortion(string line, string tagStart, string tagEnd, ref string matchString)
    {
        int startIndex = line.IndexOf(tagStart);
        int endIndex = line.IndexOf(tagEnd);
        int totIndex = endIndex - startIndex;

        matchString = line.Substring(startIndex,totIndex).Replace(tagStart, null);
    }
}
