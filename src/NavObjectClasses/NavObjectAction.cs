/*
 * Represents an action of an object: an ID and a name as text, plus collections of trigger
 * functions and properties, each exposed through a property that raises PropertyChanged only when
 * the stored value actually differs. The constructor fills both collections with empty instances,
 * so bound grids and callers can add items right away.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public class NavObjectAction : INotifyPropertyChanged
    {
        private string _actionID;
        private string _actionName;

        private ObservableCollection<NavObjectFunction> _trigger;
        private ObservableCollection<NavObjectProperty> _properties;

        #region Properties

        [ShowInGrid(true)]
        public string ActionID
        {
            get { return _actionID; }
            set 
            {
                // The ID is kept as text and compared by value, so reassigning equal text is
                // silent and no numeric check is made.
                if (_actionID != value)
                {
                    _actionID = value;
                    notifyPropertyChanged("ActionID");
                }
            }
        }

        [ShowInGrid(true)]
        public string ActionName
        {
            get { return _actionName; }
            set 
            {
                if (_actionName != value)
                {
                    _actionName = value;
                    notifyPropertyChanged("ActionName");
                }
            }
        }

        [ShowInGrid(true)]
        public ObservableCollection<NavObjectFunction> Trigger
        {
            get { return _trigger; }
            set
            {
                // Collections are compared by reference here; changes to items inside the current
                // collection are reported only by its own CollectionChanged, not by this event.
                if (_trigger != value)
                {
                    _trigger = value;
                    notifyPropertyChanged("Trigger");
                }
            }
        }

        [ShowInGrid(true)]
        public ObservableCollection<NavObjectProperty> Properties
        {
            get { return _properties; }
            set
            {
                if (_properties != value) 
	            {
		            _properties = value;
		            notifyPropertyChanged("Properties");
	            }
            }
        }

        #endregion Properties

        #region Constructor

        public NavObjectAction()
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
        /// The string passed in must match a property name exactly, since data binding looks up the
        /// changed member by that text; a misspelled name would leave bound cells showing the old
        /// value.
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
