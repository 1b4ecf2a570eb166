/*
 * Holds one reference from an object to another object: its type, and its ID or name as text.
 * Each setter raises PropertyChanged with the property's name only when the value changes.
 */
using System.ComponentModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public class NavObjectReference : INotifyPropertyChanged
    {
        private NavObjectType _objectType;
        private string _objectID;
        private string _objectName;

        [ShowInGrid(true)]
        public NavObjectType ObjectType
        {
            get { return _objectType; }
            set
            {
                if (_objectType == value) return;
                _objectType = value;
                notifyPropertyChanged("ObjectType");
            }
        }

        [ShowInGrid(true)]
        public string ObjectID
        {
            get { return _objectID; }
            set
            {
                if (_objectID == value) return;
                _objectID = value;
                notifyPropertyChanged("ObjectID");
            }
        }

        [ShowInGrid(true)]
        public string ObjectName
        {
            get { return _objectName; }
            set
            {
                if (_objectName == value) return;
                _objectName = value;
                notifyPropertyChanged("ObjectName");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void notifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
