/*
 * Describes a function or trigger of an object: its name, whether it is local, and bindable
 * collections of parameters, local variables and code lines, all marked ShowInGrid(true). Setters
 * skip equal values and otherwise raise PropertyChanged with the property's name. Collection
 * setters compare references, so changes to the items surface through each ObservableCollection's
 * own events.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses {
	public class NavObjectFunction : INotifyPropertyChanged {

		private string _name;
		private bool _isLocal;
		private ObservableCollection<NavObjectVariable> _parameter;
		private ObservableCollection<NavObjectVariable> _variables;
		private ObservableCollection<NavObjectCode> _codeLines;

		[ShowInGrid(true)]
		public string Name {
			get { return _name; }
			set {
				if (_name == value) return;
				_name = value;
				notifyPropertyChanged("Name");
			}
		}

		[ShowInGrid(true)]
		public bool IsLocal {
			get { return _isLocal; }
			set {
				if (_isLocal == value) return;
				_isLocal = value;
				notifyPropertyChanged("IsLocal");
			}
		}

		[ShowInGrid(true)]
		public ObservableCollection<NavObjectVariable> Parameter {
			get { return _parameter; }
			set {
				if (_parameter == value) return;
				_parameter = value;
				notifyPropertyChanged("Parameter");
			}
		}

		[ShowInGrid(true)]
		public ObservableCollection<NavObjectVariable> Variables {
			get { return _variables; }
			set {
				if (_variables == value) return;
				_variables = value;
				notifyPropertyChanged("Variables");
			}
		}

		[ShowInGrid(true)]
		public ObservableCollection<NavObjectCode> CodeLines {
			get { return _codeLines; }
			set {
				if (_codeLines == value) return;
				_codeLines = value;
				notifyPropertyChanged("CodeLines");
			}
		}
	    /// <summary>
	    /// The fields start as null, so the constructor always supplies empty collections;
	    /// Parameter and Variables both hold NavObjectVariable items and are kept apart only by the
	    /// collection they sit in.
	    /// </summary>
	    public NavObjectFunction() {
            if (_variables == null) _variables = new ObservableCollection<NavObjectVariable>();
            if (_parameter == null) _parameter = new ObservableCollection<NavObjectVariable>();
            if(_codeLines == null) _codeLines = new ObservableCollection<NavObjectCode>();
        }


        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        private void notifyPropertyChanged(string propertyName) {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs (propertyName));
        }
        #endregion

    }
}
