/*
 * Holds one table field of an object as four text values (number, name, data type, length) plus a
 * property list and a trigger list, and tells bound views when any of them changes. Every setter
 * compares the new value with the stored one and raises PropertyChanged only on a real change,
 * passing the property's own name as a string. The constructor creates both collections empty, so
 * code that reads Properties or Trigger on a new instance can add items at once.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public class NavObjectField : INotifyPropertyChanged
    {
        /// <summary>
        /// FieldNo and Length are held as text like the other values, so this class never parses or
        /// range-checks them; null or empty text is accepted as is.
        /// </summary>
        private string _fieldNo;
        private string _fieldName;
        private string _dataType;
        private string _length;
        private ObservableCollection<NavObjectProperty> _properties;
        private ObservableCollection<NavObjectFunction> _trigger;

        #region Properties


        [ShowInGrid(true)]
        public string FieldNo
        {
            get { return _fieldNo; }
            set
            {
                // String != compares by value, so setting "10" over "10" raises nothing, while
                // changing null to "" counts as a change and notifies.
                if (_fieldNo != value)
                {
                    _fieldNo = value;
                    notifyPropertyChanged("FieldNo");
                }
            }
        }

        [ShowInGrid(true)]
        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                if (_fieldName != value)
                {
                    _fieldName = value;
                    notifyPropertyChanged("FieldName");
                }
            }
        }

        [ShowInGrid(true)]
        public string DataType
        {
            get { return _dataType; }
            set
            {
                if (_dataType != value)
                {
                    _dataType = value;
                    notifyPropertyChanged("DataType");
                }
            }
        }

        [ShowInGrid(true)]
        public string Length
        {
            get { return _length; }
            set
            {
                if (_length != value)
                {
                    _length = value;
                    notifyPropertyChanged("Length");
                }
            }
        }

        [ShowInGrid(true)]
        public ObservableCollection<NavObjectProperty> Properties
        {
            get { return _properties; }
            set 
            {
                // For the collections the comparison is by reference: assigning a new collection
                // with the same items still notifies, but adding to or removing from the current
                // one never passes through this setter.
                if (_properties != value)
                {
                 _properties = value; 
                 notifyPropertyChanged("Properties");
                }
            }
        }

        [ShowInGrid(true)]
        public ObservableCollection<NavObjectFunction> Trigger
        {
            get { return _trigger; }
            set 
            {
                if (_trigger != value)
                {
                    _trigger = value;
                    notifyPropertyChanged("Trigger");
                }
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Creating both collections here means Properties and Trigger are non-null until a caller
        /// assigns null through a setter.
        /// </summary>
        public NavObjectField()
        {
            if (_trigger == null)
            {
                _trigger = new ObservableCollection<NavObjectFunction>();
            }
            if (_properties == null)
            {
                _properties = new ObservableCollection<NavObjectProperty>();
            }
        }

        #endregion Constructor

        #region INotifyPropertyChanged Member

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised synchronously on the setter's thread, and with no subscribers the
        /// null check turns the setter into a plain assignment.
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
