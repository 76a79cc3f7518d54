using System;
using System.Collections.Generic;
using System.Reflection;
using XenAPI;
using XenAdmin.Network;
using System.Resources;

namespace XenAdmin.Core
{
    /// <summary>
    /// Finds XenProperties and builds a dictionary with propertyName as the key.
    /// Property values are {PropertyInfo propInfoInst, XenAttribute xenAttrInst}.
    /// NOTE: PropertyInfo and XenAttribute do not really contain the 'instance' data,
    /// they're the templates of instances of those objects in the existing code.
    /// </summary>
    internal class PropertyManager
    {
        /// <summary>
        /// Cache of unfiltered property lists per type, with display text already loaded. Category
        /// filtering happens again on every lookup.
        /// </summary>
        private Dictionary<Type, PropertyList> _types =
            new Dictionary<Type, PropertyList>();

        public static System.Resources.ResourceManager FriendlyNames =
            new System.Resources.ResourceManager("XenAdmin.XenAPI.autogen_enterprise.FriendlyNames", typeof(PropertyManager).Assembly);
        public static System.Resources.ResourceManager ConnectionErrorMessages =
            new System.Resources.ResourceManager("XenAdmin.XenAPI.ConnectionErrorMessages", typeof(PropertyManager).Assembly);

        public PropertyManager()
        {
        }

        /// <param name="t"></param>
        /// <returns>A list of PropertyInfo and XenAttributes that contains the set of properties found for the type t</returns>
        public PropertyList GetProperties(Type t)
        {
            // A null category matches only properties whose Category is null, not every property.
            return GetPropertiesCore(t, null);
        }

        public PropertyList GetProperties(Type t, string category)
        {
            return GetPropertiesCore(t, category);
        }

        private PropertyList GetPropertiesCore(Type t, string category)
        {
            PropertyList value;

            if (_types.ContainsKey(t))
                value = _types[t];
            else
            {
                value = Inspect(t);
                LoadDisplayText(value);
                // Stored only after the labels are loaded, so later calls reuse the same
                // XenProperty objects and never reread the resources.
                _types[t] = value;
            }

            value = CategoryFilter(value, category);

            return value;
        }

        private PropertyList CategoryFilter(PropertyList propertyList, string category)
        {
            // A new list on each call, so callers cannot change the cached one. Its entries are
            // still shared with the cache.
            PropertyList p = new PropertyList();
            foreach (string s in propertyList.Keys)
            {
                XenProperty xp = propertyList[s];
                if (xp.XenAttribute.Category == category)
                    p.Add(s, xp);
            }
            return p;
        }

        /// <summary>
        /// Use reflection to scan a type for XenPropertyAttributes.  The XenPropertyAttribute,
        /// as its name implies, is an attribute of a class's properties-- the properties
        /// that XenCenter can display.
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private PropertyList Inspect(Type t)
        {
            PropertyList list = new PropertyList();
            // Only public properties are scanned, so a non-public property carrying the attribute
            // is never listed.
            PropertyInfo[] infos = t.GetProperties();

            foreach (PropertyInfo info in infos)
            {
                object[] xas = info.GetCustomAttributes(true);
                foreach (Attribute a in xas)
                {
                    // XenPropertyAttribute check
                    if (a is XenPropertyAttribute)
                    {
                        XenPropertyAttribute x = a as XenPropertyAttribute;
                        if (x != null)
                        {
                            XenProperty npa = new XenProperty(info, x);
                            // Keyed by the property's own name, while the resource lookups below
                            // use UniqueName.
                            list.Add(npa.PropertyInfo.Name, npa);
                        }
                    }
                }

            }
            return list;
        }

        private void LoadDisplayText(PropertyList properties)
        {
            foreach (XenProperty xp in properties.Values)
            {
                // For a UniqueName of "memory" the keys are "Label-memory" and
                // "Description-memory".
                xp.XenAttribute.Label = GetFriendlyName("Label-" + xp.XenAttribute.UniqueName);
                xp.XenAttribute.Description = GetFriendlyName("Description-" + xp.XenAttribute.UniqueName);
            }
        }

        public static string GetFriendlyName(string s)
        {
            // Looked up in the current UI culture. A key absent from the resources gives null.
            return FriendlyNames.GetString(s);
        }

        public static string GetConnectionErrorMessage(string s)
        {
            return ConnectionErrorMessages.GetString(s);
        }
    }
}
