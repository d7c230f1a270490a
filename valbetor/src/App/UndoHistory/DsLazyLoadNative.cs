/*
 * Keeps a bounded undo/redo history of LayoutNode entries in two static ObjectStack instances. The
 * Record methods push a new entry onto UndoStack and empty RedoStack, so a fresh edit ends any
 * redo chain. Undo and Redo both go through Transfer, which pops one entry from one stack, applies
 * it and pushes a clone, taken before the apply, onto the other stack. ObjectStack is a
 * fixed-capacity array stack that drops its oldest entry when full.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;

namespace App.UndoHistory
{
	internal sealed class UndoManager
	{
		public static ObjectStack UndoStack;
		public static ObjectStack RedoStack;

		static UndoManager()
		{
			// Each stack holds at most ten entries; older history is lost silently as Push shifts
			// the oldest out.
			UndoManager.UndoStack = new ObjectStack(0xa);
			UndoManager.RedoStack = new ObjectStack(0xa);
		}

		/// <summary>
		/// Entries that are neither a LayoutNode nor a LayoutNode array are popped and discarded
		/// without being pushed to the target. An empty source returns with nothing changed.
		/// </summary>
		private static void Transfer(ref ObjectStack source, ref ObjectStack target)
		{
			object snapshot = null;
			object item = source.Pop();
			if (item == null)
				return;

			if (item is LayoutNode)
			{
				// The clone is taken before ApplyLayout runs, so the target stack receives the
				// node as it was before applying it.
				snapshot = ((LayoutNode) item).CloneNode();
				((LayoutNode) item).ApplyLayout();
			}
			if (item is LayoutNode[])
			{
				// All elements are cloned first, then applied from last to first; null slots are
				// kept as null in the clone array so positions line up.
				LayoutNode[] nodes = (LayoutNode[]) item;
				LayoutNode[] clones = new LayoutNode[nodes.Length];
				for (int i = 0; i < nodes.Length; i++)
				{
                    if (nodes[i] != null)
                    {
						clones[i] = nodes[i].CloneNode();
                    }
					else
					{
						clones[i] = null;
					}
				}

				for (int i = nodes.Length - 1; i >= 0; --i)
				{
					if (nodes[i] != null) nodes[i].ApplyLayout();
				}                    
				snapshot = clones;
			}
			if (snapshot == null)
				return;
			target.Push(snapshot);
        }

		public static void Undo()
		{
			UndoManager.Transfer(ref UndoManager.UndoStack, ref UndoManager.RedoStack);
		}

		public static void Redo()
		{
			UndoManager.Transfer(ref UndoManager.RedoStack, ref UndoManager.UndoStack);
		}

		public static void RecordActions(LayoutNode[] actions)
		{
			UndoManager.UndoStack.Push(actions);
			UndoManager.RedoStack.Clear();
		}

		/// <summary>
		/// Reads the property by name from the owner's runtime type via reflection. Any exception,
		/// such as a missing property making GetProperty return null, is swallowed and nothing is
		/// recorded.
		/// </summary>
		public static void RecordChange(object owner, Type ownerType, string propertyName)
		{
			try
			{
                object value = owner.GetType().GetProperty(propertyName).GetValue(owner, null);  
            
                object entry;
				if (value is ICloneable)
				{
					entry = ((ICloneable) value).Clone();
					entry = new LayoutNode(owner, ownerType, propertyName, entry, false);
				}
				else
					entry = new LayoutNode(owner, ownerType, propertyName, value, false);

                UndoManager.UndoStack.Push((LayoutNode) entry);
				UndoManager.RedoStack.Clear();
            }
			catch (Exception)
			{

            }
		}

		public static void RecordAction(LayoutNode action)
		{
			UndoManager.UndoStack.Push(action);
			UndoManager.RedoStack.Clear();
		}

		public static int GetUndoCount()
		{
			int count = UndoManager.UndoStack.Count();
			return count;
		}

		public static void Clear()
		{
			UndoManager.UndoStack.Clear();
			UndoManager.RedoStack.Clear();
		}

		public static int GetRedoCount()
		{
			return UndoManager.RedoStack.Count();
		}

		/// <summary>
		/// Unlike RecordChange, the value is supplied by the caller rather than read from the
		/// property; ICloneable values are cloned so later changes to the original don't alter the
		/// stored entry.
		/// </summary>
		public static void RecordClonedChange(object owner, Type ownerType, string propertyName, object value, bool flag = false)
		{
			object entry = null;
			if (value is ICloneable)
			{
				object clone = ((ICloneable) value).Clone();
				entry = new LayoutNode(owner, ownerType, propertyName, clone, flag);
			}
			else
				entry = new LayoutNode(owner, ownerType, propertyName, value, flag);

            UndoManager.UndoStack.Push(entry as LayoutNode);
			UndoManager.RedoStack.Clear();
		}
	}

	internal sealed class ObjectStack : IEnumerable
	{
		public int Count()
		{
			return bounds.Column;
		}

		private object[] items;
		/// <summary>
		/// Row holds the capacity and Column the number of items in use, which is also the index of
		/// the next free slot.
		/// </summary>
		private LayoutNode.CellIndex bounds = new LayoutNode.CellIndex();

        public ObjectStack(int capacity)
        {
            // Zero is rejected as well, despite the message.
            if (capacity < 1)
            {
                throw new NotSupportedException("negative size");
            }
            Initialize(capacity);
        }
        private void Initialize(int capacity)
        {
            bounds.Row = capacity;
            bounds.Column = 0;
            items = new object[bounds.Row];
            for (int i = 0; i < bounds.Row; i++)
            {
                items[i] = null;
            }
        }

        public void Clear()
        {
            bounds.Column = 0;
            for (int i = 0; i < bounds.Row; i++)
            {
                items[i] = null;
            }
        }

        public object Pop()
		{
			if (bounds.Column < 1)
				return null;

			// The popped slot keeps its reference until overwritten or cleared.
			return items[--bounds.Column];
        }

        public void Push(object item)
        {
            // When full, every item shifts down one slot and index 0 is lost; with capacity 10 and
            // Column 10, the shift leaves Column at 9, the new item goes to slot 9 and Column
            // returns to 10.
            if (bounds.Column == bounds.Row){
                for (int i = 0; i < bounds.Row - 1; i++)
                {
                    items[i] = items[i + 1];
                }
                bounds.Column = bounds.Row - 1;
            }
            items[bounds.Column++] = item;
        }

        public IEnumerator GetEnumerator()
		{
			// Enumerates the whole backing array, including slots at and above Count.
			return items.GetEnumerator();
		}

		public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Lists every slot from the top index down to 0, writing "null" for empty ones.
            for (int i = bounds.Row; i > 0;)
            {
                object o = items[--i];
                if (o == null)
                    sb.Append("null");
                else
                    sb.AppendFormat("{0}", o);
                sb.Append("\n");
            }
            return sb.ToString();
        }

		internal static DoubleCollection GetDashArray<T>(T shape, int key1, int key2) where T : Shape
		{
			return shape.StrokeDashArray;
		}

		internal static XmlAttributeCollection GetAttributes<T>(T node, short key1, char key2) where T : XmlNode
		{
			return node.Attributes;
		}

		internal static int ParseInteger<T>(T text, short key1, short key2) where T : class
		{
			// A T that is not a string throws InvalidCastException at the cast; a null string
			// gives 0 from Convert.ToInt32.
			return Convert.ToInt32((string)(object)text);
		}

		internal static PrinterSettings.StringCollection GetInstalledPrinters(short key1, char key2)
		{
			return PrinterSettings.InstalledPrinters;
		}

		internal static Stretch GetStretch<T>(T image, short key1, short key2) where T : Image
		{
			return image.Stretch;
		}
	}
}
