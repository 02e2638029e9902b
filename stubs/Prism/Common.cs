// Stand-in for Prism.Core's parameter collection and Prism.Wpf's MVVM helpers (Prism.Common) and the Prism.Navigation namespace.
using System.Collections;
using System.Globalization;

namespace Prism.Common
{
    /// <summary>Named values handed to a navigation target or a dialog.</summary>
    public abstract class ParametersBase : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly List<KeyValuePair<string, object>> _entries = new();

        public object this[string key] => _entries.FirstOrDefault(e => e.Key == key).Value;

        public int Count => _entries.Count;

        public IEnumerable<string> Keys => _entries.Select(e => e.Key);

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => _entries.Any(e => e.Key == key);

        /// <summary>The value under <paramref name="key"/> as <typeparamref name="T"/>, or default when absent.</summary>
        public T GetValue<T>(string key) => TryGetValue<T>(key, out var value) ? value : default;

        public bool TryGetValue<T>(string key, out T value)
        {
            foreach (var entry in _entries)
            {
                if (entry.Key == key)
                {
                    value = Convert<T>(entry.Value);
                    return true;
                }
            }

            value = default;
            return false;
        }

        private static T Convert<T>(object value)
        {
            if (value is null)
            {
                return default;
            }

            if (value is T typed)
            {
                return typed;
            }

            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return type.IsEnum
                ? (T)Enum.Parse(type, value.ToString()!)
                : (T)System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class MvvmHelpers
    {
        /// <summary>Runs <paramref name="action"/> on the view and on its view model where they implement <typeparamref name="T"/>.</summary>
        public static void ViewAndViewModelAction<T>(object view, Action<T> action) where T : class =>
            Prism.Regions.ViewHelper.ViewAndViewModelAction(view, action);
    }
}

namespace Prism.Navigation
{
    /// <summary>A view or view model that releases its resources when its view leaves a region.</summary>
    public interface IDestructible
    {
        void Destroy();
    }
}
