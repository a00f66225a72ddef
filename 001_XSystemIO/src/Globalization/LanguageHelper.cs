/*
 * Records a language key for each component, and registers itself with the given container so it
 * is disposed with it.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace XSystem.Globalization
{
    /// <summary>
    /// Keeps each component's language key.
    /// </summary>
    public class LanguageHelper : Component
    {
        private readonly Dictionary<object, string> _textLanguageKeys = new Dictionary<object, string>();

        public LanguageHelper(IContainer container)
        {
            container.Add(this);
        }

        public void SetTextLanguageKey(object component, string key)
        {
            // Keyed by the component reference, so setting a key again for the same component
            // replaces the earlier one.
            _textLanguageKeys[component] = key;
        }
    }
}
