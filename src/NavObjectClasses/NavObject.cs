/*
 * Holds one object's identity, header values, temporary file paths, source-control comparison
 * flags and parsed code collections, and raises PropertyChanged so bound grids and views follow
 * every change. Most setters ignore a value equal to the current one and turn null strings into
 * empty ones. Several setters also update linked state: the four comparison flags feed TFSIsDiff,
 * TFSItemState drives three of those flags, and the two file paths drive IsObjectTextAvailable and
 * IsChanged. The copy constructor and CopyComplete go through the public setters, so those side
 * effects happen during copying too. An edited file is parked with ChangeObjectTemporaryUntilSave
 * and made permanent with SaveTemporaryChanged, which copies files on disk.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using selsanex.TFSConnector;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public class NavObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Source-control status text. It stays non-null except when null is assigned while
        /// ChangeType is non-empty; in that case the TFS setter stores null.
        /// </summary>
        private string _tfs = string.Empty;
        private string _tfsVersionList = string.Empty;
        private string _tfsFilePath = string.Empty;
        private string _tfsServerPath = string.Empty;
        private string _checkedOutBy = string.Empty;
        private string _changeType = string.Empty;
        /// <summary>
        /// Selection flags. They are never copied by the copy constructor or CopyComplete, and an
        /// error flag set to true clears Marked.
        /// </summary>
        private bool _marked = false;
        private bool _functionMarked = false;
        /// <summary>
        /// Derived value: the setters of TFSIsNewer, TFSIsOlder, TFSOtherDifferent and TFSIsNew
        /// keep it equal to the OR of those four flags.
        /// </summary>
        private bool _tfsIsDiff = false;
        private bool _tfsIsNewer = false;
        private bool _tfsIsOlder = false;
        private bool _tfsOtherDifferent = false;
        private bool _tfsIsNew = false;
        /// <summary>
        /// The default Identical matches the three flags derived from it (Newer, Older,
        /// OtherDifferent), which all start false.
        /// </summary>
        private TfsItemState _tfsItemState = TfsItemState.Identical;
        private NavObjectType _type;
        private int _id;
        private string _name = string.Empty;
        private string _tempFileName = string.Empty;
        private string _codeText = string.Empty;
        /// <summary>
        /// These two fields are also written directly by the TempChangedFileName and TempFileName
        /// setters, which skip the equality check in their own setters.
        /// </summary>
        private bool _isChanged = false;
        private bool _isObjectTextAvailable = false;
        private string _tempChangedFileName = string.Empty;
        private int _positionInText = 0;
        private bool _modified = false;
        private bool _compiled = false;
        private string _versionList = string.Empty;
        /// <summary>
        /// Date and time of the object are kept as two separate DateTime values; CopyBase and
        /// ChangeObjectTemporaryUntilSave always copy both.
        /// </summary>
        private DateTime _date;
        private DateTime _time;
        /// <summary>
        /// The setters of these error flags null out the parsed collections each time they are
        /// assigned, whatever the value.
        /// </summary>
        private bool _readError = false;
        private bool _objectTextError = false;
        private bool _isAdded = false;
        /// <summary>
        /// Parsed code parts. They start null and are filled by SetExpansions or by copying;
        /// ReadError and ObjectTextError reset most of them to null.
        /// </summary>
        private ObservableCollection<NavObjectProperty> _properties;
        private ObservableCollection<NavObjectDocumentation> _documentation;
        private ObservableCollection<NavObjectField> _fields;
        private ObservableCollection<NavObjectFieldGroup> _fieldGroups;
        private ObservableCollection<NavObjectAction> _actions;
        private ObservableCollection<NavObjectControl> _controls;
        private ObservableCollection<NavObjectKey> _keys;
        private ObservableCollection<NavObjectVariable> _variables;
        private ObservableCollection<NavObjectFunction> _functions;
        private ObservableCollection<NavObjectReference> _objectReferences;
        private NavObjectCheckingLists _navObjectCheckingLists;

        /// <summary>
        /// Each assignment here matches the field's initial value, so every setter returns early or
        /// changes nothing, and no listener can be attached yet.
        /// </summary>
        public NavObject() 
        {
            TempChangedFileName = string.Empty;
            CheckedOutBy = string.Empty;
            ChangeType = string.Empty;
            TFS = string.Empty;
            Name = string.Empty;
            CodeText = string.Empty;
            VersionList = string.Empty;
        }

        /// <summary>
        /// Takes only the ID and Type from the simpler object; everything else keeps its default. A
        /// null argument throws NullReferenceException.
        /// </summary>
        public NavObject(SimpleNavObject simpleNavObject)
        {
            TempChangedFileName = string.Empty;
            CheckedOutBy = string.Empty;
            ChangeType = string.Empty;
            TFS = string.Empty;
            Name = string.Empty;
            CodeText = string.Empty;
            VersionList = string.Empty;

            ID = simpleNavObject.ID;
            Type = simpleNavObject.Type;
        }

        /// <summary>
        /// Copies the other object's public state into a new instance. Source-control state and
        /// selection flags are left at their defaults.
        /// </summary>
        public NavObject(NavObject navObject)
        {
            TempChangedFileName = string.Empty;
            CheckedOutBy = string.Empty;
            ChangeType = string.Empty;
            TFS = string.Empty;
            Name = string.Empty;
            CodeText = string.Empty;
            VersionList = string.Empty;

            // Reflection through TypeDescriptor sets every property through its public setter, so
            // side effects apply. Setting ReadError or ObjectTextError clears the parsed
            // collections, and the file-path setters recompute IsObjectTextAvailable and
            // IsChanged.
            foreach (PropertyDescriptor propDesc in TypeDescriptor.GetProperties(navObject))
            {
                // Skipping these names makes the copy start as not compared with source control
                // and not marked, whatever the source shows.
                if (propDesc.Name == "TFS" || propDesc.Name == "CheckedOutBy" || propDesc.Name == "ChangeType" || propDesc.Name == "TFSIsNewer" ||
                    propDesc.Name == "TFSIsOlder" || propDesc.Name == "TFSOtherDifferent" || propDesc.Name == "TFSIsDiff" || propDesc.Name == "TFSIsNew" ||
                    propDesc.Name == "TFSVersionList" || propDesc.Name == "TFSServerPath" || propDesc.Name == "TFSFilePath" ||
                    propDesc.Name == "TFSItemState" || propDesc.Name == "Marked" || propDesc.Name == "FunctionMarked")
                {
                    continue;
                }

                object value = propDesc.GetValue(navObject);

                // Null values are skipped. A source with null collections therefore leaves this
                // new object's collections at their initial null.
                if (value != null)
                {
                    propDesc.SetValue(this, value);
                }
            }
        }

        /// <summary>
        /// Takes the parsed collections from an object that was read in full. The instances are
        /// shared, not copied, so later edits to a collection show up in both objects.
        /// </summary>
        public void SetExpansions(NavObject obj)
        {
            // A missing parse result is recorded as an object text error. That setter also unmarks
            // the object and nulls the parsed collections.
            if (obj == null)
            {
                ObjectTextError = true;
                return;
            }

            Functions = obj.Functions;
            Properties = obj.Properties;
            Documentation = obj.Documentation;
            Fields = obj.Fields;
            FieldGroups = obj.FieldGroups;
            Variables = obj.Variables;
            Keys = obj.Keys;
            Controls = obj.Controls;
            Actions = obj.Actions;
            ObjectReferences = obj.ObjectReferences;
            NavObjectCheckingLists = obj.NavObjectCheckingLists;
        }

        /// <summary>
        /// Copies the six header values (Compiled, Modified, Date, Time, VersionList, Name) and
        /// leaves collections, file paths and source-control state as they are. A null argument
        /// throws NullReferenceException.
        /// </summary>
        public void CopyBase(NavObject navObject)
        {
            if (navObject.Compiled != Compiled)
            {
                Compiled = navObject.Compiled;
            }

            if (navObject.Modified != Modified)
            {
                Modified = navObject.Modified;
            }

            if (navObject.Date != Date)
            {
                Date = navObject.Date;
            }

            if (navObject.Time != Time)
            {
                Time = navObject.Time;
            }

            if (navObject.VersionList != VersionList)
            {
                VersionList = navObject.VersionList;
            }

            if (navObject.Name != Name)
            {
                Name = navObject.Name;
            }
        }

        /// <summary>
        /// Copies everything except source-control state and selection flags from a freshly read
        /// object. On null, the object is flagged with ObjectTextError instead.
        /// </summary>
        public void CopyComplete(NavObject navObject)
        {
            if (navObject == null)
            {
                ObjectTextError = true;
                return;
            }

            // Each value passes through this object's setters. Property side effects such as
            // clearing collections through the error flags depend on the order TypeDescriptor
            // returns the properties.
            foreach (PropertyDescriptor propDesc in TypeDescriptor.GetProperties(navObject))
            {
                if (propDesc.Name == "TFS" || propDesc.Name == "CheckedOutBy" || propDesc.Name == "ChangeType" || propDesc.Name == "TFSIsNewer" ||
                    propDesc.Name == "TFSOtherDifferent" || propDesc.Name == "TFSIsDiff" || propDesc.Name == "TFSIsOlder" ||
                    propDesc.Name == "TFSVersionList" || propDesc.Name == "TFSServerPath" || propDesc.Name == "TFSFilePath" ||
                    propDesc.Name == "TFSItemState" || propDesc.Name == "Marked" || propDesc.Name == "FunctionMarked")
                {
                    continue;
                }

                // TFSIsNew gets special handling, and it changes the argument. Trace: when the
                // source's flag is false, it is skipped and this object keeps its own value. When
                // it is true, the source's flag is cleared first, so the value then read and
                // copied here is false as well.
                if (propDesc.Name == "TFSIsNew")
                {
                    if (!navObject.TFSIsNew)
                    {
                        continue;
                    }
                    else
                    {
                        navObject.TFSIsNew = false;
                    }
                }

                // A null value never overwrites. A source whose collections are null keeps this
                // object's current collections, and the same holds for a null TFS.
                object value = propDesc.GetValue(navObject);

                if (value != null)
                {
                    propDesc.SetValue(this, value);
                }
            }
        }

        /// <summary>
        /// Parks another object's temporary file as this object's pending change and takes over its
        /// header values. Name and Compiled are not copied. SaveTemporaryChanged later turns the
        /// pending file into the real one.
        /// </summary>
        public void ChangeObjectTemporaryUntilSave(NavObject navObject)
        {
            if (navObject == null)
            {
                return;
            }

            // A non-empty path makes IsChanged true through the TempChangedFileName setter; an
            // empty path makes it false.
            TempChangedFileName = navObject.TempFileName;
            VersionList = navObject.VersionList;
            Date = navObject.Date;
            Time = navObject.Time;
            Modified = navObject.Modified;
        }

        /// <summary>
        /// Returns the object to the state "not in source control". Each related value is assigned
        /// explicitly, whatever the TFS setter already cleared.
        /// </summary>
        public void ResetTfsProperties()
        {
            // TFS is assigned before ChangeType is cleared. Its setter's clearing branches run
            // only while ChangeType is empty.
            TFS = TfsItemStatus.NotInSourceControl.GetString();
            ChangeType = string.Empty;
            TFSIsNew = false;
            TFSIsNewer = false;
            TFSIsOlder = false;
            TFSOtherDifferent = false;
            TFSItemState = TfsItemState.Identical;
            TFSVersionList = string.Empty;
            TFSFilePath = string.Empty;
            TFSServerPath = string.Empty;
            CheckedOutBy = string.Empty;
        }

        /// <summary>
        /// Turns a pending change from ChangeObjectTemporaryUntilSave into the object's working
        /// file. basePath is used as a full destination file path. File.Copy exceptions propagate,
        /// and the pending path is then kept.
        /// </summary>
        public void SaveTemporaryChanged(string basePath)
        {
            if (!string.IsNullOrEmpty(TempChangedFileName))
            {
                // When the pending file differs from the working file, it overwrites the working
                // file in place, and TempFileName keeps pointing to the same path.
                if (TempChangedFileName != TempFileName)
                {
                    File.Copy(TempChangedFileName, TempFileName, true);
                }
                else
                {
                    // When the pending path is the working file itself, the file is copied to
                    // basePath and TempFileName is moved there. That setter also sets
                    // IsObjectTextAvailable to true if basePath is non-empty.
                    File.Copy(TempChangedFileName, basePath, true);
                    TempFileName = basePath;
                }

                // Clearing the pending path also sets IsChanged to false through its setter.
                TempChangedFileName = string.Empty;
            }

            // Runs even when nothing was pending, so the object is no longer flagged as added
            // after every save call.
            IsAdded = false;
        }

        /// <summary>
        /// For example, ID 18 with Name Customer gives "18", a space, the Type's text, a space and
        /// "Customer".
        /// </summary>
        public override string ToString()
        {
            return ID + " " + Type + " " + Name;
        }

        /// <summary>
        /// Same as ToString but without the name.
        /// </summary>
        public string ToString2()
        {
            return ID + " " + Type;
        }

        /// <summary>
        /// Read-only view of the same field as Type. Changing Type raises no event under this name.
        /// </summary>
        [ExpansiveMode(false)]
        [ShowInGrid(false)]
        public NavObjectType FilterType
        {
            get
            {
                return _type;
            }
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// Unlike most properties, Marked raises its event on every assignment, even when the value
        /// is unchanged.
        /// </summary>
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public bool Marked
        {
            get
            {
                return _marked;
            }
            set
            {
                _marked = value;
                notifyPropertyChanged("Marked");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public bool FunctionMarked
        {
            get
            {
                return _functionMarked;
            }
            set
            {
                _functionMarked = value;
                notifyPropertyChanged("FunctionMarked");
            }
        }
        /// <summary>
        /// Setting TFSIsDiff directly leaves the four source flags alone. Their next change
        /// recomputes it and can overwrite the direct value.
        /// </summary>
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public bool TFSIsDiff
        {
            get
            {
                return _tfsIsDiff;
            }
            set
            {
                if (_tfsIsDiff == value)
                    return;

                _tfsIsDiff = value;
                notifyPropertyChanged("TFSIsDiff");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public bool TFSIsNewer
        {
            get
            {
                return _tfsIsNewer;
            }
            set
            {
                if (_tfsIsNewer == value)
                    return;

                _tfsIsNewer = value;
                notifyPropertyChanged("TFSIsNewer");

                // Recomputed after the flag's own event, so listeners first see TFSIsNewer and
                // then TFSIsDiff. For example, with all flags false, setting TFSIsNewer to true
                // raises TFSIsNewer and then TFSIsDiff changes to true.
                bool isDiff = _tfsIsNewer || _tfsIsOlder || _tfsOtherDifferent || _tfsIsNew;
                if (isDiff != _tfsIsDiff)
                {
                    TFSIsDiff = isDiff;
                }
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public bool TFSIsOlder
        {
            get
            {
                return _tfsIsOlder;
            }
            set
            {
                if (_tfsIsOlder == value)
                    return;

                _tfsIsOlder = value;
                notifyPropertyChanged("TFSIsOlder");

                // TFSItemState changes this flag and TFSIsNewer one after the other. Each change
                // passes through this recomputation.
                bool isDiff = _tfsIsNewer || _tfsIsOlder || _tfsOtherDifferent || _tfsIsNew;
                if (isDiff != _tfsIsDiff)
                {
                    TFSIsDiff = isDiff;
                }
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public bool TFSOtherDifferent
        {
            get
            {
                return _tfsOtherDifferent;
            }
            set
            {
                if (_tfsOtherDifferent == value)
                    return;

                _tfsOtherDifferent = value;
                notifyPropertyChanged("TFSOtherDifferent");

                // OtherDifferent counts toward TFSIsDiff just like the newer and older cases.
                bool isDiff = _tfsIsNewer || _tfsIsOlder || _tfsOtherDifferent || _tfsIsNew;
                if (isDiff != _tfsIsDiff)
                {
                    TFSIsDiff = isDiff;
                }

            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public bool TFSIsNew
        {
            get
            {
                return _tfsIsNew;
            }
            set
            {
                if (_tfsIsNew == value)
                    return;

                _tfsIsNew = value;
                notifyPropertyChanged("TFSIsNew");

                // TFSIsNew also feeds TFSIsDiff but is never driven by TFSItemState. Only direct
                // assignment, CopyComplete or the TFS clearing branches change it.
                bool isDiff = _tfsIsNewer || _tfsIsOlder || _tfsOtherDifferent || _tfsIsNew;
                if (isDiff != _tfsIsDiff)
                {
                    TFSIsDiff = isDiff;
                }
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public string TFS
        {
            get
            {
                return _tfs;
            }
            set
            {
                // Null assigned while the status is already empty and ChangeType is empty: the
                // related values are cleared and TFS stays empty, with no TFS event.
                if (value == null && _tfs == string.Empty && string.IsNullOrEmpty(ChangeType))
                {
                    TFSIsNew = false;
                    TFSIsNewer = false;
                    TFSIsOlder = false;
                    TFSOtherDifferent = false;
                    TFSItemState = TfsItemState.Identical;
                    TFSVersionList = string.Empty;
                    TFSFilePath = string.Empty;
                    TFSServerPath = string.Empty;
                    CheckedOutBy = string.Empty;
                    ChangeType = string.Empty;
                    return;
                }
                else if (value == null && string.IsNullOrEmpty(ChangeType))
                {
                    TFSIsNew = false;
                    TFSIsNewer = false;
                    TFSIsOlder = false;
                    TFSOtherDifferent = false;
                    TFSItemState = TfsItemState.Identical;
                    TFSVersionList = string.Empty;
                    TFSFilePath = string.Empty;
                    TFSServerPath = string.Empty;
                    CheckedOutBy = string.Empty;
                    ChangeType = string.Empty;
                    _tfs = string.Empty;
                    return;
                }
                else if (value == string.Empty && string.IsNullOrEmpty(ChangeType))
                {
                    TFSIsNew = false;
                    TFSIsNewer = false;
                    TFSIsOlder = false;
                    TFSOtherDifferent = false;
                    TFSItemState = TfsItemState.Identical;
                    TFSVersionList = string.Empty;
                    TFSFilePath = string.Empty;
                    TFSServerPath = string.Empty;
                    CheckedOutBy = string.Empty;
                    ChangeType = string.Empty;
                }

                if (_tfs != value)
                {
                    _tfs = value;
                    notifyPropertyChanged("TFS");
                }
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public string TFSVersionList
        {
            get
            {
                return _tfsVersionList;
            }
            set
            {
                if (_tfsVersionList == value)
                    return;

                _tfsVersionList = value;
                notifyPropertyChanged("TFSVersionList");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public string TFSFilePath
        {
            get
            {
                return _tfsFilePath;
            }
            set
            {
                if (_tfsFilePath == value)
                    return;

                _tfsFilePath = value;
                notifyPropertyChanged("TFSFilePath");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public string TFSServerPath
        {
            get
            {
                return _tfsServerPath;
            }
            set
            {
                if (_tfsServerPath == value)
                    return;

                _tfsServerPath = value;
                notifyPropertyChanged("TFSServerPath");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public TfsItemState TFSItemState
        {
            get
            {
                return _tfsItemState;
            }
            // Maps the comparison state onto the three flags so that at most one of them is true.
            // Any other state, such as Identical, clears all three. TFSIsNew is left untouched.
            set
            {
                if (value == _tfsItemState)
                    return;

                _tfsItemState = value;

                // Trace from Newer to Older with the other flags false: TFSIsNewer becomes false
                // and TFSIsDiff drops to false, then TFSIsOlder becomes true and TFSIsDiff returns
                // to true. Listeners therefore see TFSIsDiff change twice.
                if (TFSIsNewer != (_tfsItemState == TfsItemState.Newer))
                {
                    TFSIsNewer = (_tfsItemState == TfsItemState.Newer);
                }

                if (TFSIsOlder != (_tfsItemState == TfsItemState.Older))
                {
                    TFSIsOlder = (_tfsItemState == TfsItemState.Older);
                }

                if (TFSOtherDifferent != (_tfsItemState == TfsItemState.OtherDifferent))
                {
                    TFSOtherDifferent = (_tfsItemState == TfsItemState.OtherDifferent);
                }

                // Raised after all flag events, so listeners reading the flags on this event see
                // them already in line with the new state.
                notifyPropertyChanged("TFSItemState");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public string CheckedOutBy
        {
            get
            {
                return _checkedOutBy;
            }
            set
            {
                if (_checkedOutBy == value)
                    return;

                // Null over an already empty value is ignored with no event; any other null is
                // stored as empty and announced.
                if (value == null && _checkedOutBy == string.Empty)
                    return;
                else if (value == null)
                {
                    _checkedOutBy = string.Empty;
                }

                _checkedOutBy = value ?? string.Empty;
                notifyPropertyChanged("CheckedOutBy");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public string ChangeType
        {
            get
            {
                return _changeType;
            }
            // ChangeType gates the TFS setter. While it is non-empty, assigning null or empty to
            // TFS does not clear the related source-control values.
            set
            {
                if (_changeType == value)
                    return;

                if (value == null && _changeType == string.Empty)
                    return;
                else if (value == null)
                {
                    _changeType = string.Empty;
                }

                _changeType = value ?? string.Empty;
                notifyPropertyChanged("ChangeType");
            }
        }

        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public NavObjectType Type
        {
            get
            {
                return _type;
            }
            // Also the value behind FilterType, which has no event of its own.
            set
            {
                if (_type == value)
                    return;

                _type = value;
                notifyPropertyChanged("Type");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id == value)
                    return;

                _id = value;
                notifyPropertyChanged("ID");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name == value)
                    return;

                // Null becomes empty, so Name never holds null; null over an already empty name
                // changes nothing and raises nothing.
                if (value == null && _name == string.Empty)
                    return;
                else if (value == null)
                {
                    _name = string.Empty;
                }

                _name = value ?? string.Empty;
                notifyPropertyChanged("Name");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public string TempFileName
        {
            get
            {
                return _tempFileName;
            }
            set
            {
                if (_tempFileName == value)
                    return;


                if (value == null && _tempFileName == string.Empty)
                    return;
                else if (value == null)
                {
                    _tempFileName = string.Empty;
                }

                // Worked out from the incoming value before the path field changes.
                // IsObjectTextAvailable is announced even when it stays the same, for example when
                // one non-empty path replaces another.
                _isObjectTextAvailable = !string.IsNullOrEmpty(value);
                notifyPropertyChanged("IsObjectTextAvailable");

                _tempFileName = value ?? string.Empty;
                notifyPropertyChanged("TempFileName");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public string CodeText
        {
            get
            {
                return _codeText;
            }
            set
            {
                if (_codeText == value)
                    return;

                // Null is stored as empty, following the same rule as Name.
                if (value == null && _codeText == string.Empty)
                    return;
                else if (value == null)
                {
                    _codeText = string.Empty;
                }

                _codeText = value ?? string.Empty;
                notifyPropertyChanged("CodeText");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
            set
            {
                if (_isChanged == value)
                    return;

                _isChanged = value;
                notifyPropertyChanged("IsChanged");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public bool IsObjectTextAvailable
        {
            get
            {
                return _isObjectTextAvailable;
            }
            // A direct assignment holds only until the next TempFileName change, which recomputes
            // the flag from the path.
            set
            {
                if (_isObjectTextAvailable == value)
                    return;

                _isObjectTextAvailable = value;
                notifyPropertyChanged("IsObjectTextAvailable");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public string TempChangedFileName
        {
            get
            {
                return _tempChangedFileName;
            }
            set
            {
                if (_tempChangedFileName == value)
                    return;

                if (value == null && _tempChangedFileName == string.Empty)
                    return;
                else if (value == null)
                {
                    _tempChangedFileName = string.Empty;
                }

                // A pending path means the object counts as changed. IsChanged is announced before
                // TempChangedFileName, even when its value stays the same.
                _isChanged = !string.IsNullOrEmpty(value);
                notifyPropertyChanged("IsChanged");

                _tempChangedFileName = value ?? string.Empty;
                notifyPropertyChanged("TempChangedFileName");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public int PositionInText
        {
            get
            {
                return _positionInText;
            }
            set
            {
                if (_positionInText == value)
                    return;

                _positionInText = value;
                notifyPropertyChanged("PositionInText");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public bool Modified
        {
            get
            {
                return _modified;
            }
            set
            {
                if (_modified == value)
                    return;

                _modified = value;
                notifyPropertyChanged("Modified");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public bool Compiled
        {
            get
            {
                return _compiled;
            }
            set
            {
                if (_compiled == value)
                    return;

                _compiled = value;
                notifyPropertyChanged("Compiled");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public string VersionList
        {
            get
            {
                return _versionList;
            }
            // Unlike Name, a null value is stored as null and announced, because only equality is
            // checked here.
            set
            {
                if (_versionList == value)
                    return;

                _versionList = value;
                notifyPropertyChanged("VersionList");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                if (_date == value)
                    return;

                _date = value;
                notifyPropertyChanged("Date");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveMode(false)]
        public DateTime Time
        {
            get
            {
                return _time;
            }
            set
            {
                if (_time == value)
                    return;

                _time = value;
                notifyPropertyChanged("Time");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public bool ReadError
        {
            get
            {
                return _readError;
            }
            set
            {
                // No equality check here: every assignment clears the collections and raises the
                // event, even when the value is false.
                _readError = value;

                if (value)
                {
                    Marked = false;
                }
                // Only these seven collections are cleared; Actions, Controls, ObjectReferences
                // and NavObjectCheckingLists keep their values.
                Fields = null;
                FieldGroups = null;
                Variables = null;
                Keys = null;
                Functions = null;
                Properties = null;
                Documentation = null;
                notifyPropertyChanged("ReadError");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public bool ObjectTextError
        {
            get
            {
                return _objectTextError;
            }
            set
            {
                _objectTextError = value;

                if (value)
                {
                    Marked = false;
                }
                // Clears the same seven collections as ReadError. Because SetExpansions and
                // CopyComplete set this flag on null input, a failed read drops the parsed parts.
                Fields = null;
                FieldGroups = null;
                Variables = null;
                Keys = null;
                Functions = null;
                Properties = null;
                Documentation = null;
                notifyPropertyChanged("ObjectTextError");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(false)]
        public bool IsAdded
        {
            get
            {
                return _isAdded;
            }
            // Cleared by SaveTemporaryChanged. It raises its event on every assignment, as Marked
            // does.
            set
            {
                _isAdded = value;
                notifyPropertyChanged("IsAdded");
            }
        }
        /// <summary>
        /// These attributes record, kind by kind, whether the collection applies. Properties is
        /// marked true for every object kind except MenuSuite.
        /// </summary>
        [ExpansiveMode(true)]
        [ExpansiveModeReport(true)]
        [ExpansiveModeMenuSuite(false)]
        [ShowInGrid(true)]
        [ExpansiveModePage(true)]
        [ExpansiveModeTable(true)]
        [ExpansiveModeForm(true)]
        [ExpansiveModeDataport(true)]
        [ExpansiveModeXMLport(true)]
        [ExpansiveModeCodeunit(true)]
        public ObservableCollection<NavObjectProperty> Properties
        {
            get
            {
                return _properties;
            }
            set
            {
                if (_properties == value)
                    return;

                _properties = value;
                notifyPropertyChanged("Properties");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveModePage(true)]
        [ExpansiveModeMenuSuite(false)]
        [ExpansiveMode(true)]
        [ExpansiveModeTable(true)]
        [ExpansiveModeForm(true)]
        [ExpansiveModeReport(true)]
        [ExpansiveModeDataport(true)]
        [ExpansiveModeXMLport(true)]
        [ExpansiveModeCodeunit(true)]
        public ObservableCollection<NavObjectDocumentation> Documentation
        {
            get
            {
                return _documentation;
            }
            set
            {
                if (_documentation == value)
                    return;

                _documentation = value;
                notifyPropertyChanged("Documentation");
            }
        }
        /// <summary>
        /// Among the kind attributes, only Table is true here, along with the general
        /// ExpansiveMode.
        /// </summary>
        [ShowInGrid(true)]
        [ExpansiveModeXMLport(false)]
        [ExpansiveModeMenuSuite(false)]
        [ExpansiveModePage(false)]
        [ExpansiveModeDataport(false)]
        [ExpansiveMode(true)]
        [ExpansiveModeTable(true)]
        [ExpansiveModeForm(false)]
        [ExpansiveModeReport(false)]
        [ExpansiveModeCodeunit(false)]
        public ObservableCollection<NavObjectField> Fields
        {
            get
            {
                return _fields;
            }
            set
            {
                if (_fields == value)
                    return;

                _fields = value;
                notifyPropertyChanged("Fields");
            }
        }
        /// <summary>
        /// Table only, as with Fields.
        /// </summary>
        [ShowInGrid(true)]
        [ExpansiveMode(true)]
        [ExpansiveModeTable(true)]
        [ExpansiveModeForm(false)]
        [ExpansiveModePage(false)]
        [ExpansiveModeReport(false)]
        [ExpansiveModeDataport(false)]
        [ExpansiveModeXMLport(false)]
        [ExpansiveModeCodeunit(false)]
        [ExpansiveModeMenuSuite(false)]
        public ObservableCollection<NavObjectFieldGroup> FieldGroups
        {
            get
            {
                return _fieldGroups;
            }
            set
            {
                if (_fieldGroups == value)
                    return;

                _fieldGroups = value;
                notifyPropertyChanged("FieldGroups");
            }
        }
        /// <summary>
        /// Every kind attribute is false; only the general ExpansiveMode is true. Controls,
        /// ObjectReferences and NavObjectCheckingLists follow the same pattern.
        /// </summary>
        [ShowInGrid(true)]
        [ExpansiveModePage(false)]
        [ExpansiveMode(true)]
        [ExpansiveModeTable(false)]
        [ExpansiveModeForm(false)]
        [ExpansiveModeReport(false)]
        [ExpansiveModeDataport(false)]
        [ExpansiveModeXMLport(false)]
        [ExpansiveModeCodeunit(false)]
        [ExpansiveModeMenuSuite(false)]
        public ObservableCollection<NavObjectAction> Actions
        {
            get
            {
                return _actions;
            }
            set
            {
                if (_actions == value)
                    return;

                _actions = value;
                notifyPropertyChanged("Actions");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveModeCodeunit(false)]
        [ExpansiveMode(true)]
        [ExpansiveModePage(false)]
        [ExpansiveModeXMLport(false)]
        [ExpansiveModeDataport(false)]
        [ExpansiveModeReport(false)]
        [ExpansiveModeForm(false)]
        [ExpansiveModeMenuSuite(false)]
        [ExpansiveModeTable(false)]
        public ObservableCollection<NavObjectControl> Controls
        {
            get
            {
                return _controls;
            }
            set
            {
                if (_controls == value)
                    return;

                _controls = value;
                notifyPropertyChanged("Controls");
            }
        }
        /// <summary>
        /// Table only among the kinds, like Fields and FieldGroups.
        /// </summary>
        [ShowInGrid(true)]
        [ExpansiveModeCodeunit(false)]
        [ExpansiveModeMenuSuite(false)]
        [ExpansiveModePage(false)]
        [ExpansiveModeTable(true)]
        [ExpansiveModeForm(false)]
        [ExpansiveModeReport(false)]
        [ExpansiveModeDataport(false)]
        [ExpansiveModeXMLport(false)]
        [ExpansiveMode(true)]
        public ObservableCollection<NavObjectKey> Keys
        {
            get
            {
                return _keys;
            }
            set
            {
                if (_keys == value)
                    return;

                _keys = value;
                notifyPropertyChanged("Keys");
            }
        }
        /// <summary>
        /// Variables and Functions apply to every kind except MenuSuite.
        /// </summary>
        [ShowInGrid(true)]
        [ExpansiveModePage(true)]
        [ExpansiveModeMenuSuite(false)]
        [ExpansiveMode(true)]
        [ExpansiveModeTable(true)]
        [ExpansiveModeForm(true)]
        [ExpansiveModeReport(true)]
        [ExpansiveModeDataport(true)]
        [ExpansiveModeXMLport(true)]
        [ExpansiveModeCodeunit(true)]
        public ObservableCollection<NavObjectVariable> Variables
        {
            get
            {
                return _variables;
            }
            set
            {
                if (_variables == value)
                    return;

                _variables = value;
                notifyPropertyChanged("Variables");
            }
        }
        [ShowInGrid(true)]
        [ExpansiveModeDataport(true)]
        [ExpansiveModeCodeunit(true)]
        [ExpansiveModeMenuSuite(false)]
        [ExpansiveModePage(true)]
        [ExpansiveMode(true)]
        [ExpansiveModeTable(true)]
        [ExpansiveModeForm(true)]
        [ExpansiveModeReport(true)]
        [ExpansiveModeXMLport(true)]
        public ObservableCollection<NavObjectFunction> Functions
        {
            get
            {
                return _functions;
            }
            set
            {
                if (_functions == value)
                    return;

                _functions = value;
                notifyPropertyChanged("Functions");
            }
        }
        /// <summary>
        /// Hidden from the grid, unlike the other collections apart from NavObjectCheckingLists.
        /// </summary>
        [ShowInGrid(false)]
        [ExpansiveMode(true)]
        [ExpansiveModeTable(false)]
        [ExpansiveModeForm(false)]
        [ExpansiveModePage(false)]
        [ExpansiveModeCodeunit(false)]
        [ExpansiveModeMenuSuite(false)]
        [ExpansiveModeReport(false)]
        [ExpansiveModeXMLport(false)]
        [ExpansiveModeDataport(false)]
        public ObservableCollection<NavObjectReference> ObjectReferences
        {
            get
            {
                return _objectReferences;
            }
            set
            {
                if (_objectReferences == value)
                    return;

                _objectReferences = value;
                notifyPropertyChanged("ObjectReferences");
            }
        }
        [ShowInGrid(false)]
        [ExpansiveMode(true)]
        [ExpansiveModeTable(false)]
        [ExpansiveModeForm(false)]
        [ExpansiveModeCodeunit(false)]
        [ExpansiveModeReport(false)]
        [ExpansiveModeDataport(false)]
        [ExpansiveModeMenuSuite(false)]
        [ExpansiveModeXMLport(false)]
        [ExpansiveModePage(false)]
        public NavObjectCheckingLists NavObjectCheckingLists
        {
            get
            {
                return _navObjectCheckingLists;
            }
            set
            {
                if (_navObjectCheckingLists == value)
                    return;

                _navObjectCheckingLists = value;
                notifyPropertyChanged("NavObjectCheckingLists");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name and does nothing when there are no
        /// subscribers. Callers pass the property name as a literal string, so a renamed property
        /// needs its string changed too.
        /// </summary>
        private void notifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
