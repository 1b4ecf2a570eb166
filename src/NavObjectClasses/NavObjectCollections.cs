/*
 * Keeps a bindable list of NavObject items that background threads can change without touching it
 * off the UI thread. Every mutator first asks the owning control's Dispatcher whether it is on the
 * UI thread. If so, it changes the list at once. If not, it calls itself again through
 * Dispatcher.Invoke with start set to false, and it blocks until that nested call finishes. The
 * invokes counter goes up when a background call starts and down when the work runs on the UI
 * thread.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public class NavObjectCollection : BindingList<NavObject>
    {
        /// <summary>
        /// Its Dispatcher decides which thread may change the list. When it is null, every mutator
        /// returns without doing anything, and AddCopy returns null.
        /// </summary>
        public readonly Control _userControl;

        /// <summary>
        /// These delegate types have the same signatures as the mutators, so the mutators can be
        /// passed to Dispatcher.Invoke. RemoveItem reuses AddDataItem because its signature is the
        /// same.
        /// </summary>
        public delegate void ClearDataItems(bool start);
        public delegate void AddDataItem(NavObject item, bool start);
        public delegate NavObject AddCopyDataItem(NavObject item, bool start);

        /// <summary>
        /// Net count of marshaled calls: +1 when a background call starts with start true, −1 each
        /// time the work runs on the UI thread. Example: AddItem(x, true) from a worker takes it
        /// from 0 to 1, and the nested call brings it back to 0. A direct call on the UI thread
        /// takes it from 0 to −1.
        /// </summary>
        public int invokes = 0;

        public NavObjectCollection(Control userControl)
        {
            _userControl = userControl;
        }

        /// <summary>
        /// A linear scan that returns the first item whose ID and Type both equal those of the
        /// given object, or null when none does.
        /// </summary>
        public NavObject FindByIdAndType(NavObject navObject)
        {
            return
                (from NavObject nObject in this
                    where
                        navObject.ID == nObject.ID &&
                        navObject.Type == nObject.Type
                    select nObject).FirstOrDefault();
        }

        public NavObject FindByIdAndType(int id, NavObjectType type)
        {
            return
                (from NavObject nObject in this
                    where
                        id == nObject.ID &&
                        type == nObject.Type
                    select nObject).FirstOrDefault();
        }

        public void AddItem(NavObject item, bool start)
        {
            if (_userControl == null) return;
            // CheckAccess is true on the UI thread, where the ListChanged event raised by Add can
            // reach bound WPF controls.
            if (_userControl.Dispatcher.CheckAccess())
            {
                Add(item);
                Interlocked.Decrement(ref invokes);
                return;
            }
            if (start) Interlocked.Increment(ref invokes);
            // This re-entry is synchronous. The nested call passes start as false, so only the
            // outer call adds to invokes.
            _userControl.Dispatcher.Invoke(DispatcherPriority.Normal, new AddDataItem(AddItem), item, false);
        }

        public void RemoveItem(NavObject item, bool start)
        {
            if (_userControl == null) return;
            if (_userControl.Dispatcher.CheckAccess())
            {
                Remove(item);
                Interlocked.Decrement(ref invokes);
                return;
            }
            if (start) Interlocked.Increment(ref invokes);
            _userControl.Dispatcher.Invoke(DispatcherPriority.Normal, new AddDataItem(RemoveItem), item, false);
        }

        public NavObject AddCopy(NavObject item, bool start)
        {
            if (_userControl != null)
            {
                if (_userControl.Dispatcher.CheckAccess())
                {
                    // Uses the NavObject copy constructor, so the list holds a new instance and
                    // not the caller's object.
                    var newItem = new NavObject(item);
                    Add(newItem);
                    Interlocked.Decrement(ref invokes);
                    return newItem;
                }
                if (start) Interlocked.Increment(ref invokes);
                // The copy made on the UI thread is handed back through Invoke's return value.
                return (NavObject)_userControl.Dispatcher.Invoke(DispatcherPriority.Normal, new AddCopyDataItem(AddCopy), item, false);
            }
            return null;
        }

        public void ClearAllItems(bool start)
        {
            if (_userControl == null) return;
            if (_userControl.Dispatcher.CheckAccess())
            {
                Clear();
                Interlocked.Decrement(ref invokes);
                return;
            }
            if (start) Interlocked.Increment(ref invokes);
            _userControl.Dispatcher.Invoke(DispatcherPriority.Normal, new ClearDataItems(ClearAllItems), false);
        }
    }

    /// <summary>
    /// A grid row of three strings. Each setter skips an unchanged value, so bound views get
    /// PropertyChanged only on a real change.
    /// </summary>
    public class NavObjectFieldGroup : INotifyPropertyChanged
    {
        [ShowInGrid(true)]
        public string No
        {
            get { return _no; }
            set
            {
                if (_no == value) return;
                _no = value;
                notifyPropertyChanged("No");
            }
        }
        [ShowInGrid(true)]
        public string Type
        {
            get { return _type; }
            set
            {
                if (_type == value) return;
                _type = value;
                notifyPropertyChanged("Type");
            }
        }
        [ShowInGrid(true)]
        public string Fields
        {
            get { return _fields; }
            set
            {
                if (_fields == value) return;
                _fields = value;
                notifyPropertyChanged("Fields");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private string _no;
        private string _type;
        private string _fields;

        private void notifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
