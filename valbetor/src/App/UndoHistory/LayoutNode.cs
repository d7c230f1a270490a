using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace App.UndoHistory
{
    /// <summary>
    /// One undo step of the designer: a property of an element and the value it is to get back, or,
    /// for a structural step (an element created, dropped into or deleted from a grid), the element
    /// that is to leave or rejoin the grid.
    /// </summary>
    internal sealed class LayoutNode
    {
        public object Owner;
        public Type OwnerType;
        public string PropertyName;
        public object Value;
        public bool Structural;

        public LayoutNode(object owner, Type ownerType, string propertyName, object value, bool structural)
        {
            Owner = owner;
            OwnerType = ownerType;
            PropertyName = propertyName;
            Value = value;
            Structural = structural;
        }

        /// <summary>The step that undoes this one once it is applied: the property's current value, or the same structural step, which toggles back.</summary>
        public LayoutNode CloneNode()
        {
            if (Structural)
                return new LayoutNode(Owner, OwnerType, PropertyName, Value, true);
            PropertyInfo property = Property();
            object current = property == null ? Value : property.GetValue(Owner, null);
            if (current is ICloneable)
                current = ((ICloneable)current).Clone();
            return new LayoutNode(Owner, OwnerType, PropertyName, current, false);
        }

        /// <summary>Gives the property its recorded value; a structural step removes the element from the grid, or puts it back.</summary>
        public void ApplyLayout()
        {
            if (Structural)
            {
                ToggleChild();
                return;
            }
            PropertyInfo property = Property();
            if (property != null && property.CanWrite)
                property.SetValue(Owner, Value, null);
        }

        private void ToggleChild()
        {
            Panel panel = Owner as Panel;
            UIElement element = Value as UIElement;
            if (panel == null || element == null)
                return;
            if (panel.Children.Contains(element))
                panel.Children.Remove(element);
            else
                panel.Children.Add(element);
        }

        private PropertyInfo Property()
        {
            return (OwnerType ?? Owner.GetType()).GetProperty(PropertyName);
        }

        internal static void ApplyWidth<T>(T element, int width, int key1, int key2) where T : FrameworkElement
        {
            element.Width = width;
        }

        /// <summary>A capacity (Row) and a fill count (Column).</summary>
        internal sealed class CellIndex
        {
            public int Row;
            public int Column;
        }
    }
}
