/*
 * Filters and rewrites exported objects by the text held in each object's temporary file.
 * SearchObjects reads each readable object's text and drops objects of other types. It keeps those
 * that pass all (And) or any (Or) of the search terms, where each term either requires or forbids
 * its string, optionally together with the object's Modified flag. ReplaceObjects reads the same
 * text and applies the terms in order, collecting the rewritten text. Both poll an optional
 * BackgroundWorker and return null once cancellation is requested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using selsanex.NavObjectEditorLibrary.Overrides;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>
    /// One search term: the string, the comparison to use, and whether the text must contain it
    /// (true) or must not (false).
    /// </summary>
    public class SearchObject
    {
        public bool Contains { get; set; }
        public string SearchString { get; set; }
        public StringComparison StringComparison { get; set; }

        public SearchObject(bool contains, string searchString, StringComparison stringComparison)
        {
            Contains = contains;
            SearchString = searchString;
            StringComparison = stringComparison;
        }
    }

    public static class Searches
    {

        /// <summary>
        /// Extension that gives Contains a StringComparison by testing IndexOf for a hit at any
        /// position. For example, "Codeunit".Contains("UNIT", StringComparison.OrdinalIgnoreCase)
        /// is true.
        /// </summary>
        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            return source.IndexOf(toCheck, comp) >= 0;
        }

        /// <summary>
        /// Returns a new list of the matching objects. ModifiedTrue keeps only modified objects,
        /// ModifiedFalse keeps only unmodified ones, and NoProve ignores the flag. On cancellation
        /// it returns null, not a partial list.
        /// </summary>
        public static List<NavObject> SearchObjects(IEnumerable<NavObject> listNavObjects, IEnumerable<SearchObject> searchString,
            ModifiedStatus modified, Expression expr, NavObjectType objectType, BackgroundWorker bgw = null)
        {
            var selectedNavObjects = new List<NavObject>();
            bool inList;
            foreach (NavObject item in listNavObjects)
            {
                // Objects that are null, failed to read, or have no temp file are skipped before
                // the cancel check.
                if (item == null || item.ReadError || String.IsNullOrEmpty(item.TempFileName)) continue;
                // Checked once per object, so cancellation takes effect between file reads.
                if (bgw != null && bgw.CancellationPending) return null;
                // The file is read even for objects that the type test below then skips.
                string navobjectText = NavObjectTextExtractor.GetObjectTextFromFile(item.TempFileName);
                inList = false;

                // An objectType of 0 means any type. Any other value lets through only objects of
                // exactly that type.
                if ((item.Type != objectType) && (objectType != 0)) continue;

                switch (modified)
                {
                    case ModifiedStatus.ModifiedTrue:
                        switch (expr)
                        {
                            // And: every term must pass, and the loop stops at the first failure
                            // with inList false. Example: terms {contains "Customer"} and {not
                            // contains "TEMP"} on the text "Customer No." both pass, so the object
                            // is kept. With no terms the loop never runs and the object is left
                            // out.
                            case Expression.And:
                                foreach (SearchObject searchObject in searchString)
                                {
                                    if (searchObject.Contains)
                                    {
                                        // The Modified test sits inside each term's test, so an
                                        // unmodified object fails on the very first term.
                                        if (navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison) && item.Modified)
                                            inList = true;
                                        else
                                        {
                                            inList = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // A forbidding term passes only when the text lacks the
                                        // string.
                                        if (!navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison) && item.Modified)
                                            inList = true;
                                        else
                                        {
                                            inList = false;
                                            break;
                                        }
                                    }
                                }
                                break;
                            case Expression.Or:
                                // Or: Any() stops at the first term that passes. An empty term
                                // list gives no match, so the object is left out.
                                if ((from searchObject in searchString
                                     where
                                         (searchObject.Contains ? (navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison)) : (!navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison))) &&
                                         item.Modified
                                     select searchObject).Any())
                                    inList = true;
                                break;
                        }
                        break;
                    // Same logic as above, except that the Modified flag must be false.
                    case ModifiedStatus.ModifiedFalse:
                        switch (expr)
                        {
                            case Expression.And:
                                foreach (SearchObject searchObject in searchString)
                                {
                                    if (searchObject.Contains)
                                    {
                                        if (navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison) && !item.Modified)
                                            inList = true;
                                        else
                                        {
                                            inList = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (!navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison) && !item.Modified)
                                            inList = true;
                                        else
                                        {
                                            inList = false;
                                            break;
                                        }
                                    }
                                }
                                break;
                            case Expression.Or:
                                if ((from searchObject in searchString
                                     where
                                         (searchObject.Contains ? (navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison)) : (!navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison))) &&
                                         !item.Modified
                                     select searchObject).Any())
                                    inList = true;
                                break;
                        }
                        break;

                    // The Modified flag plays no part here; only the terms decide.
                    case ModifiedStatus.NoProve:
                        switch (expr)
                        {
                            case Expression.And:
                                foreach (SearchObject searchObject in searchString)
                                {
                                    if (searchObject.Contains)
                                    {
                                        if (navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison))
                                            inList = true;
                                        else
                                        {
                                            inList = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (!navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison))
                                            inList = true;
                                        else
                                        {
                                            inList = false;
                                            break;
                                        }
                                    }
                                }
                                break;
                            case Expression.Or:
                                if ((from searchObject in searchString
                                     where
                                         (searchObject.Contains ? (navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison)) : (!navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison))) 
                                     select searchObject).Any())
                                    inList = true;
                                break;
                        }
                        break;
                }
                // Each object is added at most once, in input order.
                if (inList) selectedNavObjects.Add(item);
            }
            return selectedNavObjects;
        }

        /// <summary>
        /// Returns the rewritten texts joined with CRLF, or an empty string when nothing matched.
        /// Nothing is written back to the files here.
        /// </summary>
        public static string ReplaceObjects(IEnumerable<NavObject> listNavObjects, IEnumerable<SearchObject> searchString, string replaceString, NavObjectType objectType, BackgroundWorker bgw = null)
        {
            string replacedString = string.Empty;
            foreach (NavObject item in listNavObjects)
            {
                if (item == null || item.ReadError || String.IsNullOrEmpty(item.TempFileName)) continue;
                if (bgw != null && bgw.CancellationPending) return null;

                string navobjectText = NavObjectTextExtractor.GetObjectTextFromFile(item.TempFileName);
                if ((item.Type != objectType) && (objectType != 0)) continue;
                                
                // TakeWhile stops at the first term whose string is absent from the current text,
                // so later terms are not applied even if present. Each term's Contains flag is
                // ignored here. The lambda captures navobjectText, so each check sees the text as
                // already replaced. Example: terms "A" then "B", replaced with "C", on the text
                // "AB" produce "CB\r\nCC\r\n". A term whose comparison ignores case also replaces
                // its string in any case.
                foreach (SearchObject searchObject in searchString.TakeWhile(searchObject => navobjectText.Contains(searchObject.SearchString, searchObject.StringComparison)))
                {
                    navobjectText = searchObject.StringComparison.ToString().EndsWith("IgnoreCase")
                        ? Regex.Replace(navobjectText, Regex.Escape(searchObject.SearchString), replaceString.Replace("$", "$$"), RegexOptions.IgnoreCase)
                        : navobjectText.Replace(searchObject.SearchString, replaceString);
                    // Each replacement appends the whole object text so far. An object matched by
                    // two terms therefore appears twice, and an object with no match adds nothing.
                    replacedString += navobjectText + "\r\n";
                }
            }          
            return replacedString;
        }
    }
}
