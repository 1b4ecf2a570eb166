/*
 * Groups the results of object checks, table relation errors as properties and run object IDs as
 * references, into two collections that the constructor creates empty so checks can add to them at
 * once.
 */
using System.Collections.ObjectModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses {
    public class NavObjectCheckingLists {
        public ObservableCollection<NavObjectProperty> TableRelationErrors { get; set; }
        public ObservableCollection<NavObjectReference> RunObjectID { get; set; }

		public NavObjectCheckingLists()
        {
			TableRelationErrors = new ObservableCollection<NavObjectProperty>();
			RunObjectID = new ObservableCollection<NavObjectReference>();
		}
    }
}
