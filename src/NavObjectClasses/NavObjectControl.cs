/*
 * Describes one control of an object: its ID and name plus collections of triggers, menu items and
 * properties, all exposed as bindable properties marked ShowInGrid(true). Each setter compares
 * before assigning and raises PropertyChanged only on a change. For the collections this is a
 * reference comparison, so items added or removed are reported by the ObservableCollection itself,
 * not by this event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;


namespace selsanex.NavObjectEditorLibrary.NavObjectClasses {
    public class NavObjectControl : INotifyPropertyChanged {

        private string _controlID;
        private string _controlName;
        private ObservableCollection<NavObjectFunction> _trigger;
        private ObservableCollection<NavObjectMenuItem> _menuItems;
        private ObservableCollection<NavObjectProperty> _properties;

        [ShowInGrid(true)]
        public string ControlID
        {
            get { return _controlID; }
            set
            {
                if (_controlID == value) return;
                _controlID = value;
                notifyPropertyChanged("ControlID");
            }
        }

        [ShowInGrid(true)]
        public string ControlName
        {
            get { return _controlName; }
            set
            {
                if (_controlName == value) return;
                _controlName = value;
                notifyPropertyChanged("ControlName");
            }
        }

        [ShowInGrid(true)]
        public ObservableCollection<NavObjectFunction> Trigger
        {
            get { return _trigger; }
            set
            {
                if (_trigger == value) return;
                _trigger = value;
                notifyPropertyChanged("Trigger");
            }
        }

        [ShowInGrid(true)]
        public ObservableCollection<NavObjectMenuItem> MenuItems
        {
            get { return _menuItems; }
            set
            {
                if (_menuItems == value) return;
                _menuItems = value;
                notifyPropertyChanged("MenuItems");
            }
        }

        [ShowInGrid(true)]
        public ObservableCollection<NavObjectProperty> Properties
        {
            get { return _properties; }
            set
            {
                if (_properties == value) return;
                _properties = value;
                notifyPropertyChanged("Properties");
            }
        }


        /// <summary>
        /// The fields have no initialisers, so all three collections are still null here and each
        /// check always creates an empty collection, letting callers add items right away; a setter
        /// can later replace any of them, null included.
        /// </summary>
        public NavObjectControl() {
            if (_trigger == null) _trigger = new ObservableCollection<NavObjectFunction>();
            if (_properties == null) _properties = new ObservableCollection<NavObjectProperty>();
            if (_menuItems == null) _menuItems = new ObservableCollection<NavObjectMenuItem>();
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Nothing is raised when no handler is attached.
        /// </summary>
        private void notifyPropertyChanged(string propertyName) {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs (propertyName));
        }
        #endregion
    }
}
