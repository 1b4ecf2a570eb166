/*
 * Holds one key string and raises PropertyChanged with the name "Key" when that string changes.
 */
using System.ComponentModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public class NavObjectKey : INotifyPropertyChanged
    {
        private string _key;

        
        [ShowInGrid(true)]
        public string Key
        {
            get { return _key; }
            set
            {
                // Assigning the current value returns early, so no change event fires for it.
                if (_key == value) return;
                _key = value;                
                notifyPropertyChanged("Key");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        private void notifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
