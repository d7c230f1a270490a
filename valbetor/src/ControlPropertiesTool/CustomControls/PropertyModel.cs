/*
 * Holds a row and column pair and raises PropertyChanged when either is set to a new value. Row
 * lives in a field, while Column is stored as the Angle of an owned AngleHolder. Each setter
 * passes a name from a lookup call to OnPropertyChanged. The event accessors update the handler
 * list with a compare-exchange loop.
 */
using System;
using System.ComponentModel;

namespace ControlPropertiesTool.CustomControls
{
    public partial class PropertyModel : INotifyPropertyChanged
    {
        int row;
        PropertyChangedEventHandler propertyChanged;

        public PropertyModel()
        {
        }

        public int Row
        {
            get => row;
            set
            {
                // Equal values return early, so repeating a value raises no notification.
                if (row == value)
                    return;

                row = value;

                OnPropertyChanged(Utils.XmlCustomWriter.LookupString(null, 1181184710, 7));
            }
        }

        ImageViewer.AngleHolder angleHolder = new ImageViewer.AngleHolder();

        public int Column
        {
            get => angleHolder.Angle;
            set
            {
                if (Column == value)
                    return;

                angleHolder.Angle = value;

                OnPropertyChanged(ExportTo.GetResourceString(null, typeof(Properties.Resources), 8, 1863426698));
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps a concurrent unsubscribe from nulling the delegate between the
            // check and the call.
            var handler = propertyChanged;
            if (handler == null)
                return;

            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler2;

                var handler = propertyChanged;
                // If another thread changed propertyChanged meanwhile, CompareExchange returns
                // that newer value and the loop retries with it.
                do
                {
                    handler2 = handler;

                    handler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, (PropertyChangedEventHandler)Delegate.Combine(handler2, value), handler2);

                } while ((object)handler != handler2);
            }
            remove
            {
                PropertyChangedEventHandler handler2;

                var handler = propertyChanged;
                do
                {
                    handler2 = handler;

                    handler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, (PropertyChangedEventHandler)Delegate.Remove(handler2, value), handler2);

                } while ((object)handler != handler2);
            }
        }
    }
}
