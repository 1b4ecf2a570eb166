/*
 * A notifying name/value row for one object property, with lists of references and actions. Each
 * setter returns early when the new value equals the old one, so PropertyChanged fires only on a
 * real change. For the two collections equality is by reference, so adding or removing items
 * raises only the collection's own CollectionChanged event. The constructor makes sure both
 * collections exist, so bound grids see empty lists rather than null unless a caller assigns null.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public class NavObjectProperty : INotifyPropertyChanged
    {
        [ShowInGrid(true)]
        public string PropertyName
        {
            get { return _propertyName; }
            set
            {
                if (_propertyName == value) return;
                _propertyName = value;
                notifyPropertyChanged("PropertyName");
            }
        }
        [ShowInGrid(true)]
        public string PropertyValue
        {
            get { return _propertyValue; }
            set
            {
                if (_propertyValue == value) return;
                _propertyValue = value;
                notifyPropertyChanged("PropertyValue");
            }
        }
        /// <summary>
        /// The only member here tagged ShowInGrid(false).
        /// </summary>
        [ShowInGrid(false)]
        public bool IsReferenceProperty
        {
            get { return _isReferenceProperty; }
            set
            {
                if (_isReferenceProperty == value) return;
                _isReferenceProperty = value;
                notifyPropertyChanged("IsReferenceProperty");
            }
        }
        [ShowInGrid(true)]
        public ObservableCollection<NavObjectReference> ReferenceProperties
        {
            get { return _referenceProperties; }
            set
            {
                if (_referenceProperties == value) return;
                _referenceProperties = value;
                notifyPropertyChanged("ReferenceProperties");
            }
        }
        [ShowInGrid(true)]
        public ObservableCollection<NavObjectAction> Actions
        {
            get { return _actions; }
            set
            {
                if (_actions == value) return;
                _actions = value;
                notifyPropertyChanged("Actions");
            }
        }

        /// <summary>
        /// The fields start out null, so both checks always hold here. The collections are created
        /// through the fields, without raising PropertyChanged.
        /// </summary>
        public NavObjectProperty()
        {
            if (_referenceProperties==null)
                _referenceProperties= new ObservableCollection<NavObjectReference>();
            if (_actions == null)
                _actions = new ObservableCollection<NavObjectAction>();
        }

        private string _propertyName;
        private string _propertyValue;
        private bool _isReferenceProperty;
        private ObservableCollection<NavObjectReference> _referenceProperties;
        private ObservableCollection<NavObjectAction> _actions;

        public event PropertyChangedEventHandler PropertyChanged;
        private void notifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
