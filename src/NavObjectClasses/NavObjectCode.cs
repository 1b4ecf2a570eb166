/*
 * Holds one code line of a trigger or function as a bindable value marked ShowInGrid(true),
 * raising PropertyChanged with the property name only when the new text differs from the stored
 * one.
 */
using System.ComponentModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses {
    public class NavObjectCode : INotifyPropertyChanged {
        private string _codeLine;

        [ShowInGrid(true)]
        public string CodeLine
        {
            get { return _codeLine; }
            set
            {
                if (_codeLine == value) return;
                _codeLine = value;
                notifyPropertyChanged("CodeLine");
            }
        }

        #region PropertyChanged Event

        public event PropertyChangedEventHandler PropertyChanged;
        private void notifyPropertyChanged(string propertyName) {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
