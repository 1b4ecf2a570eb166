using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.Overrides;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// Holds no fields; all parsing state lives in locals of ExtractObjectText and reaches the
    /// private helpers through parameters, most of them by ref.
    /// </summary>
    public class NavObjectTextExtractor
    {
        /// <summary>
        /// Joins the IDs of the objects whose Type equals type into a '|' separated filter, in list
        /// order. The output is split into chunks separated by a blank line (two CRLFs) whenever a
        /// chunk would grow past 2048 characters. A null list returns an empty string, the same
        /// result as a list with no objects of that type.
        /// </summary>
        public static string GetFilterOfNavObjectsByType(List<NavObject> navObjects, NavObjectType type)
        {
            if (navObjects == null)
            {
                return string.Empty;
            }
            var i = 0;

            var returnValue = string.Empty;
            // line mirrors only the current chunk so its length can be measured; returnValue holds
            // all chunks joined.
            var line = string.Empty;
            foreach (var navObject in navObjects.Where(navObject => navObject.Type == type))
            {
                // The test adds the chunk's length to the new ID's digit count. With 2045
                // characters already in the chunk, a four-digit ID gives 2049 > 2048, so a blank
                // line is written and the ID opens a new chunk; the '|' written after an ID is not
                // part of the test.
                if (line.Length + navObject.ID.ToString().Length > 2048)
                {
                    returnValue += "\r\n\r\n";
                    line = string.Empty;
                }

                if (i == navObjects.Count(otherObject => otherObject.Type == type) - 1)
                {
                    returnValue += navObject.ID;
                    line += navObject.ID;
                }
                else
                {
                    returnValue += navObject.ID + "|";
                    line += navObject.ID + "|";
                }

                i++;
            }

            return returnValue;
        }

        /// <summary>
        /// Builds one text with a filter section per object type in the fixed order Table, Form,
        /// Codeunit, Page, Report, MenuSuite, XMLport, Query, Dataport; objects of any other type
        /// are left out. Types without objects produce no section, so an empty or null list yields
        /// an empty string.
        /// </summary>
        public static string GetFilterOfNavObjectsSortByType(List<NavObject> list)
        {
            var content = string.Empty;

            var filter = GetFilterOfNavObjectsByType(list, NavObjectType.Table);

            if (filter != string.Empty)
            {
                // A section is the enum's ToString name, a colon, CRLF, the filter and a blank
                // line, e.g. "Table:\r\n<filter>\r\n\r\n"; GetStringValue is not used for the
                // heading.
                content += NavObjectType.Table + ":\r\n" + filter + "\r\n\r\n";
            }

            filter = GetFilterOfNavObjectsByType(list, NavObjectType.Form);

            if (filter != string.Empty)
            {
                content += NavObjectType.Form + ":\r\n" + filter + "\r\n\r\n";
            }

            filter = GetFilterOfNavObjectsByType(list, NavObjectType.Codeunit);

            if (filter != string.Empty)
            {
                content += NavObjectType.Codeunit + ":\r\n" + filter + "\r\n\r\n";
            }

            filter = GetFilterOfNavObjectsByType(list, NavObjectType.Page);

            if (filter != string.Empty)
            {
                content += NavObjectType.Page + ":\r\n" + filter + "\r\n\r\n";
            }

            filter = GetFilterOfNavObjectsByType(list, NavObjectType.Report);

            if (filter != string.Empty)
            {
                content += NavObjectType.Report + ":\r\n" + filter + "\r\n\r\n";
            }

            filter = GetFilterOfNavObjectsByType(list, NavObjectType.MenuSuite);

            if (filter != string.Empty)
            {
                content += NavObjectType.MenuSuite + ":\r\n" + filter + "\r\n\r\n";
            }

            filter = GetFilterOfNavObjectsByType(list, NavObjectType.XMLport);

            if (filter != string.Empty)
            {
                content += NavObjectType.XMLport + ":\r\n" + filter + "\r\n\r\n";
            }

            filter = GetFilterOfNavObjectsByType(list, NavObjectType.Query);

            if (filter != string.Empty)
            {
                content += NavObjectType.Query + ":\r\n" + filter + "\r\n\r\n";
            }

            filter = GetFilterOfNavObjectsByType(list, NavObjectType.Dataport);

            if (filter != string.Empty)
            {
                content += NavObjectType.Dataport + ":\r\n" + filter + "\r\n\r\n";
            }


            return content;
        }

        /// <summary>
        /// Returns a tab-separated listing with an "ID, Type, Name" header row and one row per
        /// item. Rows end with a bare LF, not CRLF, and Type is written with the enum's ToString.
        /// An empty sequence gives only the header row.
        /// </summary>
        public static string GetNavObjectsAsString(IEnumerable<NavObject> list)
        {
            var result = string.Empty;

            result += "ID" + "\t" + "Type" + "\t" + "Name" + '\n';

            result = list.Aggregate(result, (current, item) => current + (item.ID + "\t" + item.Type + "\t" + item.Name + '\n'));

            return result;
        }

        /// <summary>
        /// Rebuilds a header of the form "OBJECT &lt;type&gt; &lt;ID&gt; &lt;Name&gt;", taking the
        /// type word from GetStringValue.
        /// </summary>
        public static string GetNavObjectAsString(NavObject navObject)
        {
            return "OBJECT " + navObject.Type.GetStringValue() + " " + navObject.ID + " " + navObject.Name;
        }

        /// <summary>
        /// Re-parses the object's own temp file as a single text and returns the one object found.
        /// It returns null when ExtractObjectText returns null (cancellation, unreadable or
        /// rejected text) or when the list does not hold exactly one object. With a background
        /// worker the object is handed to bgwFillList, the returned list stays empty and the result
        /// is null.
        /// </summary>
        public static NavObject ReloadObjectText(NavObject navObject, bool setModify, bool getExpansiveInformations, string fileBasePath, System.ComponentModel.BackgroundWorker bgw = null, NavObjectCollection bgwFillList = null)
        {
            // Parsing exports the text again to the path derived from the object's type and ID;
            // with setModify the Date, Time and Modified lines are restamped before that.
            var list = ExtractObjectText(ExtractMode.File, navObject.TempFileName, setModify, getExpansiveInformations, fileBasePath, true, bgw, bgwFillList);

            if (list == null)
            {
                return null;
            }

            if (list.Count == 1)
            {
                return list[0];
            }

            return null;
        }

        /// <summary>
        /// Reads Date, Time and Version List straight from a file's raw text without parsing the
        /// object structure. Each value runs from its key to the character before the next CRLF, so
        /// the trailing semicolon is cut: "    Version List=ABC;" gives "ABC". When the file is
        /// missing, unreadable or empty, the ref arguments keep their incoming values.
        /// </summary>
        public static void ExtractObjectTextHeader(string fileName, ref DateTime objectDate, ref DateTime objectTime, ref string version)
        {
            var objectText = GetObjectTextFromFile(fileName);
            if (string.IsNullOrEmpty(objectText))
            {
                return;
            }

            // Substring starts at the key itself, so the Replace afterwards strips the "    Date="
            // prefix; the length dateEnd - dateStart - 1 drops the last character before the CRLF.
            var dateStart = objectText.IndexOf("    Date=");
            var dateEnd = objectText.IndexOf("\r\n", dateStart);
            var dateAsString = objectText.Substring(dateStart, dateEnd - dateStart - 1);
            var dateValue = dateAsString.Replace("    Date=", string.Empty);

            var timeStart = objectText.IndexOf("    Time=");
            var timeEnd = objectText.IndexOf("\r\n", timeStart);
            var timeAsString = objectText.Substring(timeStart, timeEnd - timeStart - 1);
            var timeValue = timeAsString.Replace("    Time=", string.Empty);

            // Both conversions use the current culture. Only the time of day of Time is kept and
            // put on today's date, the same rule ExtractObjectText uses for NavObject.Time.
            objectDate = Convert.ToDateTime(dateValue);
            objectTime = DateTime.Now.Date + Convert.ToDateTime(timeValue).TimeOfDay;

            var versionStart = objectText.IndexOf("    Version List=");
            var versionEnd = objectText.IndexOf("\r\n", versionStart);
            var versionAsString = objectText.Substring(versionStart, versionEnd - versionStart - 1);
            version = versionAsString.Replace("    Version List=", string.Empty);
        }

        /// <summary>
        /// Führt die Überprüfung von nav object Texten in Einzel- und Sammel-Text Datei durch
        /// </summary>
        /// <param name="mode"> Extract Modus, ob Text oder Datei</param>
        /// <param name="stringContent">Inhalt entweder Dateiname oder Objekt Text</param>
        /// <param name="setModify">Markiert das Objekt als verändert</param>
        /// <param name="getExpansiveInformations">Extraktion von erweiterten Informationen, wie Felder, Controls, Properties</param>
        /// <param name="fileBasePath">Absoluter Pfad für Temporärordner</param>
        /// <param name="isSingleText">Eindeutige Objekttext Datei</param>
        /// <param name="bgw">Für Background Worker Aktionen</param>
        /// <param name="bgwFillList">Für Background Worker Aktionen</param>
        /// <returns>Liste von Nav Objekten</returns>
        public static List<NavObject> ExtractObjectText(ExtractMode mode, string stringContent, bool setModify, bool getExpansiveInformations, string fileBasePath, bool isSingleText, System.ComponentModel.BackgroundWorker bgw = null, NavObjectCollection bgwFillList = null)
        {
            // In File mode stringContent is a path and is replaced by the file's text.
            // GetObjectTextFromFile returns an empty string for a missing file or a read error, so
            // the null check below catches a null text passed in Text mode.
            if (mode == ExtractMode.File)
            {
                stringContent = GetObjectTextFromFile(stringContent);
            }

            if (stringContent == null)
            {
                return null;
            }
            // Text containing a NUL, tab or backspace character is refused outright with the same
            // null result as missing input; no partial list is returned.
            if (stringContent.IndexOfAny(new[] { '\0', '\t', '\b' }) != -1)
            {
                return null;
            }

            // Finished objects land here only when no background worker is given; with a worker
            // each one goes to bgwFillList instead.
            var returnValue = new List<NavObject>();

            // Per-object state: each collection below gets a fresh instance when an OBJECT header
            // is seen and is handed to that object's NavObject at its end, so every NavObject owns
            // its own collections.
            ObservableCollection<NavObjectDocumentation> navObjectDocumentations = null;
            ObservableCollection<NavObjectField> navObjectFields = null; //=> Table, Form/Page
            ObservableCollection<NavObjectFieldGroup> navObjectFieldGroups = null; //=> Table
            ObservableCollection<NavObjectKey> navObjectKeys = null; //=> Table
            ObservableCollection<NavObjectVariable> navObjectGlobalVariables = null; //=> Form/Page
            ObservableCollection<NavObjectFunction> navObjectFunctions = null; //=> Table, Form/Page, Codeunit
            ObservableCollection<NavObjectProperty> navObjectProperties = null; //=> Table, Form/Page
            ObservableCollection<NavObjectAction> navObjectActions = null; //=> Form
            ObservableCollection<NavObjectControl> navObjectControls = null; //=> Form
            // filterReferences gathers the object references found anywhere in the current object
            // (properties, fields, variables, parameters), deduplicated by type plus ID or type
            // plus name, and becomes NavObject.ObjectReferences.
            ObservableCollection<NavObjectReference> filterReferences = null;
            // The checking list receives table relations whose reduced target text is Table, as
            // well as RunObject targets.
            NavObjectCheckingLists navObjectCheckingList = null;
            NavObjectType currentObjectType = NavObjectType.Unknown;

            // The split is on CRLF only and keeps empty entries; checkGlobalVars ends the global
            // VAR section at a blank line, so empty lines must survive. Text with bare LF line
            // breaks ends up as a single line.
            var lines = stringContent.Split(new[] { "\r\n" }, StringSplitOptions.None);

            // Read once, so every object restamped by setModify in this call gets the same date
            // and time.
            var now = DateTime.Now;

            // haveCode becomes true after the first procedure, event or documentation section of
            // the Code block, and from then on no global VAR section is looked for. inObject is true
            // while inside an object. singleTextFinished ends a single-text read early once its
            // object properties are known.
            var haveCode = false;
            var inObject = false;
            var singleTextFinished = false;
            // activeBlock is the block of the current object whose begin line has been seen and
            // whose end line has not. blockList holds one BlockChecked per block of the object
            // type, each flagged once its block has closed so that it is not recognized a second
            // time.
            Block activeBlock = null;
            IEnumerable<BlockChecked> blockList = new List<BlockChecked>();

            var objectNumber = string.Empty;
            var name = string.Empty;
            var time = string.Empty;
            var date = string.Empty;
            var versionList = string.Empty;
            var modified = string.Empty;
            var modifiedBool = false;
            // modifiedFound turns true once a "    Modified=" line appears in the object
            // properties. It decides whether "Modified=Yes" is injected and whether setModify
            // forces Modified to true.
            var modifiedFound = false;

            // objectText buffers the raw lines of the current object for its temp file.
            // strObjectProps concatenates the trimmed non-trigger lines of the object's Properties
            // block, which checkProperties parses at the object's end.
            var objectText = string.Empty;
            var strObjectProps = string.Empty;

            // Helpers called in the body may advance i themselves. They append the lines they
            // consume to objectText and leave i on the first line they did not consume, which the
            // bottom of the body appends before the loop moves on.
            for (var i = 0; i < lines.Length; i++)
            {
                if (bgw != null)
                {
                    if (bgw.CancellationPending)
                    {
                        return null;
                    }
                    var converted = Convert.ToDouble((i * 100) / lines.Length);
                    var progress = Convert.ToInt32(Math.Round(converted));
                    bgw.ReportProgress(progress);
                }
                // Check for OBJECT keyword
                if (inObject == false)
                {
                    // Only lines outside an object are tested for a header. The result also
                    // decides at the end of the body whether a closing brace may finish an object:
                    // it is Unknown for every non-header line outside an object.
                    currentObjectType = NavObjectHelper.CheckNavObjectType(lines[i]);

                    if (currentObjectType != NavObjectType.Unknown)
                    {
                        // Resetting the buffer drops any text that came before the header; the
                        // header line itself is then buffered as the first line of the new object.
                        objectText = string.Empty;
                        strObjectProps = string.Empty;
                        inObject = true;
                        haveCode = false;

                        // The header is expected to read "OBJECT <enum name> <ID> <name>". For
                        // "OBJECT Table 18 Customer List" the remainder is "18 Customer List",
                        // objectNumber receives the ID text "18" and name becomes "Customer List".
                        var headerPrefix = "OBJECT " + currentObjectType + " ";

                        var headerRest = lines[i].Substring(headerPrefix.Length, lines[i].Length - headerPrefix.Length);

                        date = string.Empty;
                        time = string.Empty;
                        versionList = string.Empty;
                        modified = string.Empty;
                        modifiedBool = false;

                        objectNumber = headerRest.Substring(0, headerRest.IndexOf(' '));
                        name = headerRest.Replace(objectNumber + " ", "");

                        navObjectDocumentations = new ObservableCollection<NavObjectDocumentation>();
                        navObjectFields = new ObservableCollection<NavObjectField>();
                        navObjectFieldGroups = new ObservableCollection<NavObjectFieldGroup>();
                        navObjectActions = new ObservableCollection<NavObjectAction>();
                        navObjectControls = new ObservableCollection<NavObjectControl>();
                        navObjectKeys = new ObservableCollection<NavObjectKey>();
                        navObjectGlobalVariables = new ObservableCollection<NavObjectVariable>();
                        navObjectFunctions = new ObservableCollection<NavObjectFunction>();
                        navObjectProperties = new ObservableCollection<NavObjectProperty>();
                        filterReferences = new ObservableCollection<NavObjectReference>();

                        navObjectCheckingList = new NavObjectCheckingLists();

                        blockList = DefaultNavClass.Blocks.GetCheckedList(currentObjectType);

                        modifiedFound = false; // Properties=[Modified kann manchmal weggelassen werden, wenn diese =No ist]
                    }



                    objectText = objectText + lines[i] + "\r\n";
                }
                else // In Objects State
                {
                    // Only blocks that have not closed yet are offered. While a block is open, the
                    // others are skipped, so checkActiveBlock only watches the open block for its
                    // end or for a sub-block; with no block open, each candidate is tested for a
                    // start. A start advances i by two, and the rest of this pass then works on
                    // the block's first content line.
                    foreach (var blockChecked in blockList.Where(blockChecked => blockChecked.IsChecked == false)) // Nicht erkannte Blöcke
                    {
                        if (activeBlock != null && activeBlock != blockChecked.Block)
                        {
                            continue;
                        }

                        var blockAddString = string.Empty;
                        checkActiveBlock(ref objectText, blockChecked, lines, ref i, setModify, modifiedFound, ref blockAddString, ref activeBlock);

                        // blockAddString is filled only when ObjectProperties closes under
                        // setModify without a Modified line. It lands in the buffer just before
                        // the closing line, which the bottom of the body then appends.
                        if (blockAddString != string.Empty)
                        {
                            objectText += blockAddString;
                        }
                        // Ablauf wenn getExpansiveInformations == false
                        if (blockChecked.Block == DefaultNavClass.Blocks.ObjectProperties && blockChecked.IsChecked == true && getExpansiveInformations == false)
                        {
                            // Without expansive information, a single-text read stops right after
                            // the object properties: singleTextFinished sends this pass into the
                            // object-end handling below, where the whole input becomes the object
                            // text.
                            if (isSingleText)
                            {
                                // Wenn Ansicht einer Einzeldatei, dann einfach alles weitergeben
                                singleTextFinished = true;
                            }
                        }
                    }
                    // Header values are read only while ObjectProperties itself is the active
                    // block, so lines with the same keys elsewhere are ignored. Under setModify
                    // the line in the array is rewritten before the bottom of the body buffers it,
                    // so the exported text carries the new stamp.
                    if (isBlockActive(DefaultNavClass.Blocks.ObjectProperties, activeBlock))
                    {
                        // Wird nur ausgeführt wen der ACTIVE Block ObjectProperties ist
                        if (lines[i].StartsWith("    Date="))
                        {
                            // The value is the line with its key and every semicolon removed.
                            date = lines[i].Replace("    Date=", "").Replace(";", "");
                            if (setModify)
                            {
                                // The new date is formatted dd.MM.yy and replaces the old value
                                // inside the line, which keeps its key and semicolon.
                                var cDate = now.ToString("dd.MM.yy");
                                lines[i] = lines[i].Replace(date, cDate);

                                date = cDate;
                            }
                        }
                        if (lines[i].StartsWith("    Time="))
                        {
                            time = lines[i].Replace("    Time=", "").Replace(";", "");
                            if (setModify)
                            {
                                // The time uses the 24-hour HH:mm:ss form.
                                var cTime = now.ToString("HH:mm:ss");
                                lines[i] = lines[i].Replace(time, cTime);

                                time = cTime;
                            }
                        }
                        if (lines[i].StartsWith("    Modified="))
                        {
                            // Records that the object states Modified explicitly, so no
                            // "Modified=Yes" is injected and setModify does not force the flag at
                            // the object's end.
                            modifiedFound = true;

                            modified = lines[i].Replace("    Modified=", "").Replace(";", "");
                            if (setModify)
                            {
                                // Under setModify the whole line is replaced, so a stated No
                                // becomes Yes.
                                lines[i] = "    Modified=Yes;";
                                modified = "Yes";
                            }
                        }
                        if (lines[i].StartsWith("    Version List="))
                        {
                            // Version List is only read and not restamped: "    Version List=ABC;"
                            // gives "ABC".
                            versionList = lines[i].Replace("    Version List=", "").Replace(";", "");
                        }
                    }
                    // Ablauf wenn getExpansiveInformations == true
                    if (getExpansiveInformations)
                    {
                        // Both flags restart for every line; a trigger line consumed by
                        // checkTrigger is kept out of strObjectProps.
                        bool codeActivated = false, actionActivated = false;
                        // Properties check
                        if (isBlockActive(DefaultNavClass.Blocks.Properties, activeBlock))
                        {
                            // These are the object-level trigger names for this type;
                            // triggerPosition picks the first one that appears on the line
                            // together with BEGIN or VAR.
                            var triggerList = DefaultNavClass.Trigger.GetList(currentObjectType);
                            var triggerPos = triggerPosition(lines[i], triggerList);

                            // On success checkTrigger has consumed and buffered the trigger
                            // through its closing END; line, added a function named after the
                            // trigger to navObjectFunctions and left i on the line after it.
                            if (triggerPos != null && checkTrigger(lines[i], ref objectText, navObjectFunctions, triggerPos.Triggername, lines, ref i, currentObjectType, triggerPos, filterReferences, navObjectCheckingList))
                            {
                                codeActivated = true;
                            }
                            if (!codeActivated && !actionActivated)
                            {
                                // Trimmed property lines are joined with no separator and split
                                // later by checkProperties on '=' and ';': "DataPerCompany=No;"
                                // and "LookupPageID=Page22;" become
                                // "DataPerCompany=No;LookupPageID=Page22;".
                                strObjectProps += lines[i].TrimStart(' ').TrimEnd(' ');
                            }
                        }
                        // Check Actions
                        if (isBlockActive(DefaultNavClass.Blocks.ActionList, activeBlock))
                        {
                            // Each of these checks fires only when its block is the innermost open
                            // one, as isBlockActive reports, and consumes nothing unless the
                            // current line opens an entry of that block.
                            if (checkActions(ref objectText, currentObjectType, navObjectActions, lines, ref i, filterReferences, navObjectCheckingList))
                            {
                                actionActivated = true;
                            }
                        }
                    }
                    // Field entries start with "    { "; checkFields consumes the entry's
                    // continuation lines and parses its properties and triggers.
                    if (getExpansiveInformations && isBlockActive(DefaultNavClass.Blocks.Fields, activeBlock))
                    {
                        // Check for Fields
                        checkFields(ref objectText, currentObjectType, navObjectFields, lines, ref i, filterReferences, navObjectCheckingList);
                    }
                    if (getExpansiveInformations && isBlockActive(DefaultNavClass.Blocks.FieldGroups, activeBlock))
                    {
                        // Check for Fieldgroups
                        checkFieldGroups(ref objectText, navObjectFieldGroups, lines, ref i);
                    }
                    // Controls follow the same pattern as fields, with page and form headers read
                    // in different column orders.
                    if (getExpansiveInformations && isBlockActive(DefaultNavClass.Blocks.Controls, activeBlock))
                    {
                        // Check for Controls
                        checkControls(ref objectText, currentObjectType, navObjectControls, lines, ref i, filterReferences, navObjectCheckingList);
                    }
                    // Only the key's field-list column is kept for each key.
                    if (getExpansiveInformations && isBlockActive(DefaultNavClass.Blocks.Keys, activeBlock))
                    {
                        // Check for Keys
                        checkKeys(ref objectText, navObjectKeys, lines, ref i);
                    }
                    // Inside the Code block three checks run on the same line in order: the global
                    // VAR section (only until the first procedure or documentation), a procedure
                    // or event, and the documentation section. Each may move i, so a later check
                    // sees the line where the earlier one stopped.
                    if (getExpansiveInformations && isBlockActive(DefaultNavClass.Blocks.Code, activeBlock))
                    {
                        // Check for global variables
                        if (haveCode == false)
                        {
                            checkGlobalVars(ref objectText, navObjectGlobalVariables, lines, ref i, filterReferences, navObjectCheckingList);
                        }

                        // Check for Functions
                        if (checkFunctions(ref objectText, navObjectFunctions, lines, ref i, filterReferences, navObjectCheckingList))
                        {
                            haveCode = true;
                        }

                        // Check for Events in Tables
                        if (checkDocumentation(ref objectText, navObjectDocumentations, lines, ref i))
                        {
                            haveCode = true;
                        }
                    }

                    // The line i now points at, including one left over by a helper, is buffered
                    // here exactly once.
                    objectText = objectText + lines[i] + "\r\n";
                }

                // *************************************************************************************
                // End of Object/Report/ in Objects
                // *************************************************************************************

                if (isObjectAtEnd(ref objectText, lines, ref i) || singleTextFinished) // => zerlegt den Nav Element Text
                {
                    // An object ends at a line starting with "}" in column 0, or early for a
                    // single text. The type check keeps stray closing braces outside an object
                    // from producing an object.
                    if (currentObjectType != NavObjectType.Unknown)
                    {
                        inObject = false; // New Object detect, beginn from new

                        // In single-text mode the full input replaces the buffer, so the temp file
                        // receives everything passed in, including lines after the properties that
                        // were never parsed.
                        if (singleTextFinished)
                        {
                            // Zuweisen des gesamten Textes, sind aber evtl. auch nur ein oder mehrere Objekt(e)
                            objectText = stringContent;
                        }
                        if (getExpansiveInformations)
                        {
                            // Object-level properties are parsed only now, from all the
                            // Properties-block text gathered over the object.
                            checkProperties(currentObjectType, navObjectProperties, strObjectProps, filterReferences, navObjectCheckingList);
                        }

                        // "Yes" maps to true and any other stated value to false.
                        if (modified != string.Empty)
                        {
                            modifiedBool = (modified == "Yes");
                        }

                        // set modified for all objects
                        if (setModify && !modifiedFound)
                        {
                            // This matches the "Modified=Yes" line injected into the text when the
                            // object had none.
                            modifiedBool = true;
                        }

                        // Conversion uses the current culture. An object without a Date or Time
                        // line leaves an empty string here, which Convert.ToDateTime rejects with
                        // a FormatException that ends the whole call.
                        var objectDate = Convert.ToDateTime(date);
                        var curTime = DateTime.Now;

                        // Only the time of day is kept, placed on today's date.
                        var objectTime = curTime.Date + Convert.ToDateTime(time).TimeOfDay;

                        // Datein exportieren mit Pfad für das Abrufen des Textes beim Selektieren
                        var fileName = ExportObjectToTempFile(fileBasePath, objectText, currentObjectType, objectNumber);
                        // The text has just been written to basePath\<type>\<type> <ID padded to
                        // ten digits>.txt, and that path becomes TempFileName for later reloads.
                        // The buffer is cleared for the next object.
                        objectText = string.Empty;
                        // ID comes from the header's ID text through Convert.ToInt32, which throws
                        // for non-numeric text.
                        var navObject = new NavObject
                        {
                            TempFileName = fileName,
                            Name = name,
                            ID = Convert.ToInt32(objectNumber),
                            Type = currentObjectType,
                            Modified = modifiedBool,
                            VersionList = versionList,
                            Date = objectDate,
                            Time = objectTime,
                            Fields = navObjectFields,
                            FieldGroups = navObjectFieldGroups,
                            Keys = navObjectKeys,
                            Variables = navObjectGlobalVariables,
                            Functions = navObjectFunctions,
                            Documentation = navObjectDocumentations,
                            Properties = navObjectProperties,
                            Actions = navObjectActions,
                            Controls = navObjectControls,
                            ObjectReferences = filterReferences,
                            NavObjectCheckingLists = navObjectCheckingList
                        };


                        // With a worker the object is handed to bgwFillList and is not added to
                        // the returned list.
                        if (bgw != null)
                        {
                            bgwFillList.AddItem(navObject, true);
                        }
                        else
                        {
                            returnValue.Add(navObject);
                        }
                        // A single text yields at most one object; otherwise scanning continues
                        // with the next header.
                        if (isSingleText)
                        {
                            break;
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Ist es der aktive Block
        /// </summary>
        private static bool isBlockActive(Block block, Block activeBlock)
        {
            // A block counts as active only when it is the innermost open one. If the open block
            // has an open sub-block, only that sub-block matches and the parent does not; with
            // nothing open, nothing matches. For example, with block P open and its sub-block A
            // open, isBlockActive(A) is true and isBlockActive(P) is false.
            if (activeBlock == null)
            {
                return false;
            }

            if (activeBlock.SubBlockActive != null)
            {
                if (block == activeBlock.SubBlockActive)
                {
                    return true;
                }
                return false;
            }

            return block == activeBlock;
        }

        /// <summary>
        /// Prüft ob ein Block oder Subblock beginnt oder verlassen wird
        /// </summary>
        private static void checkActiveBlock(ref string objectText, BlockChecked blockChecked, string[] lines, ref int i, bool replaceProperties, bool modifiedFound, ref string blockAddString, ref Block activeBlock)
        {
            // With no block open, this tests whether blockChecked starts here: its name line must be
            // followed by a line starting with its begin string. Both lines are buffered and i
            // moves past them. If the next line already ends the block, the block is flagged and
            // closed at once. With a block open, it instead watches for the end of the open
            // sub-block or block and for the start of a sub-block.
            if (activeBlock == null)
            {
                // Prüft ob es für z.B. ein Properties Block ist
                if (lines[i].StartsWith(blockChecked.Block.Name) && lines[i + 1].StartsWith(blockChecked.Block.BlockBeginString))
                {
                    // gefunden eines Blocks z.b. Properties
                    activeBlock = blockChecked.Block;
                    objectText = objectText + lines[i] + "\r\n";
                    objectText = objectText + lines[i + 1] + "\r\n";

                    i = i + 2; // Erhöhen der Zeile um 2, damit es beim nächsten Durchlauf direkt die nächste Zeile betrachtet

                    // Wenn das eine Allgemeine Properties Block ist, welcher keinen Inhalt hat
                    if (lines[i].StartsWith(activeBlock.BlockEndString))
                    {
                        blockChecked.IsChecked = true;
                        activeBlock = null;
                        return;
                    }
                }
            }
            else // Prüft ob der SubBlock verlassen wurde
            {
                // The block's own end string counts only while no sub-block is open; inside a
                // sub-block only the sub-block's end is looked for.
                if (activeBlock.SubBlockActive == null)
                {
                    // Prüft ob der aktive Block verlassen wurde
                    if (lines[i].StartsWith(activeBlock.BlockEndString))
                    {
                        // Closing ObjectProperties under setModify without an earlier Modified
                        // line makes the caller insert "    Modified=Yes;" just before the closing
                        // line.
                        if (activeBlock == DefaultNavClass.Blocks.ObjectProperties)
                        {
                            if (replaceProperties && !modifiedFound)
                            {
                                blockAddString = "    Modified=Yes;\r\n";
                            }
                        }

                        // A closed block is flagged, so the caller's filter does not offer it
                        // again for this object.
                        blockChecked.IsChecked = true;
                        activeBlock = null;
                    }
                }
                else
                {
                    // SubBlockActive is state kept on the Block object itself; clearing it makes
                    // the parent block the active one again for isBlockActive.
                    if (lines[i].StartsWith(activeBlock.SubBlockActive.BlockEndString))
                    {
                        activeBlock.SubBlockActive = null;
                    }
                }


                // After a block has closed no sub-block search is done, and blocks without
                // sub-blocks also stop here.
                if (activeBlock == null)
                {
                    return;
                }
                if (activeBlock.SubBlock == null)
                {
                    return;
                }
                if (activeBlock.SubBlock.Count == 0)
                {
                    return;
                }

                // Prüfen ob ein Subblock vom eigenen Block gefunden wird
                var line = i;
                foreach (var subBlock in activeBlock.SubBlock.Where(subBlock => lines[line].StartsWith(subBlock.Name) && lines[line + 1].StartsWith(subBlock.BlockBeginString)))
                {
                    // A sub-block starts where its name line is followed by its begin string, as
                    // for blocks, but i does not move, so the name line goes through the caller's
                    // normal handling. If several sub-blocks match, the last one wins.
                    activeBlock.SubBlockActive = subBlock;
                }
            }
        }

        /// <summary>
        /// Turns one "Name=Value" text, with an optional trailing semicolon, into a
        /// NavObjectProperty; text without '=' gives null. Names not in the reference-property list
        /// keep their raw value. TableRelation and RunObject go to their own parsers. Any other
        /// reference property is split by StringNumeric into a text part and a numeric part, and a
        /// reference of the type named by the text part is recorded.
        /// </summary>
        private static NavObjectProperty getPropertyFromString(NavObjectType currentObjectType, string singlePropertyLine, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            // Precondition: the text is not empty, since its last character is read; only one
            // trailing semicolon is removed.
            if (singlePropertyLine[singlePropertyLine.Length - 1] == ';')
            {
                singlePropertyLine = singlePropertyLine.Remove(singlePropertyLine.Length - 1, 1);
            }

            // The split is at the first '=', so values containing '=' stay intact:
            // "CaptionML=ENU=Customer" gives name CaptionML and value "ENU=Customer".
            var equalSignIndex = singlePropertyLine.IndexOf('=');
            if (equalSignIndex == -1)
            {
                return null;
            }

            var prop = new NavObjectProperty
            {
                PropertyName = singlePropertyLine.Substring(0, equalSignIndex),
            };

            // Objektlinks bestimmen
            if (DefaultNavClass.SpecificProperties.ObjectReferenceProperties.GetList().Any(referenceProperty => prop.PropertyName == referenceProperty))
            {
                prop.IsReferenceProperty = true;
            }

            var value = singlePropertyLine.Substring(equalSignIndex + 1, singlePropertyLine.Length - (equalSignIndex + 1));

            if (prop.IsReferenceProperty == false)
            {
                prop.PropertyValue = value;
                return prop;
            }

            switch (prop.PropertyName)
            {
                case "TableRelation":
                    prop.PropertyValue = value;

                    checkTableRelationString(prop, value, referenceList, navObjectCheckingLists);
                    return prop;
                case "RunObject":
                    prop.PropertyValue = value;

                    checkRunObjectIDString(prop, value, referenceList, navObjectCheckingLists);
                    return prop;
            }

            // PropertyValue keeps only the text part; a value with no numeric part records no
            // reference.
            var numeric = StringNumeric.GetStringNumeric(value);
            prop.PropertyValue = numeric.TextString;
            if (string.IsNullOrEmpty(numeric.NumericString))
            {
                return prop;
            }

            // The referenced type comes from the text part of the value.
            var currentReferenceType = NavObjectTypeClass.GetObjectTypeByString(numeric.TextString);

            // Inside a Form or Page object the parsed type is used as it is. In every other
            // object, a reference whose type is Form or Page is stored twice with the same ID,
            // once as Form and once as Page: a value naming page 22 yields Form 22 and Page 22.
            switch (currentObjectType)
            {
                case NavObjectType.Form:
                case NavObjectType.Page:
                    {
                        var objectReference = new NavObjectReference
                        {
                            ObjectType = currentReferenceType,
                            ObjectID = numeric.NumericString
                        };

                        prop.ReferenceProperties.Add(objectReference);
                        // A reference joins referenceList only when no entry has the same type and
                        // the same set ID, or the same type and the same set name; it is always
                        // added to the property's own ReferenceProperties.
                        if (!referenceList.Any(existingReference => (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectID != null && existingReference.ObjectID == objectReference.ObjectID) || (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectName != null && existingReference.ObjectName == objectReference.ObjectName)))
                        {
                            referenceList.Add(objectReference);
                        }
                    }
                    break;
                default:
                    {
                        // Für alle anderen Nav Objekte
                        if (currentReferenceType == NavObjectType.Form || currentReferenceType == NavObjectType.Page)
                        {

                            var objectReference = new NavObjectReference
                            {
                                ObjectType = NavObjectType.Form,
                                ObjectID = numeric.NumericString
                            };

                            prop.ReferenceProperties.Add(objectReference);
                            if (!referenceList.Any(existingReference => (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectID != null && existingReference.ObjectID == objectReference.ObjectID) || (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectName != null && existingReference.ObjectName == objectReference.ObjectName)))
                            {
                                referenceList.Add(objectReference);
                            }


                            objectReference = new NavObjectReference
                            {
                                ObjectType = NavObjectType.Page,
                                ObjectID = numeric.NumericString
                            };

                            prop.ReferenceProperties.Add(objectReference);
                            if (!referenceList.Any(existingReference => (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectID != null && existingReference.ObjectID == objectReference.ObjectID) || (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectName != null && existingReference.ObjectName == objectReference.ObjectName)))
                            {
                                referenceList.Add(objectReference);
                            }
                        }
                        else
                        {
                            var objectReference = new NavObjectReference
                            {
                                ObjectType = currentReferenceType,
                                ObjectID = numeric.NumericString
                            };

                            prop.ReferenceProperties.Add(objectReference);
                            if (!referenceList.Any(existingReference => (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectID != null && existingReference.ObjectID == objectReference.ObjectID) || (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectName != null && existingReference.ObjectName == objectReference.ObjectName)))
                            {
                                referenceList.Add(objectReference);
                            }
                        }
                    }
                    break;
            }

            return prop;
        }

        /// <summary>
        /// Check Run-Object-IDs from Actions Properity
        /// </summary>
        /// <param name="prop">Current processing Property</param>
        /// <param name="value">Value from Property, which are checked</param>
        /// <param name="referenceList">Reference List</param>
        /// <param name="navObjectCheckingLists">Checkliste für NavObjects</param>
        private static void checkRunObjectIDString(NavObjectProperty prop, string value, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            // Only values whose StringNumeric text part, which it trims, is one of five type words,
            // "Page", "Form", "Report", "Codeunit" or "XMLport", are used. The
            // reference goes to the checking list's RunObjectID, not to referenceList or the
            // property's references, and only while no table-relation finding exists under the
            // same property name. Other values are ignored.
            var numeric = StringNumeric.GetStringNumeric(value);
            if (numeric.TextString == "Page" || numeric.TextString == "Form" || numeric.TextString == "Report" || numeric.TextString == "Codeunit" || numeric.TextString == "XMLport")
            {
                var objectReference = new NavObjectReference
                {
                    ObjectType = NavObjectTypeClass.GetObjectTypeByString(numeric.TextString.TrimStart(' ').TrimEnd(' ')),
                    ObjectID = numeric.NumericString
                };

                // Prüfen ob Tabelle nicht schon reingelegt wurde
                if (!navObjectCheckingLists.TableRelationErrors.Any(objectTableRelationErrors => objectTableRelationErrors.PropertyName == prop.PropertyName))
                {
                    navObjectCheckingLists.RunObjectID.Add(objectReference);
                }
            }
        }

        /// <summary>
        /// Check TableRelations from Fields Property
        /// </summary>
        /// <param name="prop">Current processing Property</param>
        /// <param name="value">Value from Property, which are checked</param>
        /// <param name="referenceList">Reference List</param>
        /// <param name="navObjectCheckingLists">Checkliste für NavObjects</param>
        private static void checkTableRelationString(NavObjectProperty prop, string value, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            // A relation not starting with IF is reduced to its table: the WHERE clause is cut and
            // the name is unquoted. "Sales Header" WHERE (Document Type=FIELD(Document Type))
            // becomes Sales Header and is stored as a Table reference by name. When the reduced
            // text's StringNumeric text part is exactly Table, the property goes to
            // TableRelationErrors instead.
            if (!value.StartsWith("IF"))
            {
                value = checkIfStatementWhere(value);
                value = getTableFromTableString(value);
                var numeric = StringNumeric.GetStringNumeric(value);
                if (numeric.TextString == "Table")
                {
                    // Findings are keyed by property name only, so each object's list keeps at
                    // most one entry per property name.
                    if (!navObjectCheckingLists.TableRelationErrors.Any(objectTableRelationErrors => objectTableRelationErrors.PropertyName == prop.PropertyName))
                    {
                        navObjectCheckingLists.TableRelationErrors.Add(prop);
                    }
                }
                else
                {
                    // This is a name-based reference: ObjectID stays unset and deduplication
                    // matches on type plus name.
                    var objectReference = new NavObjectReference
                    {
                        ObjectType = NavObjectType.Table,
                        ObjectName = value
                    };

                    prop.ReferenceProperties.Add(objectReference);
                    if (!referenceList.Any(existingReference => (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectID != null && existingReference.ObjectID == objectReference.ObjectID) || (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectName != null && existingReference.ObjectName == objectReference.ObjectName)))
                    {
                        referenceList.Add(objectReference);
                    }
                }
            }
            else
            {
                checkTableRelationIfStatement(prop, value, referenceList, navObjectCheckingLists);
            }
        }

        /// <summary>
        /// Check where statement
        /// </summary>
        /// <param name="ifStatement">Text which should be checked</param>
        /// <returns>normalized text back</returns>
        private static string checkIfStatementWhere(string ifStatement)
        {
            // Cuts everything from the first WHERE through the last ')' and trims both ends,
            // keeping the text before WHERE and after the final parenthesis. Item WHERE
            // (Type=CONST(Inventory)) becomes Item; text without WHERE comes back unchanged.
            if (ifStatement.Contains("WHERE"))
            {
                var whereIndex = ifStatement.IndexOf("WHERE", System.StringComparison.Ordinal);
                var whereLast = ifStatement.LastIndexOf(")", System.StringComparison.Ordinal);
                ifStatement = ifStatement.Remove(whereIndex, whereLast + 1 - whereIndex).TrimStart(' ').TrimEnd(' ');
            }
            return ifStatement;
        }

        /// <summary>
        /// Get Table Name from Table String Input
        /// </summary>
        /// <param name="value">Input</param>
        /// <returns>normalized Text back</returns>
        private static string getTableFromTableString(string value)
        {
            // A value that starts with a quote is cut after its closing quote, which drops a
            // trailing qualifier, and then all quotes are removed: "Sales Line"."Document No."
            // gives Sales Line. If the closing quote is missing, IndexOf returns -1 and the result
            // is empty.
            if (value.StartsWith("\""))
            {
                var tableRelationEndString = value.IndexOf("\"", 1);
                value = value.Substring(0, tableRelationEndString + 1);
            }
            value = value.Replace("\"", string.Empty);
            return value;
        }

        /// <summary>
        /// Check If-Table return type
        /// </summary>
        /// <param name="prop">Current processing Property</param>
        /// <param name="value">Value from Property, which are checked</param>
        /// <param name="referenceList">Reference List</param>
        /// <param name="navObjectCheckingLists">Checkliste für NavObjects</param>
        private static void checkTableRelationIfStatement(NavObjectProperty prop, string value, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            // Walks an IF ... ELSE IF ... chain one branch at a time. For IF (Type=CONST(Item))
            // Item ELSE IF (Type=CONST(Resource)) Resource, the first branch yields Item; the
            // rest, "ELSE IF (...) Resource", loses its "ELSE " prefix and yields Resource. The
            // loop stops once no IF is left.
            while (value.Contains("IF"))
            {
                if (value.StartsWith("ELSE "))
                {
                    value = value.Remove(0, 5);
                }
                // A branch runs up to the next "ELSE IF", or to the end of the text when there is
                // none.
                var elseIndex = value.IndexOf("ELSE IF", System.StringComparison.Ordinal);

                if (elseIndex == -1)
                {
                    // no "ELSE" found
                    elseIndex = value.Length;
                }

                var ifBlock = value.Substring(0, elseIndex);
                ifBlock = checkIfStatementWhere(ifBlock);
                // WHERE is removed first so that the last ')' closes the IF condition and not the
                // filter. With IF (Type=CONST(Item)) Item WHERE (No.=FIELD(No.)), the text after
                // the last ')' is then Item.
                var lastBr = ifBlock.LastIndexOf(")", System.StringComparison.Ordinal);
                var tableName = ifBlock.Remove(0, lastBr + 1).TrimStart(' ').TrimEnd(' ');
                tableName = getTableFromTableString(tableName);
                var numeric = StringNumeric.GetStringNumeric(tableName);
                if (numeric.TextString == "Table")
                {
                    if (!navObjectCheckingLists.TableRelationErrors.Any(objectTableRelationErrors => objectTableRelationErrors.PropertyName == prop.PropertyName))
                    {
                        navObjectCheckingLists.TableRelationErrors.Add(prop);
                    }

                }
                else
                {
                    var objectReference = new NavObjectReference
                    {
                        ObjectType = NavObjectType.Table,
                        ObjectName = tableName
                    };

                    prop.ReferenceProperties.Add(objectReference);
                    if (!referenceList.Any(existingReference => (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectID != null && existingReference.ObjectID == objectReference.ObjectID) || (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectName != null && existingReference.ObjectName == objectReference.ObjectName)))
                    {
                        referenceList.Add(objectReference);
                    }
                }
                // Drops the processed branch; the remainder starts with "ELSE IF" or is empty.
                value = value.Remove(0, elseIndex);
            }
        }

        /// <summary>
        /// Parses one declaration of the form Name@Number : Type. A leading "VAR " sets IsVar and
        /// is stripped from the name. For a type word followed by an object number, ID is that
        /// object number: "Cust@1000 : Record 18;" gives Name Cust and ID 18. When the type word
        /// names an object type, a reference carrying that ID is also recorded.
        /// </summary>
        private static NavObjectVariable getVariableFromString(string line, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            var returnValue = new NavObjectVariable
            {
                DataType = NavObjectDataType.Unknown,
                IsArray = false,
                IsLocal = false,
                IsTemporary = false
            };

            // 13  : Buchung;
            var parts = line.Split(new[] { "@" }, StringSplitOptions.None);
            parts[0] = parts[0].TrimStart(' ').TrimEnd(' ');
            parts[1] = parts[1].TrimStart(' ').TrimEnd(' ');

            if (parts[0].StartsWith("VAR "))
            {
                returnValue.IsVar = true;
                parts[0] = parts[0].Replace("VAR ", string.Empty);
            }
            returnValue.Name = parts[0];

            // 13  : Buchung;
            parts = parts[1].Split(new[] { ":" }, StringSplitOptions.None);
            // The part before ':' is the number after '@'; the part after it is the type text.
            parts[0] = parts[0].TrimStart(' ').TrimEnd(' ');
            parts[1] = parts[1].TrimStart(' ').TrimEnd(' ');

            // TEMPORARY Record 50142 Abwesenheit;
            var size = string.Empty;
            string typeName;

            // Record 14 debit;
            if (parts[1].Contains(" "))
            {
                //ARRAY[20] OF Code[10]; in ARRAY[20] OF Code  [10];
                if (parts[1].Contains("ARRAY"))
                {
                    // Array form, for example "Amounts@1001 : ARRAY [20] OF Code[10];". ID becomes
                    // 1001, or 0 when TryParse fails. The fourth space-separated word "Code[10];"
                    // gives type Code and length 10, and the dimension [20] is not stored.
                    var idx = parts[0].Replace(";", string.Empty);
                    int id;
                    int.TryParse(idx, out id);
                    returnValue.ID = id;

                    parts = parts[1].Split(new[] { " " }, StringSplitOptions.None);
                    string type;
                    if (parts[3].Contains("["))
                    {
                        var bracketParts = parts[3].Split(new[] { "[" }, StringSplitOptions.None);
                        type = bracketParts[0];
                        size = bracketParts[1].Replace("]", string.Empty).Replace(";", string.Empty);
                    }
                    else
                    {
                        type = parts[3].Replace(";", string.Empty);
                    }

                    returnValue.DataType = NavObjectDataTypeClass.GetDataObjectTypeByString(type);
                    returnValue.Length = size;
                    returnValue.IsArray = true;
                    return returnValue;
                }

                // Record 14 debit;
                parts = parts[1].Split(new[] { " " }, StringSplitOptions.None);
                // "TEMPORARY Record 18;" gives type Record, ID 18 and IsTemporary; an ID that does
                // not parse leaves 0.
                if (parts[0] == "TEMPORARY")
                {
                    typeName = parts[1].TrimStart(' ').TrimEnd(' ');
                    var idx = parts[2].Replace(";", string.Empty);
                    int id;
                    int.TryParse(idx, out id);
                    returnValue.ID = id;

                    returnValue.IsTemporary = true;
                }
                else
                {
                    typeName = parts[0].TrimStart(' ').TrimEnd(' ');
                    var idx = parts[1].Replace(";", string.Empty);
                    int id;
                    int.TryParse(idx, out id);
                    returnValue.ID = id;
                }
            }
            else if (parts[1].Contains("["))
            {
                // "ttext[20];"
                var bracketParts = parts[1].Split(new[] { "[" }, StringSplitOptions.None);
                // A bracketed type without spaces, such as Text[50];, gives type Text and length
                // 50.
                typeName = bracketParts[0];
                size = bracketParts[1].Replace("]", string.Empty).Replace(";", string.Empty);
            }
            else
            {
                //debit;
                typeName = parts[1].Replace(";", string.Empty);
            }

            // Data type and length are set only for a recognized type word. An unrecognized word
            // containing a comma, such as the option list Open,Closed, is treated as Option.
            var dataType = NavObjectDataTypeClass.GetDataObjectTypeByString(typeName);
            if (dataType != NavObjectDataType.Unknown)
            {
                returnValue.DataType = dataType;
                returnValue.Length = size;
            }
            else
            {
                if (typeName.Contains(','))
                {
                    returnValue.DataType = NavObjectDataType.Option;
                }
            }

            // Separately, a type word that names an object type creates a reference whose ObjectID
            // is the ID found above as text, e.g. 18 for Record 18.
            var objectType = NavObjectTypeClass.GetObjectTypeByString(typeName);
            if (objectType != NavObjectType.Unknown)
            {
                var objectReference = new NavObjectReference
                {
                    ObjectID = returnValue.ID.ToString(),
                    ObjectType = objectType
                };

                returnValue.ReferenceProperties.Add(objectReference);
                if (!referenceList.Any(existingReference => (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectID != null && existingReference.ObjectID == objectReference.ObjectID) || (existingReference.ObjectType == objectReference.ObjectType && objectReference.ObjectName != null && existingReference.ObjectName == objectReference.ObjectName)))
                {
                    referenceList.Add(objectReference);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Recognizes a trigger start of the form &lt;name&gt;=VAR or &lt;name&gt;=BEGIN at the
        /// start of line after its spaces, and returns false without consuming anything otherwise.
        /// On a match it creates a local NavObjectFunction named after the trigger and reads its
        /// VAR declarations if present. checkCode then collects the code through the closing END;,
        /// the function is added to functions, and i ends on the line after that END;.
        /// </summary>
        private static bool checkTrigger(string line, ref string objectText, ObservableCollection<NavObjectFunction> functions, string triggerName, string[] lines, ref int i, NavObjectType currentObjectType, TriggerPosition triggerPos, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            var triggerStringVar = triggerName + "=VAR";
            var triggerStringBegin = triggerName + "=BEGIN";

            var inVars = false;
            var haveVar = false;

            if (line.TrimStart(' ').StartsWith(triggerStringVar))
            {
                haveVar = true;
            }

            if (!line.TrimStart(' ').StartsWith(triggerStringVar) && !line.TrimStart(' ').StartsWith(triggerStringBegin))
            {
                return false;
            }

            var function = new NavObjectFunction
            {
                Name = triggerName,
                IsLocal = true,
            };

            // Check vor VAR Element
            if (haveVar)
            {
                // HasVar tells checkCode that the trigger's first line need not hold BEGIN.
                if (triggerPos != null)
                {
                    triggerPos.HasVar = true;
                }
                objectText = objectText + lines[i] + "\r\n";
                i = i + 1;

                while (!inVars)
                {
                    NavObjectVariable v;
                    // The VAR section ends at the line that is exactly BEGIN after its leading
                    // spaces; that line is left for checkCode.
                    if (lines[i].TrimStart(' ') == "BEGIN")
                    {
                        inVars = true;
                    }
                    else
                    {
                        // A declaration continued on the next line, one without '@', BEGIN or END,
                        // is joined with it before parsing.
                        if (lines.Length >= i + 1 && !lines[i + 1].Contains("@") && !lines[i + 1].Contains("BEGIN") && !lines[i + 1].Contains("END"))
                        {
                            v = getVariableFromString(lines[i] + lines[i + 1].TrimStart(' ').TrimEnd(' '), referenceList, navObjectCheckingLists);
                            objectText = objectText + lines[i] + "\r\n";
                            i = i + 1;
                        }
                        else
                        {
                            v = getVariableFromString(lines[i], referenceList, navObjectCheckingLists);
                        }

                        v.IsLocal = true;
                        function.Variables.Add(v);
                        objectText = objectText + lines[i] + "\r\n";
                        i = i + 1;
                    }


                }
            }

            // Codezeilen in den Trigger schreiben, wenn der Trigger einen Codeteil hat, gezählt nach BEGIN, Triggerblock als Parameter für Codeblocküberprüfung
            var startString = haveVar ? triggerStringVar : triggerStringBegin;
            // For "    OnValidate=BEGIN" the trigger starts at column 4 and BEGIN at column 15.
            // checkCode therefore pads the start text with four spaces, expects the closing "END;"
            // at column 15 and takes code text from column 17, so more deeply indented END; lines
            // inside the code do not end the trigger.
            var endString = "END;";
            checkCode(line, ref objectText, function.CodeLines, lines, ref i, DefaultNavClass.Trigger.TriggerType.Control, startString, endString, triggerPos);

            functions.Add(function);
            return true;
        }

        /// <summary>
        /// Prüft Funktionen-Kopf auf Seitenebene nach Variablen
        /// </summary>
        /// <param name="objectText">Ziel Objekttext</param>
        /// <param name="function">Prüffunktion</param>
        /// <param name="lines">Array vom Objekttext</param>
        /// <param name="i">Änderungsrate von Objekt</param>
        /// <param name="referenceList">Verweisliste</param>
        /// <param name="navObjectCheckingLists">Checkliste für NavObjects</param>
        private static bool checkFunctionVars(ref string objectText, NavObjectFunction function, string[] lines, ref int i, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            // Reads the optional "    VAR" section after a procedure header. Without it, nothing
            // is consumed and false is returned. Otherwise every line up to the one reading BEGIN
            // after its spaces is parsed as a local variable and buffered, and i stops on the
            // BEGIN line for checkCode.
            var inVars = false;

            if (!lines[i].StartsWith("    VAR"))
            {
                return false;
            }

            objectText = objectText + lines[i] + "\r\n";
            i = i + 1;

            while (!inVars)
            {
                if (lines[i].TrimStart(' ') == "BEGIN")
                {
                    inVars = true;
                }
                else
                {
                    var v = getVariableFromString(lines[i], referenceList, navObjectCheckingLists);
                    v.IsLocal = true;

                    function.Variables.Add(v);
                    objectText = objectText + lines[i] + "\r\n";
                    i = i + 1;
                }
            }
            return true;
        }

        /// <summary>
        /// Globale Variablen Block prüfen
        /// </summary>
        /// <param name="objectText">Ziel Objekttext</param>
        /// <param name="variables">List aller gefundenen Variablen</param>
        /// <param name="lines">Array vom Objekttext</param>
        /// <param name="i">Änderungsrate von Objekt</param>
        /// <param name="referenceList">Verweisliste</param>
        /// <param name="navObjectCheckingLists">Checkliste für NavObjects</param>
        private static bool checkGlobalVars(ref string objectText, ObservableCollection<NavObjectVariable> variables, string[] lines, ref int i, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            // Same pattern for the global VAR section of the Code block, but it ends at the first
            // blank or space-only line instead of BEGIN, and the variables keep IsLocal false. The
            // blank line stays at i for the caller to buffer.
            var inVars = false;

            if (!lines[i].StartsWith("    VAR"))
            {
                return false;
            }

            objectText = objectText + lines[i] + "\r\n";
            i = i + 1;

            while (!inVars)
            {
                if (lines[i].TrimStart(' ') == string.Empty)
                {
                    inVars = true;
                }
                else
                {
                    var v = getVariableFromString(lines[i], referenceList, navObjectCheckingLists);
                    variables.Add(v);

                    objectText = objectText + lines[i] + "\r\n";
                    i = i + 1;
                }
            }
            return true;
        }

        /// <summary>
        /// Keys Block prüfen
        /// </summary>
        /// <param name="objectText">Zielobjekttext</param>
        /// <param name="keys">List mit den Felder und Key Felder</param>
        /// <param name="lines">Array vom Objekttext</param>
        /// <param name="i">Änderungsrate von Objekt</param>
        private static bool checkKeys(ref string objectText, ObservableCollection<NavObjectKey> keys, string[] lines, ref int i)
        {
            // A key entry starts with "    { " and may span lines. Lines are joined without
            // separator until one containing " }", which stays at i for the caller. After the
            // braces are removed, the second ';' column is the key's field list: "    {    ;No.
            // ;Clustered=Yes }" gives Key "No.".
            var combineLine = string.Empty;
            var endOfKeyGroup = false;

            if (!lines[i].StartsWith("    { "))
            {
                return false;
            }

            while (!endOfKeyGroup)
            {
                combineLine += lines[i];

                if (lines[i].Contains(" }"))
                {
                    endOfKeyGroup = true;
                }
                else
                {
                    objectText = objectText + lines[i] + "\r\n";
                    i = i + 1;
                }
            }
            combineLine = combineLine.Replace("    { ", string.Empty);
            combineLine = combineLine.Replace(" }", string.Empty);

            var columns = combineLine.Split(new[] { ";" }, StringSplitOptions.None);

            var key = new NavObjectKey
            {
                Key = columns[1].TrimEnd(' ')
            };

            keys.Add(key);

            return true;
        }

        /// <summary>
        /// FieldGroups Block prüfen
        /// </summary>
        /// <param name="objectText">Zielobjekttext</param>
        /// <param name="fieldGroups">List mit den Field-Groups Felder</param>
        /// <param name="lines">Array vom Objekttext</param>
        /// <param name="i">Änderungsrate von Objekt</param>
        private static bool checkFieldGroups(ref string objectText, ObservableCollection<NavObjectFieldGroup> fieldGroups, string[] lines, ref int i)
        {
            // Gathers lines like checkKeys. The three ';' columns become No, Type and Fields: "
            // { 1   ;DropDown ;No.,Name }" gives 1, DropDown and No.,Name. Only trailing spaces of
            // a column are trimmed.
            var combineLine = string.Empty;
            var endOfFieldGroup = false;

            if (!lines[i].StartsWith("    { "))
            {
                return false;
            }

            while (!endOfFieldGroup)
            {
                combineLine += lines[i];

                if (lines[i].Contains(" }"))
                {
                    endOfFieldGroup = true;
                }
                else
                {
                    objectText = objectText + lines[i] + "\r\n";
                    i = i + 1;
                }
            }
            combineLine = combineLine.Replace("    { ", string.Empty);
            combineLine = combineLine.Replace(" }", string.Empty);

            var columns = combineLine.Split(new[] { ";" }, StringSplitOptions.None);

            var fieldGroup = new NavObjectFieldGroup
            {
                No = columns[0].TrimEnd(' '),
                Type = columns[1].TrimEnd(' '),
                Fields = columns[2].TrimEnd(' ')
            };
            fieldGroups.Add(fieldGroup);

            return true;
        }

        /// <summary>
        /// Reads a field header: the ';' columns are number, an ignored column, name and type, and
        /// what follows is the field's property and trigger text. ref line receives that remainder,
        /// left-padded with spaces to the full line's length so the text keeps its column
        /// positions. Trigger columns measured by triggerPosition on the full line therefore line
        /// up with it. An empty name or any exception gives null, which callers also use to tell
        /// whether a line begins a new field.
        /// </summary>
        private static NavObjectField getFieldObjectFromLine(ref string line)
        {
            var orgLine = line;
            var workLine = line;

            // 1 1		;  ;No.                     ;Code20        ;TableRelation=Job;
            // { 5000000;3  ;CONST               ;Option        ;SourceExpr=FORMAT(GLEntry."Source Type") }
            // { 10000000;0;Z_komplett aufgesetzt         ;Boolean         ;Description=Prüfe ab hier die Script-Korrektheit,ENU=Check from here the script fixes }

            try
            {
                var field = new NavObjectField();
                workLine = workLine.Replace("    { ", string.Empty);
                // Example: from "    { 1   ;   ;No.      ;Code20        }" the prefix is removed,
                // the number is 1, the empty column is skipped and the name is No. For the type no
                // ';' is left, so getSeperatedStringByChar cuts at '}', returning Code20 and an
                // empty remainder.
                var fieldNo = getSeperatedStringByChar(ref workLine, ';');

                getSeperatedStringByChar(ref workLine, ';');

                var fieldName = getSeperatedStringByChar(ref workLine, ';');

                if (fieldName == string.Empty)
                {
                    return null;
                }

                var fieldType = getSeperatedStringByChar(ref workLine, ';');
                workLine = workLine.TrimStart(' ').TrimEnd(' ');

                // DataType takes StringNumeric's text part of the type, and Length its numeric
                // part when there is one.
                var numeric = StringNumeric.GetStringNumeric(fieldType);

                field.DataType = numeric.TextString;

                if (numeric.NumericString != string.Empty)
                {
                    field.Length = numeric.NumericString;
                }

                field.FieldName = fieldName;
                field.FieldNo = fieldNo;
                line = workLine;

                // Padding applies only to a non-empty remainder; an empty one means the header
                // held nothing after its columns.
                if (line != string.Empty)
                {
                    line = line.PadLeft(orgLine.Length, ' ');
                }

                return field;
            }
            catch
            {
                // Any parse failure, such as a line missing the expected separators, counts as
                // "not a field".
                return null;
            }
        }

        /// <summary>
        /// Action header variant: entries are indented by six spaces, and the columns are ID, an
        /// ignored column and the value stored as ActionName. The remainder and padding work as for
        /// fields.
        /// </summary>
        private static NavObjectAction getActionObjectFromLine(ref string line)
        {
            var orgLine = line;
            var workLine = line;

            // 1 1		;  ;No.                     ;Code20        ;TableRelation=Job;
            // { 5000000;3  ;CONST               ;Option        ;SourceExpr=FORMAT(GLEntry."Source Type") }
            // { 10000000;0;Z_komplett aufgesetzt         ;Boolean         ;Description=Prüfe ab hier die Script-Korrektheit,ENU=Check from here the script fixes }

            try
            {
                var action = new NavObjectAction();
                workLine = workLine.Replace("      { ", string.Empty);
                var actionId = getSeperatedStringByChar(ref workLine, ';');

                getSeperatedStringByChar(ref workLine, ';');

                var actionName = getSeperatedStringByChar(ref workLine, ';');

                if (actionName == string.Empty)
                {
                    return null;
                }

                workLine = workLine.TrimStart(' ').TrimEnd(' ');

                action.ActionName = actionName;
                action.ActionID = actionId;
                line = workLine;

                if (line != string.Empty)
                {
                    line = line.PadLeft(orgLine.Length, ' ');
                }

                return action;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Page control header: ID, an ignored column, then the value stored as ControlName;
        /// remainder and padding as for fields.
        /// </summary>
        private static NavObjectControl getPageControlObjectFromLine(ref string line)
        {
            var orgLine = line;
            var workLine = line;

            try
            {
                var control = new NavObjectControl();
                workLine = workLine.Replace("    { ", string.Empty);
                var controlId = getSeperatedStringByChar(ref workLine, ';');

                getSeperatedStringByChar(ref workLine, ';');

                var controlName = getSeperatedStringByChar(ref workLine, ';');

                if (controlName == string.Empty)
                {
                    return null;
                }

                workLine = workLine.TrimStart(' ').TrimEnd(' ');

                control.ControlName = controlName;
                control.ControlID = controlId;
                line = workLine;

                if (line != string.Empty)
                {
                    line = line.PadLeft(orgLine.Length, ' ');
                }

                return control;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Form-style control header with a different column order: ID first, then the value stored
        /// as ControlName, then an ignored column.
        /// </summary>
        private static NavObjectControl getControlObjectFromLine(ref string line)
        {
            var orgLine = line;
            var workLine = line;

            try
            {
                var control = new NavObjectControl();
                workLine = workLine.Replace("    { ", string.Empty);

                var controlId = getSeperatedStringByChar(ref workLine, ';');

                var controlName = getSeperatedStringByChar(ref workLine, ';');

                getSeperatedStringByChar(ref workLine, ';');

                if (controlName == string.Empty)
                {
                    return null;
                }

                workLine = workLine.TrimStart(' ').TrimEnd(' ');

                control.ControlName = controlName;
                control.ControlID = controlId;
                line = workLine;

                if (line != string.Empty)
                {
                    line = line.PadLeft(orgLine.Length, ' ');
                }

                return control;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Feldblock prüfen
        /// </summary>
        /// <param name="objectText">Zielobjekttext</param>
        /// <param name="currentObjectType">aktueller NavObject Typ</param>
        /// <param name="fields">List aller gefundenen Felder</param>
        /// <param name="lines">Array vom Objekttext</param>
        /// <param name="i">Änderungsrate von Objekt</param>
        /// <param name="referenceList">Verweisliste</param>
        /// <param name="navObjectCheckingLists">Checkliste für NavObjects</param>
        private static bool checkFields(ref string objectText, NavObjectType currentObjectType, ObservableCollection<NavObjectField> fields, string[] lines, ref int i, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            // Parses one field entry and its continuation lines. The loop looks one line ahead and
            // stops when the next line is itself a field header or closes the field list ("  }").
            // Until then, trigger lines go to checkTrigger, and other lines are buffered and added
            // to the field's property text, separated by CRLF. The entry's last line stays at i
            // for the caller.
            if (!lines[i].StartsWith("    { "))
            {
                return false;
            }

            // 1 1		;  ;No.                     ;Code20        ;TableRelation=Job;
            // { 5000000;3  ;CONST               ;Option        ;SourceExpr=FORMAT(GLEntry."Source Type") }
            // { 10000000;0;Z_komplett aufgesetzt         ;Boolean         ;Description=Prüfe ab hier die Script-Korrektheit,ENU=Check from here the script fixes }
            // { 1430702 ;1 ;Group              ; CaptionML=[ENU=Group;
            //                                             DEU=Gruppe] }
            var line = lines[i];
            var field = getFieldObjectFromLine(ref line);
            if (field == null)
            {
                return false;
            }

            // triggerLine starts as the padded remainder of the header, so a trigger written on
            // the header line is matched at its real column; later it is the current raw line.
            var triggerLine = line != string.Empty ? line : lines[i];

            while (true)
            {
                var nextLine = lines[i + 1];
                if (getFieldObjectFromLine(ref nextLine) != null || lines[i + 1].StartsWith("  }"))
                {
                    break;
                }

                var triggerPos = triggerPosition(lines[i], DefaultNavClass.Trigger.GetList(currentObjectType, DefaultNavClass.Trigger.TriggerType.Control));

                if (triggerPos != null)
                {
                    // checkTrigger moves the trigger's code into field.Trigger and sets i to the
                    // line after its END;.
                    if (checkTrigger(triggerLine, ref objectText, field.Trigger, triggerPos.Triggername, lines, ref i, currentObjectType, triggerPos, referenceList, navObjectCheckingLists))
                    {
                        // skip check from text, Procedure are checked in Sub
                    }
                }
                else
                {
                    // For a non-trigger line, the current line is buffered, i advances, and the
                    // next line is added to the property text unless it is blank.
                    if (line != string.Empty)
                    {
                        line = line + "\r\n";
                    }
                    objectText = objectText + lines[i] + "\r\n";
                    i = i + 1;

                    if (lines[i].TrimStart(' ').TrimEnd(' ') != string.Empty)
                    {
                        line = line + lines[i];
                    }
                }

                triggerLine = lines[i];
            }

            // Brace markers are stripped and the lines are trimmed and joined without separator,
            // giving one string such as "TableRelation=Job;Editable=No" for checkProperties.
            line = line.Replace("    { ", string.Empty);
            line = line.Replace(" }", string.Empty);

            var singlelines = line.Split(new[] { "\r\n" }, StringSplitOptions.None);

            var propertyString = singlelines.Aggregate(string.Empty, (current, singleline) => current + (singleline.TrimStart(' ').TrimEnd(' ')));

            checkProperties(currentObjectType, field.Properties, propertyString, referenceList, navObjectCheckingLists);

            fields.Add(field);

            return true;
        }

        /// <summary>
        /// Aktionsblock prüfen
        /// </summary>
        /// <param name="objectText">Zielobjekttext</param>
        /// <param name="currentObjectType">aktueller NavObject Typ</param>
        /// <param name="actions">List aller gefundenen Felder</param>
        /// <param name="lines">Array vom Objekttext</param>
        /// <param name="i">Änderungsrate von Objekt</param>
        /// <param name="referenceList">Verweisliste</param>
        /// <param name="navObjectCheckingLists">Checkliste für NavObjects</param>
        private static bool checkActions(ref string objectText, NavObjectType currentObjectType, ObservableCollection<NavObjectAction> actions, string[] lines, ref int i, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            // Same procedure as checkFields for action entries: entries start with "      {", the
            // list ends at a line starting with "    }", and triggers come from the ActionList
            // trigger list.
            if (!lines[i].StartsWith("      {"))
            {
                return false;
            }

            var line = lines[i];
            var action = getActionObjectFromLine(ref line);
            if (action == null)
            {
                return false;
            }

            var triggerLine = line != string.Empty ? line : lines[i];

            while (true)
            {
                var nextLine = lines[i + 1];
                if (getActionObjectFromLine(ref nextLine) != null || lines[i + 1].StartsWith("    }"))
                {
                    break;
                }

                var triggerPos = triggerPosition(lines[i], DefaultNavClass.Trigger.GetList(currentObjectType, DefaultNavClass.Trigger.TriggerType.ActionList));

                if (triggerPos != null)
                {
                    if (checkTrigger(triggerLine, ref objectText, action.Trigger, triggerPos.Triggername, lines, ref i, currentObjectType, triggerPos, referenceList, navObjectCheckingLists))
                    {
                        // skip check from text, Procedure are checked in Sub
                    }
                }
                else
                {
                    if (line != string.Empty)
                    {
                        line = line + "\r\n";
                    }
                    objectText = objectText + lines[i] + "\r\n";
                    i = i + 1;

                    if (lines[i].TrimStart(' ').TrimEnd(' ') != string.Empty)
                    {
                        line = line + lines[i];
                    }
                }

                triggerLine = lines[i];
            }

            line = line.Replace("      {", string.Empty);
            line = line.Replace(" }", string.Empty);

            var singlelines = line.Split(new[] { "\r\n" }, StringSplitOptions.None);

            var propertyString = singlelines.Aggregate(string.Empty, (current, singleline) => current + (singleline.TrimStart(' ').TrimEnd(' ')));

            checkProperties(currentObjectType, action.Properties, propertyString, referenceList, navObjectCheckingLists);
            actions.Add(action);

            return true;
        }

        /// <summary>
        /// Controlblock prüfen
        /// </summary>
        /// <param name="objectText">Zielobjekttext</param>
        /// <param name="currentObjectType">aktueller NavObject Typ</param>
        /// <param name="controls">List aller gefundenen Felder</param>
        /// <param name="lines">Array vom Objekttext</param>
        /// <param name="i">Änderungsrate von Objekt</param>
        /// <param name="referenceList">Verweisliste</param>
        /// <param name="navObjectCheckingLists">Checkliste für NavObjects</param>
        private static bool checkControls(ref string objectText, NavObjectType currentObjectType, ObservableCollection<NavObjectControl> controls, string[] lines, ref int i, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            // Same procedure as checkFields for controls, except that page and form headers are
            // read with different column orders and a MENUITEMS section is split off from the
            // property text.
            if (!lines[i].StartsWith("    {"))
            {
                return false;
            }

            var line = lines[i];
            var control = currentObjectType == NavObjectType.Page ? getPageControlObjectFromLine(ref line) : getControlObjectFromLine(ref line);
            if (control == null)
            {
                return false;
            }

            var triggerLine = line != string.Empty ? line : lines[i];

            while (true)
            {
                var nextLine = lines[i + 1];
                if (getControlObjectFromLine(ref nextLine) != null || lines[i + 1].StartsWith("  }"))
                {
                    break;
                }

                var triggerPos = triggerPosition(lines[i], DefaultNavClass.Trigger.GetList(currentObjectType, DefaultNavClass.Trigger.TriggerType.Control));

                if (triggerPos != null)
                {
                    if (checkTrigger(triggerLine, ref objectText, control.Trigger, triggerPos.Triggername, lines, ref i, currentObjectType, triggerPos, referenceList, navObjectCheckingLists))
                    {
                        // skip check from text, Procedure are checked in Sub
                    }
                }
                else
                {
                    if (line != string.Empty)
                    {
                        line = line + "\r\n";
                    }
                    objectText = objectText + lines[i] + "\r\n";
                    i = i + 1;

                    if (lines[i].TrimStart(' ').TrimEnd(' ') != string.Empty)
                    {
                        line = line + lines[i];
                    }
                }

                triggerLine = lines[i];
            }

            line = line.Replace("    {", string.Empty);
            line = line.Replace(" }", string.Empty);

            var singlelines = line.Split(new[] { "\r\n" }, StringSplitOptions.None);

            var propertyString = string.Empty;

            string[] singleLinesForMenuItems = null;
            var haveMenuItems = false;

            // From the first line containing "Menu=MENUITEMS" on, every remaining line, the menu
            // line included, goes to singleLinesForMenuItems and is left out of the property
            // string. The array is sized to those lines: with five lines and the menu at index 2
            // it holds three entries.
            for (var lineIndex = 0; lineIndex < singlelines.Length; lineIndex++)
            {
                var haveItem = false;
                if (singlelines[lineIndex].Contains("Menu=MENUITEMS") || haveMenuItems)
                {
                    if (!haveMenuItems)
                    {
                        singleLinesForMenuItems = new string[singlelines.Length - lineIndex];
                    }

                    haveMenuItems = true;
                    if (singleLinesForMenuItems != null)
                    {
                        // Subtracting the start index maps lineIndex = 2, 3, 4 onto slots 0, 1, 2.
                        singleLinesForMenuItems[lineIndex - (singlelines.Length - singleLinesForMenuItems.Length)] = singlelines[lineIndex];
                    }

                    haveItem = true;
                }

                if (!haveItem)
                {
                    propertyString += singlelines[lineIndex].TrimStart(' ').TrimEnd(' ');
                }
            }
            // Properties come from the non-menu text. checkMenuItems returns at once for a null
            // array, so menu items are built only when a menu section was found.
            checkProperties(currentObjectType, control.Properties, propertyString, referenceList, navObjectCheckingLists);
            checkMenuItems(currentObjectType, control.MenuItems, singleLinesForMenuItems, referenceList, navObjectCheckingLists);

            controls.Add(control);

            return true;
        }

        /// <summary>
        /// Builds menu items from the menu section lines. A line starting with ID= after trimming
        /// opens a new item whose ID is the value without spaces and semicolons, and the previous
        /// item is stored. Other non-blank lines of an open item are an OnPush trigger, parsed into
        /// the item's Trigger collection, or a property of the item. The last item is stored after
        /// the loop.
        /// </summary>
        private static bool checkMenuItems(NavObjectType currentObjectType, ObservableCollection<NavObjectMenuItem> menuItems, string[] lines, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            if (menuItems == null)
            {
                return false;
            }

            if (lines == null)
            {
                return false;
            }

            NavObjectMenuItem menuItem = null;

            for (var i = 0; i < lines.Length; i++)
            {
                var itemLine = lines[i];
                var propertyString = string.Empty;
                if (itemLine.TrimStart(' ').TrimEnd(' ').StartsWith("ID="))
                {
                    if (menuItem != null)
                    {
                        menuItems.Add(menuItem);
                    }

                    menuItem = new NavObjectMenuItem
                    {
                        MenuItemID = itemLine.Replace("ID=", string.Empty).TrimStart(' ').TrimEnd(' ').Replace(";", string.Empty)
                    };
                }
                else
                {
                    if (menuItem != null)
                    {
                        if (itemLine.TrimStart(' ').TrimEnd(' ') != string.Empty)
                        {
                            var triggerPos = triggerPosition(itemLine, new[] { "OnPush" });

                            if (triggerPos != null)
                            {
                                // propertyString only serves as the text buffer checkTrigger
                                // requires; these lines were already buffered while checkControls
                                // gathered the control.
                                if (checkTrigger(itemLine, ref propertyString, menuItem.Trigger, "OnPush", lines, ref i, currentObjectType, triggerPos, referenceList, navObjectCheckingLists))
                                {
                                    // skip
                                }
                            }
                            else
                            {
                                // Properties lesen
                                var prop = getPropertyFromString(currentObjectType, itemLine.TrimStart(' ').TrimEnd(' '), referenceList, navObjectCheckingLists);

                                if (prop != null)
                                {
                                    menuItem.Properties.Add(prop);
                                }
                            }
                        }
                    }
                }
            }

            menuItems.Add(menuItem);
            return true;
        }

        /// <summary>
        /// Properties prüfen
        /// </summary>
        /// <param name="currentObjectType">aktuelle NavObject Typ</param>
        /// <param name="properties">Property-Liste</param>
        /// <param name="line">Bereich der Properties Datei</param>
        /// <param name="referenceList">Verweisliste</param>
        /// <param name="navObjectCheckingLists">Checkliste für NavObjects</param>
        private static bool checkProperties(NavObjectType currentObjectType, ObservableCollection<NavObjectProperty> properties, string line, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            // Parses a joined property string one property at a time until it is empty. A value
            // starting with '[' runs to the first ']' plus one more character when present; any
            // other value runs to the first ';' or to the end.
            // "CaptionML=[ENU=Group;DEU=Gruppe];Editable=No;" gives CaptionML with
            // "[ENU=Group;DEU=Gruppe]", then Editable with "No". Text left without an '=' ends the
            // loop with false.
            if (properties == null)
            {
                return false;
            }
            // ActionList=ACTIONS find in Page always
            if (line == "    ActionList=ACTIONS")
            {
                // This exact string returns true without producing a property.
                return true;
            }

            // Rea, all properties which has no more }, are checke one after he other
            while (line != string.Empty)
            {
                // Improvement cannot catch If with =
                var i = line.IndexOf('=');
                if (i == -1)
                {
                    return false;
                }

                var valueEnd = 0;
                var property = string.Empty;
                if (line.Length >= i + 1 && line[i + 1] == '[')
                {
                    // Suche bis zum nächsten geschlossenen eckigen Kammer '].'
                    valueEnd = line.IndexOf(']', i + 1);
                    property = line.Length >= valueEnd + 2 ? line.Substring(0, valueEnd + 2) : line.Substring(0, valueEnd + 1);
                }
                else
                {
                    // bis zum nächsten Semikolon
                    valueEnd = line.IndexOf(';');
                    property = valueEnd != -1 ? line.Substring(0, valueEnd + 1) : line;
                }

                var prop = getPropertyFromString(currentObjectType, property, referenceList, navObjectCheckingLists);
                if (prop != null)
                {
                    properties.Add(prop);
                }

                if (property != string.Empty)
                {
                    // Replace removes every occurrence of the parsed text, so an identical
                    // property text that appears twice is parsed once.
                    line = line.Replace(property, string.Empty);
                }
            }
            return true;
        }

        /// <summary>
        /// Spaltet nach einen Char und gibt die Spalte zurück
        /// </summary>
        /// <param name="text">Zeile, die gespalten werden soll, gibt Rest nach Spaltung zurück</param>
        /// <param name="c">Char, wonach gespalten wird</param>
        /// <returns>string</returns>
        private static string getSeperatedStringByChar(ref string text, char c)
        {
            // Returns the trimmed text before the first c and removes it, separator included, from
            // text. When c is absent, the closing '}' is used instead, which yields the last
            // column before the brace. When neither occurs, IndexOf gives -1, so an empty string
            // is returned and text stays unchanged. "1   ;   ;No." returns 1 and leaves "   ;No.".
            var charIndex = text.IndexOf(c);
            if (charIndex == -1)
            {
                c = '}';
                charIndex = text.IndexOf(c);
            }
            string line;

            line = text.Substring(0, charIndex + 1);
            line = line.Replace(c.ToString(), string.Empty).TrimStart(' ');
            line = line.TrimEnd(' ');
            text = text.Remove(0, charIndex + 1);
            return line;
        }

        private static string getEndOfLineString(ref string text)
        {
            // Same cut at the first ';', without the '}' fallback: "Job;Editable=No" returns Job
            // and leaves "Editable=No". Without a ';' it returns an empty string and leaves text
            // unchanged.
            var semicolonIndex = text.IndexOf(';');
            string line;

            line = text.Substring(0, semicolonIndex + 1);
            line = line.Replace(";", string.Empty).TrimStart(' ');
            line = line.TrimEnd(' ');
            text = text.Remove(0, semicolonIndex + 1);
            return line;
        }

        private static bool checkFunctions(ref string objectText, ObservableCollection<NavObjectFunction> functions, string[] lines, ref int i, ObservableCollection<NavObjectReference> referenceList, NavObjectCheckingLists navObjectCheckingLists)
        {
            // Parses a procedure or event header, its optional VAR section and its code. The name
            // lies between the keyword and '@', and the parameters between the first '(' and the
            // last ')', split on ';'. "    PROCEDURE CalcTotal@1(Amount@1000 : Decimal;Qty@1001 :
            // Integer) : Decimal;" gives name CalcTotal and two parameters; text after the last
            // ')' is not stored.
            if (!lines[i].StartsWith("    PROCEDURE") && !lines[i].StartsWith("    LOCAL PROCEDURE") && !lines[i].StartsWith("    EVENT"))
            {
                return false;
            }

            // TriggerPosition gets only the keyword prefix here; IndexBegin is set to 4 further
            // down and defines the code column for checkCode.
            TriggerPosition triggerPosition = null;

            if (lines[i].StartsWith("    PROCEDURE"))
            {
                triggerPosition = new TriggerPosition("    PROCEDURE");
            }

            if (lines[i].StartsWith("    LOCAL PROCEDURE"))
            {
                triggerPosition = new TriggerPosition("    LOCAL PROCEDURE");
            }

            if (lines[i].StartsWith("    EVENT"))
            {
                triggerPosition = new TriggerPosition("    EVENT");
            }

            var firstBr = lines[i].IndexOf("(");
            var lastBr = lines[i].LastIndexOf(")");
            var nameText = lines[i].Substring(0, firstBr);
            var parameterText = lines[i].Substring(firstBr, lines[i].Length - firstBr - (lines[i].Length - lastBr) + 1);
            var function = new NavObjectFunction();

            var eventSub = string.Empty;

            // Event PublisherName
            if (lines[i].StartsWith("    EVENT"))
            {
                // Event headers name the publisher and the event around "::". "    EVENT
                // Sender@1000::OnAfterPost@3(...)" gives eventSub Sender and continues with
                // "OnAfterPost@3", so the stored name is "Sender ::OnAfterPost".
                var eventParts = nameText.Split(new[] { "::" }, StringSplitOptions.None);
                eventSub = eventParts[0].Replace("    EVENT", string.Empty).TrimStart(' ');
                eventSub = eventSub.TrimEnd(' ');

                // OnAfterCheckPurchaseDoc(PurchHeader@1102059005 : Record 38;PreviewMode@1102059000 : Boolean) 
                var publisherParts = eventSub.Split(new[] { "@" }, StringSplitOptions.None);
                publisherParts[0] = publisherParts[0].TrimStart(' ');
                eventSub = publisherParts[0].TrimEnd(' ');

                nameText = eventParts[1];
            }

            var nameParts = nameText.Split(new[] { "@" }, StringSplitOptions.None);

            if (lines[i].StartsWith("    PROCEDURE"))
            {
                function.IsLocal = false;
                nameParts[0] = nameParts[0].Replace("    PROCEDURE", string.Empty).TrimStart(' ');
                nameParts[0] = nameParts[0].TrimEnd(' ');
            }

            if (lines[i].StartsWith("    LOCAL PROCEDURE"))
            {
                function.IsLocal = true;
                nameParts[0] = nameParts[0].Replace("    LOCAL PROCEDURE", string.Empty).TrimStart(' ');
                nameParts[0] = nameParts[0].TrimEnd(' ');
            }

            if (lines[i].StartsWith("    EVENT"))
            {
                function.IsLocal = false;
                nameParts[0] = eventSub + " ::" + nameParts[0].TrimStart(' ').TrimEnd(' ');
            }

            function.Name = nameParts[0];
            nameParts[1] = nameParts[1].TrimStart(' ');

            nameParts[1] = nameParts[1].TrimEnd(' ');

            // All parentheses are removed, including any inside the parameter text.
            parameterText = parameterText.Replace("(", string.Empty).Replace(")", string.Empty);

            if (parameterText != string.Empty)
            {
                // Select is lazy: each parameter is parsed while the foreach below enumerates it,
                // and any reference it names enters referenceList at that moment.
                var parameters = parameterText.Split(new[] { ";" }, StringSplitOptions.None);
                var parameterVariables = parameters.Select(parameter => getVariableFromString(parameter, referenceList, navObjectCheckingLists));
                foreach (var v in parameterVariables)
                {
                    function.Parameter.Add(v);
                }
            }

            objectText = objectText + lines[i] + "\r\n";
            i = i + 1;

            if (triggerPosition != null)
            {
                // With IndexBegin 4, checkCode takes each code line from column 6. When
                // IndexTrigger is not -1, it also pads "END;" with four spaces, so only "    END;"
                // closes the procedure.
                triggerPosition.IndexBegin = 4;
            }

            // The VAR section is optional; without one, i stays put and checkCode looks at the
            // line right after the header.
            checkFunctionVars(ref objectText, function, lines, ref i, referenceList, navObjectCheckingLists);

            // lines[i] serves as first line and must contain "BEGIN", padded by IndexTrigger spaces
            // when that is not -1; otherwise checkCode consumes nothing and returns false, and the
            // function is still added.
            checkCode(lines[i], ref objectText, function.CodeLines, lines, ref i, DefaultNavClass.Trigger.TriggerType.Object, "BEGIN", "END;", triggerPosition);

            functions.Add(function);
            return true;
        }

        /// <summary>
        /// Dokumentation prüfen
        /// </summary>
        /// <param name="objectText">Zielobjekttext</param>
        /// <param name="documentations">Definitions Objekt List</param>
        /// <param name="lines">Array vom Objekttext</param>
        /// <param name="i">Änderungsrate von Objekt</param>
        private static bool checkDocumentation(ref string objectText, ObservableCollection<NavObjectDocumentation> documentations, string[] lines, ref int i)
        {
            var endOfDefinition = false;

            // The documentation section starts with a "    BEGIN" line followed by "    {"; both
            // are buffered. Every line up to "    END." is then stored as a documentation line,
            // except lines starting with "    }", which are only buffered. The END. line stays at
            // i for the caller.
            if (!lines[i].StartsWith("    BEGIN") || !lines[i + 1].StartsWith("    {"))
            {
                return false;
            }

            objectText = objectText + lines[i] + "\r\n";
            objectText = objectText + lines[i + 1] + "\r\n";
            i = i + 2;

            while (!endOfDefinition)
            {
                if (lines[i].StartsWith("    END."))
                {
                    endOfDefinition = true;
                }
                else if (lines[i].StartsWith("    }"))
                {
                    objectText = objectText + lines[i] + "\r\n";
                    i = i + 1;
                }
                else
                {
                    var doc = new NavObjectDocumentation
                    {
                        DocumentationLine = lines[i]
                    };

                    documentations.Add(doc);
                    objectText = objectText + lines[i] + "\r\n";
                    i = i + 1;
                }
            }

            return true;
        }

        /// <summary>
        /// Nav Code aufnehmen
        /// </summary>
        private static bool checkCode(string firstLine, ref string objectText, ObservableCollection<NavObjectCode> codes, string[] lines, ref int i, DefaultNavClass.Trigger.TriggerType type, string startString, string endString, TriggerPosition triggerPosition)
        {
            // Collects the code lines of a trigger or procedure. startString and endString arrive
            // unindented and are padded with spaces to the columns recorded in triggerPosition;
            // firstLine must then match the padded start, or nothing is consumed and false is
            // returned. After that, the current line is buffered and each following line is stored
            // as a NavObjectCode until a line starting with the padded endString, which is
            // buffered too; i ends after it.
            var endOfCode = false;

            // Check correct startString
            switch (type)
            {
                case DefaultNavClass.Trigger.TriggerType.Object:
                    if (triggerPosition.IndexTrigger != -1) // Check für die = +3 in die Trigger Zeilen
                    {
                        addBlankAtBeginOfLine(ref startString, triggerPosition.IndexTrigger);
                        addBlankAtBeginOfLine(ref endString, triggerPosition.IndexBegin);
                    }

                    // For procedures, the start text only needs to occur somewhere in the first
                    // line.
                    if (!firstLine.Contains(startString))
                    {
                        return false;
                    }
                    break;
                case DefaultNavClass.Trigger.TriggerType.Control:
                    if (triggerPosition.IndexTrigger != -1) // Check für die = +3 in die Trigger Zeilen
                    {
                        addBlankAtBeginOfLine(ref startString, triggerPosition.IndexTrigger);
                        // For triggers, the END; column is that of VAR when the trigger line had
                        // VAR, otherwise that of BEGIN.
                        if (triggerPosition.IndexVar != -1)
                        {
                            addBlankAtBeginOfLine(ref endString, triggerPosition.IndexVar);
                        }
                        else if (triggerPosition.IndexBegin != -1)
                        {
                            addBlankAtBeginOfLine(ref endString, triggerPosition.IndexBegin);
                        }
                    }

                    // The first line must start with the padded start text, except for a VAR
                    // trigger whose first line contains BEGIN, which skips the test.
                    if (!triggerPosition.HasVar || !firstLine.Contains("BEGIN"))
                    {
                        if (!firstLine.StartsWith(startString))
                        {
                            return false;
                        }
                    }

                    break;
            }

            objectText = objectText + lines[i] + "\r\n";
            i = i + 1;

            while (!endOfCode)
            {
                // Because StartsWith is used on the padded text, indentation is part of the match:
                // with endString padded to column 15, an END; at column 17 belongs to nested code
                // and is stored as a code line.
                if (lines[i].StartsWith(endString))
                {
                    endOfCode = true;
                    // last line
                    objectText = objectText + lines[i] + "\r\n";
                    i = i + 1;
                }
                else
                {
                    var code = new NavObjectCode();
                    var startRange = 0;

                    string line;
                    if (lines[i].TrimStart(' ').TrimEnd(' ') == string.Empty)
                    {
                        line = string.Empty;
                    }
                    else
                    {
                        // Code text starts two columns right of BEGIN, or of VAR when BEGIN is
                        // absent; IndexBegin wins when both are set.
                        if (triggerPosition.IndexVar != -1)
                        {
                            startRange = triggerPosition.IndexVar + 2;
                        }

                        if (triggerPosition.IndexBegin != -1)
                        {
                            startRange = triggerPosition.IndexBegin + 2;
                        }

                        // A line with text left of that column is stored as an empty code line,
                        // and so is a blank line. With the column at 17, a line of 17 spaces
                        // followed by "x := 1;" stores "x := 1;".
                        var indent = lines[i].Substring(0, startRange).TrimStart(' ');

                        if (indent == string.Empty)
                        {
                            line = lines[i].Substring(startRange, lines[i].Length - startRange);
                        }
                        else
                        {
                            line = string.Empty;
                        }
                    }

                    code.CodeLine = line;
                    codes.Add(code);

                    objectText = objectText + lines[i] + "\r\n";
                    i = i + 1;
                }
            }

            return true;
        }

        /// <summary>
        /// Prüft ob in der Zeile das Objekt endet
        /// </summary>
        private static bool isObjectAtEnd(ref string objectText, string[] lines, ref int i)
        {
            // An object ends at a line beginning with '}' in column 0. The caller has already
            // buffered that line, and an extra CRLF is appended after it.
            if (!lines[i].StartsWith("}"))
            {
                return false;
            }

            objectText = objectText + "\r\n";
            return true;
        }

        // Holt aus einer Trigger-Code-Zeile die Position des Triggeranfangs und des Triggerendes (BEGIN)
        private static TriggerPosition triggerPosition(string line, IEnumerable<string> triggerList)
        {
            // Returns positions for the first name in triggerList that occurs in line, provided
            // the line also contains BEGIN or VAR anywhere. IndexBegin and IndexVar are -1 when
            // that word is missing. Matching uses plain substrings, so list order decides between
            // names that contain one another. A null list or no match gives null.
            if (triggerList == null)
            {
                return null;
            }

            // Prüfung des ersten Findings

            return (from s in triggerList
                    where line.Contains(s) && (line.Contains("BEGIN") || line.Contains("VAR"))
                    select new TriggerPosition(s)
                    {
                        IndexTrigger = line.IndexOf(s),
                        IndexBegin = line.IndexOf("BEGIN"),
                        IndexVar = line.IndexOf("VAR")
                    }).FirstOrDefault();
        }

        /// <summary>
        /// Fügt einer Zeile count Leerzeichen hinzu
        /// </summary>
        private static void addBlankAtBeginOfLine(ref string line, int count)
        {
            // A count of zero or less leaves the line unchanged.
            for (var i = 0; i < count; i++)
            {
                line = " " + line;
            }
        }

        /// <summary>
        /// Writes objectText to the temp path for navObject, creating its type folder if needed,
        /// and returns that path.
        /// </summary>
        public static string ExportObjectToTempFile(string basePath, string objectText, NavObject navObject)
        {
            var filePath = ExportObjectFilePathname(basePath, navObject);
            FileManager.ExportToNavRdyImportFile(filePath, objectText);
            return filePath;
        }

        public static string ExportObjectToTempFile(string basePath, string objectText, NavObjectType type, string objectNumber)
        {
            // Writes objectText through FileManager.ExportToNavRdyImportFile at the per-type path
            // and returns that path, which ExtractObjectText stores as TempFileName.
            var filePath = ExportObjectFilePathname(basePath, type, objectNumber);
            FileManager.ExportToNavRdyImportFile(filePath, objectText);
            return filePath;
        }

        public static string ExportObjectFilePathname(string basePath, NavObject navObject)
        {
            // The path layout is basePath\<type>\<type> <ID>.txt with the ID zero-padded to ten
            // digits: type text Table and ID 18 give basePath\Table\Table 0000000018.txt. The
            // folder is created as a side effect.
            var dir = basePath + "\\" + navObject.Type.GetStringValue() + "\\";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            return dir + navObject.Type.GetStringValue() + " " + Convert.ToInt32(navObject.ID).ToString().PadLeft(10, '0') + ".txt";
        }

        public static string ExportObjectFilePathname(string basePath, NavObjectType type, string objectNumber)
        {
            var dir = basePath + "\\" + type.GetStringValue() + "\\";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // objectNumber goes through Convert.ToInt32, so "018" and "18" map to the same file
            // and non-numeric text throws.
            return dir + type.GetStringValue() + " " + Convert.ToInt32(objectNumber).ToString().PadLeft(10, '0') + ".txt";
        }

        public static SimpleNavObject GetNavObjectInfoFromFilename(string fileName)
        {
            // Reverses the naming of ExportObjectFilePathname. For "Table 0000000018.txt" the type
            // text is Table, and the number part " 0000000018" keeps its leading space, which
            // Int32.Parse accepts, giving 18. An empty name returns null; a name without a space
            // makes IndexOf return -1 and Substring throw.
            var baseName = Path.GetFileNameWithoutExtension(fileName);
            if (string.IsNullOrEmpty(baseName))
            {
                return null;
            }

            var type = baseName.Substring(0, baseName.IndexOf(" "));
            var number = baseName.Substring(baseName.IndexOf(" "), baseName.Length - baseName.IndexOf(" "));

            return new SimpleNavObject(Int32.Parse(number), type);
        }

        /// <summary>
        ///     Löscht den Ordner, in welchen alle Change-Fils gespeichert werden
        /// </summary>
        /// <returns>erfolg true/false</returns>
        public static bool ClearTempDirectory(string basePath)
        {
            try
            {
                // Deletes the whole base folder recursively, every type folder included. It
                // returns true when the folder is absent or removed, and false on any exception.
                if (Directory.Exists(GetTempDirectoryName(basePath)))
                {
                    Directory.Delete(GetTempDirectoryName(basePath), true);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///     Gibt den Ordnernamen der Changefiles zurück
        /// </summary>
        /// <returns>Ordnername</returns>
        public static string GetTempDirectoryName(string basePath)
        {
            // The temp folder is the base path itself with a trailing backslash.
            return basePath + "\\";
        }

        public static string GetTempChangedDirectoryName(string basePath)
        {
            // Changed files go to a sibling folder named after the base path plus " Changes": base
            // path X gives "X Changes\".
            return basePath + " Changes\\";
        }

        public static string GetObjectTextFromFile(string fileName)
        {
            try
            {
                // A missing file and any read exception both yield an empty string.
                return !File.Exists(fileName) ? string.Empty : FileManager.ImportNavRdyImportFile(fileName);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static bool HasTableRelationError(string content)
        {
            // NOTE: This implementation will not detect relations in function calls!

            var idx = 0;
            // Scans raw object text for every "TableRelation=" and applies the same reduction as
            // checkTableRelationString and checkTableRelationIfStatement, without building
            // references. It returns true at the first relation whose reduced text has the
            // StringNumeric text part Table, and false when none does.
            while (idx != -1)
            {
                idx = content.IndexOf("TableRelation=", idx);
                if (idx == -1)
                {
                    return false;
                }

                // idx moves past the key, so the next IndexOf resumes after this relation.
                idx += "TableRelation=".Length;

                var isIfStatement = false;
                // An IF relation is recognized by "IF " directly after the key.
                if (content[idx] == 'I' && content[idx + 1] == 'F' && content[idx + 2] == ' ')
                {
                    isIfStatement = true;
                }
                string value;
                if (!isIfStatement)
                {
                    // A plain relation is read to the end of its line.
                    value = content.Substring(idx, content.IndexOf("\r\n", idx) - idx).Replace("\r\n", string.Empty);
                    value = checkIfStatementWhere(value);
                    value = getTableFromTableString(value);
                    var numeric = StringNumeric.GetStringNumeric(value);
                    if (numeric.TextString == "Table")
                    {
                        return true;
                    }
                }
                else
                {
                    // An IF relation may span several lines, so it is read up to the first ';',
                    // with line breaks removed.
                    value = content.Substring(idx, content.IndexOf(';', idx) - idx).Replace("\r\n", string.Empty);
                    while (value.Contains("IF"))
                    {
                        if (value.StartsWith("ELSE "))
                        {
                            value = value.Remove(0, 5);
                        }
                        var elseIndex = value.IndexOf("ELSE IF", System.StringComparison.Ordinal);

                        if (elseIndex == -1)
                        {
                            // no "ELSE" found
                            elseIndex = value.Length;
                        }

                        var ifBlock = value.Substring(0, elseIndex);
                        ifBlock = checkIfStatementWhere(ifBlock);
                        var lastBr = ifBlock.LastIndexOf(")");
                        var tableName = ifBlock.Remove(0, lastBr + 1).TrimStart(' ').TrimEnd(' ');
                        tableName = getTableFromTableString(tableName);
                        var numeric = StringNumeric.GetStringNumeric(tableName);
                        if (numeric.TextString == "Table")
                        {
                            return true;
                        }
                        value = value.Remove(0, elseIndex);
                    }
                }
            }

            return false;
        }
    }
}
