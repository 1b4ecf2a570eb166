/*
 * Holds one documentation line as a bindable value marked ShowInGrid(true), raising
 * PropertyChanged with the property name only when the new text differs from the stored one, so
 * bound views refresh once per real change.
 */
using System.ComponentModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses {
    public class NavObjectDocumentation : INotifyPropertyChanged {
        private string _documentationLine;

        [ShowInGrid(true)]
        public string DocumentationLine
        {
            get { return _documentationLine; }
            set
            {
                if (_documentationLine == value) return;
                _documentationLine = value;
                notifyPropertyChanged("DocumentationLine");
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
