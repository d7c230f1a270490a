/*
 * Lists the FrameworkElement children of a grid, lets the user reorder or remove them in a
 * separate working list, and on OK reports through DialogResult whether that list differs from the
 * grid's current children. The grid itself is only read here, and the edited order is exposed
 * through Collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using VALBETOR.Utils;
using VALBETOR.CustomControls;

namespace VALBETOR
{
    /// <summary>
    /// Interaction logic for ItemsManagement.xaml
    /// </summary>
    public partial class ItemsManagement : Window
    {
        #region attributes

        private Grid _grid;
        /// <summary>
        /// Working list, filled in grid order when the window opens; up, down and remove change
        /// only this list.
        /// </summary>
        private List<FrameworkElement> _collection;

        #endregion

        #region accessors

        public List<FrameworkElement> Collection
        {
            get { return _collection; }
            set { _collection = value; }
        }

        #endregion

        public ItemsManagement(ref Grid grid)
        {
            this.InitializeComponent();
            // The grid is taken by ref, but only its reference is kept, and its children are read
            // once.
            this._grid = grid;
            this.displayGridChildren();
        }

        private void displayGridChildren()
        {
            _collection = new List<FrameworkElement>();
            foreach(UIElement element in _grid.Children)
            {
                // Children that are not FrameworkElements are skipped, so the list can be shorter
                // than the grid's children, which onOk then counts as a change.
                if (element as UIElement is FrameworkElement)
                    _collection.Add(element as UIElement as FrameworkElement);
            }

            itemsList.ItemsSource = _collection;
            itemsList.DisplayMemberPath = "Name";
        }

        private void onOk(object sender, RoutedEventArgs e)
        {
            bool isChanged = false;
      
            // A different count, or any index holding a different element, means changed; e.g.
            // swapping the first two of three items makes index 0 differ. An unchanged order gives
            // false, the same as Cancel.
            if (_grid.Children.Count != _collection.Count)
                isChanged = true;
            else
                for (int i = 0; i < _collection.Count; i++)
                    if (_collection[i] != _grid.Children[i] as FrameworkElement)
                    {
                        isChanged = true;
                        break;
                    }
              
            this.DialogResult = isChanged;
        }

        private void onCancel(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void onUp(object sender, RoutedEventArgs e)
        {
            bool isMoved = false;
            int index = -1;

            if (itemsList.SelectedItem == null)
                return;

            // Matches the selection by reference; the first item cannot move up, so nothing is
            // moved or refreshed.
            for (int i = 0; i < _collection.Count; i++)
            {
                if (_collection[i] == itemsList.SelectedItem as FrameworkElement)
                {
                    if (i - 1 >= 0)
                    {
                        _collection.RemoveAt(i);
                        _collection.Insert(i - 1, itemsList.SelectedItem as FrameworkElement);
                        index = i - 1;
                        isMoved = true;
                        break;
                    }
                }
            }

            if (!isMoved)
                return;

            // List<T> sends no change notifications, so the source is cleared and set again to
            // make the list redraw; then the moved item is reselected, e.g. index 2 moved up
            // becomes 1.
            itemsList.ItemsSource = null;
            itemsList.ItemsSource = _collection;
            itemsList.SelectedIndex = index;
        }

        private void onDown(object sender, RoutedEventArgs e)
        {
            bool isMoved = false;
            int index = -1;

            if (itemsList.SelectedItem == null)
                return;

            for (int i = 0; i < _collection.Count; i++)
            {
                if (_collection[i] == itemsList.SelectedItem as FrameworkElement)
                {
                    if (i + 1 < _collection.Count)
                    {
                        _collection.RemoveAt(i);
                        _collection.Insert(i + 1, itemsList.SelectedItem as FrameworkElement);
                        // This selection is overwritten after the rebind below.
                        itemsList.SelectedIndex = i + 1;
                        index = i + 1;
                        isMoved = true;
                        break;
                    }
                }
            }

            if (!isMoved)
                return;

            itemsList.ItemsSource = null;
            itemsList.ItemsSource = _collection;
            itemsList.SelectedIndex = index;
        }

        private void onRemove(object sender, RoutedEventArgs e)
        {
            if (itemsList.SelectedItem == null)
                return;

            // Removes by reference; after the rebind, nothing stays selected.
            _collection.Remove(itemsList.SelectedItem as FrameworkElement);

            itemsList.ItemsSource = null;
            itemsList.ItemsSource = _collection;
        }
    }
}
