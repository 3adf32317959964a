using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Net.Tortevik.PRINORA.Context.Watcher
{
    /// <summary>
    /// Watches a model for changes: every property of it and of the models and collections it holds
    /// (<c>watchAll</c>), or only the named properties of the model itself. A watched change marks the model
    /// changed (IsModelStatusChanged) until the owner saves it and clears the mark.
    /// </summary>
    public class ModelWatcher
    {
        private readonly bool _watchAll;
        private readonly HashSet<string> _properties;
        private readonly List<object> _subscribed = new List<object>();
        private object _model;
        private bool _isModelStatusChanged;

        public ModelWatcher(bool watchAll, params string[] properties)
        {
            _watchAll = watchAll;
            _properties = new HashSet<string>(properties ?? new string[0]);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event EventHandler ModelStatusChanged;

        public object Model
        {
            get => _model;
            set
            {
                if (ReferenceEquals(_model, value))
                {
                    return;
                }

                Unsubscribe();
                _model = value;
                if (_model != null)
                {
                    Subscribe(_model, 0);
                }

                IsModelStatusChanged = false;
            }
        }

        public bool IsModelStatusChanged
        {
            get => _isModelStatusChanged;
            set
            {
                if (_isModelStatusChanged == value)
                {
                    return;
                }

                _isModelStatusChanged = value;
                ModelStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Subscribe(object item, int depth)
        {
            if (item == null || item is string || _subscribed.Any(x => ReferenceEquals(x, item)))
            {
                return;
            }

            if (item is INotifyPropertyChanged notify)
            {
                _subscribed.Add(item);
                notify.PropertyChanged += OnPropertyChanged;
            }

            if (item is INotifyCollectionChanged collection)
            {
                if (!_subscribed.Any(x => ReferenceEquals(x, item)))
                {
                    _subscribed.Add(item);
                }

                collection.CollectionChanged += OnCollectionChanged;
            }

            if (!_watchAll || depth > 8)
            {
                return;
            }

            if (item is IEnumerable items)
            {
                foreach (var child in items)
                {
                    Subscribe(child, depth + 1);
                }
            }

            if (item is INotifyPropertyChanged)
            {
                foreach (var property in item.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0
                             && (typeof(INotifyPropertyChanged).IsAssignableFrom(p.PropertyType) || typeof(INotifyCollectionChanged).IsAssignableFrom(p.PropertyType))))
                {
                    Subscribe(property.GetValue(item), depth + 1);
                }
            }
        }

        private void Unsubscribe()
        {
            foreach (var item in _subscribed)
            {
                if (item is INotifyPropertyChanged notify)
                {
                    notify.PropertyChanged -= OnPropertyChanged;
                }

                if (item is INotifyCollectionChanged collection)
                {
                    collection.CollectionChanged -= OnCollectionChanged;
                }
            }

            _subscribed.Clear();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_watchAll && !(ReferenceEquals(sender, _model) && _properties.Contains(e.PropertyName)))
            {
                return;
            }

            if (_watchAll)
            {
                // A model put in place of another is watched too.
                var value = sender.GetType().GetProperty(e.PropertyName)?.GetValue(sender);
                Subscribe(value, 1);
            }

            IsModelStatusChanged = true;
            PropertyChanged?.Invoke(sender, e);
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_watchAll)
            {
                return;
            }

            foreach (var item in e.NewItems ?? new object[0])
            {
                Subscribe(item, 1);
            }

            IsModelStatusChanged = true;
            CollectionChanged?.Invoke(sender, e);
        }
    }
}
