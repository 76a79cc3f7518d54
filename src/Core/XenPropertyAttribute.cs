using System;
using System.Collections.Generic;

namespace XenAdmin.Core
{
    /// <summary>
    /// Marks a server object's property as one the program can show. UniqueName is the stem of its
    /// FriendlyNames keys ("Label-" + UniqueName, "Description-" + UniqueName).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XenPropertyAttribute : Attribute
    {
        /// <summary>
        /// Returns an error text for an invalid value, or null when it is valid.
        /// </summary>
        public delegate string ValidatorFunc(string uniqueName, string value);

        public XenPropertyAttribute(string uniqueName, string category)
        {
            UniqueName = uniqueName;
            Category = category;
        }

        public string UniqueName { get; private set; }
        public string Category { get; set; }
        public int Order { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
        public string Suffix { get; set; }
        public bool UseDropDown { get; set; }
        public bool UseMultilineTextBox { get; set; }
        public bool UseSlider { get; set; }
        public bool Show { get; set; }
        public ValidatorFunc Validator { get; set; }
        public Dictionary<string, string> Other { get; set; }
    }

    /// <summary>
    /// XenProperties keyed by property name.
    /// </summary>
    internal class PropertyList : Dictionary<string, XenProperty>
    {
    }
}
