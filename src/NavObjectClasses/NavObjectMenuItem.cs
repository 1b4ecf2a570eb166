/*
 * Holds one menu item: its ID plus lists of properties and triggers. Each setter raises
 * PropertyChanged only when it stores a different value, so bound views refresh only on real
 * changes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
  public class NavObjectMenuItem : INotifyPropertyChanged
  {
    #region Events

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Fields

    private String _menuItemID;
    private ObservableCollection<NavObjectProperty> _properties;
    private ObservableCollection<NavObjectFunction> _trigger;

    #endregion

    #region Notify For property Change

    private void notifyPropertyChanged(string propertyName)
    {
      if (this.PropertyChanged != null)
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    #region Properties

    [ShowInGrid(true)]
    public String MenuItemID
    {
      get { return _menuItemID; }

      set
      {
        // Strings compare by value here, so assigning equal text raises no event.
        if (_menuItemID == value)
          return;

        _menuItemID = value;

        notifyPropertyChanged("MenuItemID");
      }
    }
    [ShowInGrid(true)]
    public ObservableCollection<NavObjectProperty> Properties
    {
      get { return _properties; }

      set
      {
        // For a collection, == compares references. A different instance with the same items still
        // raises PropertyChanged. Adding or removing items raises only the collection's own
        // CollectionChanged.
        if (_properties == value)
          return;

        _properties = value;

        notifyPropertyChanged("Properties");
      }
    }

    [ShowInGrid(true)]
    public ObservableCollection<NavObjectFunction> Trigger
    {
      get { return _trigger; }

      set
      {
        if (_trigger == value)
          return;

        _trigger = value;

        notifyPropertyChanged("Trigger");
      }
    }

    #endregion


    /// <summary>
    /// The fields are always null at this point, so both lists always start empty. They can become
    /// null later only through the setters.
    /// </summary>
    public NavObjectMenuItem()
    {
      if (_properties == null)
        _properties = new ObservableCollection<NavObjectProperty>();

      if (_trigger == null)
        _trigger = new ObservableCollection<NavObjectFunction>();
    }
  }
}
