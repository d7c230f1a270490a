using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using VALBETOR;
using VALBETOR.CustomControls;
using VALBETOR.Utils;

namespace VALBETOR
{
  /// <summary>
  /// Interaction logic for ControlProperties.xaml
  /// </summary>
  public partial class ControlProperties : UserControl
  {
    private double scaleFactor;
    private string Caption;
    private object selectedControl;
    private List<FrameworkElement> childElements;
    private bool[] enabledFlags2;
    private bool[] _visibleFlags;
    private bool[] enabledFlags;
    private bool[] dirtyFlags;
    private bool[] changedFlags;
    private bool[] columnHiddenFlags;
    private bool basicViewEnabled;
    private RowColumnDefinitions.DefinitionState columnSizes;

    private bool isClosedFlag;
    public bool IsClosed
    {
      get { return isClosedFlag; }
      set { isClosedFlag = value; }
    }

    public object Model
    {
      get
      {
        return selectedControl;
      }
      set
      {
        // Called before the new value is stored, so it still sees the previously selected control.
        RefreshColumnList();
        selectedControl = value;
        DataContext = selectedControl;
        RebuildChildList(selectedControl);
        BindAliasCheckBoxes(selectedControl);
        UpdateGridCheckState(selectedControl);
      }
    }

    private void UpdateGridCheckState(object @object)
    {
      if (@object is Grid g)
      {
        // An unset Height is NaN, which is what marks the grid as sizing its height automatically.
        if (double.IsNaN(g.Height))
          OptionCheck02.IsChecked = true;
        else
          OptionCheck02.IsChecked = false;
      }
    }

    /// <summary>
    /// collects the elements of the selected grid, or of the grid holding the selected control,
    /// and shows them in the list with the selected control highlighted
    /// </summary>
    private void RebuildChildList(object @object)
    {
      UIElementCollection collection = null;
      // A null model clears the list; a non-grid without a Grid parent leaves collection null and
      // the list untouched.
      if (@object == null)
        ColumnListView.ItemsSource = null;
      else if (@object is Grid grid)
        collection = grid.Children;
      else if ((@object as FrameworkElement).Parent is Grid parentGrid)
        collection = parentGrid.Children;

      if (collection == null)
        return;

      int position = -1;
      int index = 0;
      childElements = new List<FrameworkElement>();

      foreach (UIElement control in collection)
      {
        if (control is FrameworkElement)
        {
          childElements.Add(control as FrameworkElement);
          if ((object)control == @object)
            position = index;
          index++;
        }
      }

      bool changed = true;
      // The list is only replaced when the count or any element differs; keeping the existing
      // source avoids rebuilding the item containers when the same grid's children are shown
      // again.
      if (ColumnListView.ItemsSource != null && ColumnListView.Items.Count == childElements.Count)
      {
        changed = false;
        for (int i = 0; i < childElements.Count; i++)
        {
          if (ColumnListView.Items[i] != (object)childElements[i])
          {
            changed = true;
            break;
          }
        }
      }

      if (changed)
        ColumnListView.ItemsSource = childElements;
      // Stays -1 when the chosen object is a grid itself, since a grid is not among its own
      // children, so nothing is selected.
      ColumnListView.SelectedIndex = position;
    }

    /// <summary>
    /// Follow Basic settings in file only
    /// </summary>
    public bool BasicView
    {
      get
      {
        return basicViewEnabled;
      }
      set
      {
        basicViewEnabled = value;
        RefreshColumnList();
        SetType(columnSizes.PropertiesType);
      }
    }

    private void LoadColumnWidths()
    {
      if (ColumnGrid.RowDefinitions.Count < 34)
        return;
      // Copies exactly the first 34 row heights; with fewer rows the stored values are kept as
      // they were.
      columnSizes.LengthValues = new GridLength[34];
      for (int i = 0; i < 34; i++)
        columnSizes.LengthValues[i] = ColumnGrid.RowDefinitions[i].Height;
    }

    /// <summary>
    /// returns whether the requested Property row is enabled
    /// </summary>
    /// <param name="index">row</param>
    /// <returns>true if the row is enabled</returns>
    private bool IsColumnEnabled(int index)
    {
      bool rValue = true;
      if (basicViewEnabled == true)
      {
        // Rows beyond the flag array count as enabled, and outside basic view every row is
        // enabled.
        if (index < columnSizes.AutoFlags.Length)
          rValue = columnSizes.AutoFlags[index];
      }
      return rValue;
    }
  }
}
