/*
 * Search flags that combine to say where to look, how to match text, which file kinds to leave out
 * and which folders to search.
 */
using System;

namespace Zaltenor.Mail
{
    /// <summary>
    /// Each option after Node is a single bit, so LookInBody | CaseSens gives 0x82.
    /// </summary>
    [Flags]
    public enum SearchOptions
    {
        /// <summary>
        /// Zero sets no option.
        /// </summary>
        Node = 0,
        LookInHeader  = 1,
        LookInBody    = 2,
        FindRecursively = 4,
        NotIncludeEml = 8,
        NotIncludeMsg = 0x10,
        NotIncludePst = 0x20,
        UseRegExp = 0x40,
        CaseSens = 0x80,
        WholeWord = 0x100,
        CurrentFolderOnly = 0x200,
        OpenCurrentFolder = 0x400,
        Subject = 0x800,
        FromDisplayName = 0x1000,

        // Names other parts of the program use for the same options.
        Header = LookInHeader, SearchBody = LookInHeader,
        Body = LookInBody, SearchTextNotCC = LookInBody,
        Recursive = FindRecursively, SearchSubFolders = FindRecursively,
        SearchEml = NotIncludeEml, SearchMSG = NotIncludeMsg, SearchPST = NotIncludePst,
        UseRegularExpress = UseRegExp,
        MatchCase = CaseSens, InvariantCase = CaseSens,
        WholeWorldOnly = WholeWord
    }
}
