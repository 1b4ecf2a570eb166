/*
 * Describes one variable of an object: numeric ID, data type, name and length, four flags (var
 * parameter, array, local, temporary) and a collection of references. Each setter stores the value
 * and raises PropertyChanged with the property's name only when it differs from the stored one.
 * The constructor creates the reference collection, so it starts empty rather than null.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public class NavObjectVariable : INotifyPropertyChanged
    {
        /// <summary>
        /// ID defaults to 0 and the flags to false, so setting those values on a fresh instance
        /// changes nothing and raises no event.
        /// </summary>
        private int _id;
        private NavObjectDataType _dataType;
        private bool _isVar;
        private bool _isArray;
        private bool _isLocal;
        private bool _isTemporary;
        private string _name;
        private string _length;

        private ObservableCollection<NavObjectReference> _referenceProperties;

        #region Public Properties

        [ShowInGrid(true)]
        public int ID
        {
            get { return _id; }
            set 
            {
                // Integer comparison: setting 5 twice notifies only the first time.
                if (_id != value)
                {
                    _id = value;
                    notifyPropertyChanged("ID");
                }
            }
        }

        [ShowInGrid(true)]
        public NavObjectDataType DataType
        {
            get { return _dataType; }
            set 
            {
                // DataType is compared with != before storing, so assigning the same value again
                // is silent.
                if (_dataType != value)
                {
                    _dataType = value;
                    notifyPropertyChanged("DataType");
                }
            }
        }

        [ShowInGrid(true)]
        public bool IsVar
        {
            get { return _isVar; }
            set 
            {
                // The four flags are independent; no setter clears or checks another, so a
                // variable can be both IsVar and IsLocal, for example.
                if (_isVar != value)
                {
                    _isVar = value;
                    notifyPropertyChanged("IsVar");
                }
            }
        }

        [ShowInGrid(true)]
        public bool IsArray
        {
            get { return _isArray; }
            set 
            {
                if (_isArray != value)
                {
                    _isArray = value;
                    notifyPropertyChanged("IsArray");
                }
            }
        }

        [ShowInGrid(true)]
        public bool IsLocal
        {
            get { return _isLocal; }
            set 
            {
                if (_isLocal != value)
                {
                    _isLocal = value;
                    notifyPropertyChanged("IsLocal");
                }
            }
        }

        [ShowInGrid(true)]
        public bool IsTemporary
        {
            get { return _isTemporary; }
            set 
            {
                if (_isTemporary != value)
                {
                    _isTemporary = value;
                    notifyPropertyChanged("IsTemporary");
                }
            }
        }

        [ShowInGrid(true)]
        public string Name
        {
            get { return _name; }
            set 
            {
                if (_name != value)
                {
                    _name = value;
                    notifyPropertyChanged("Name");
                }
            }
        }

        [ShowInGrid(true)]
        public string Length
        {
            get { return _length; }
            set 
            {
                // Length is free text; an empty string and null are different values, and
                // switching between them notifies.
                if (_length != value)
                {
                    _length = value;
                    notifyPropertyChanged("Length");
                }
            }
        }

        [ShowInGrid(true)]
        public ObservableCollection<NavObjectReference> ReferenceProperties
        {
            get { return _referenceProperties; }
            set 
            {
                // Only replacing the whole collection reaches this setter; Add or Remove on the
                // existing one raise its CollectionChanged instead, and assigning null here leaves
                // ReferenceProperties null for later readers.
                if (_referenceProperties != value)
                {
                    _referenceProperties = value;
                    notifyPropertyChanged("ReferenceProperties");
                }
            }
        }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Because the field has no initializer, the check always finds null and every instance
        /// gets its own new empty collection.
        /// </summary>
        public NavObjectVariable()
        {
            if (_referenceProperties == null)
            {
                _referenceProperties = new ObservableCollection<NavObjectReference>();
            }
        }

        #endregion Constructor

        #region INotifyPropertyChanged Member

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handlers run synchronously, before the setter that triggered them returns.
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
