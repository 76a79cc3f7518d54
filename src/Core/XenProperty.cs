/*
 * Formats and parses a single reflected property of a model object, guided by the settings in its
 * XenPropertyAttribute. GetValueAsString reads the property and renders it as text, either through
 * a custom getter or by scaling byte counts according to the attribute's suffix.
 * SetValueFromString does the reverse for a fixed set of primitive and enum types. The fluent
 * methods each write one setting onto the attribute or onto this wrapper and return the same
 * instance, so they can be chained when a property is declared.
 */
using System.Collections.Generic;
using System.Reflection;
using XenAdmin.Model;
using XenAPI;

namespace XenAdmin.Core
{
    /// <summary>
    /// XenProperty wraps a reflected PropertyInfo together with its
    /// XenPropertyAttribute, and allows the attribute to be configured fluently.
    /// </summary>
    internal class XenProperty
    {
        /// <summary>
        /// Signature for the Filter field, which receives the connection, this wrapper and the
        /// model object and answers true or false.
        /// </summary>
        public delegate bool FilterFunction(XenAdmin.Network.XenConnection connection, XenProperty property, IXenModelObject o);

        /// <returns> A String indicating how the property value should be shown.</returns>
        public delegate string CustomDictionaryGetter(XenAdmin.Network.XenConnection connection, XenProperty property, object o);

        private PropertyInfo _propertyInfo;
        private XenPropertyAttribute _attribute;
        /// <summary>
        /// When set by CustomGetValueAsString, this getter fully replaces the default formatting in
        /// GetValueAsString.
        /// </summary>
        private CustomDictionaryGetter _customGetValueAsString = null;
        /// <summary>
        /// Set only by Pretranslated() and exposed through IsPretranslated; nothing here clears it
        /// again.
        /// </summary>
        bool pretranslated = false; 

        public FilterFunction Filter;

        public XenProperty(PropertyInfo pi, XenPropertyAttribute attribute)
        {
            _propertyInfo = pi;
            _attribute = attribute;
        }

        public PropertyInfo PropertyInfo
        {
            get { return _propertyInfo; }
        }

        public XenPropertyAttribute XenAttribute
        {
            get { return _attribute; }
        }

        /// <summary>
        /// Returns the property's value as display text for the given object, delegating to the
        /// custom getter when one was supplied.
        /// </summary>
        public string GetValueAsString(XenAdmin.Network.XenConnection connection, object obj)
        {
            if (_customGetValueAsString != null)
            {
                return _customGetValueAsString(connection, this, obj);
            }
            else
            {
                // Reads the property by reflection, so obj must be an instance of the type that
                // declares it.
                object value = PropertyInfo.GetValue(obj, null);
                if (value != null)
                {
                    // Byte counts are shown in whole units of the suffix using integer division:
                    // with suffix MB, 3145728 becomes 3, and with GB, 1610612736 becomes 1. The
                    // value must be boxed as a long for the cast to succeed.
                    if (_attribute.Suffix == @"MB")
                        value = (long)value / (1024L * 1024L);
                    else if (_attribute.Suffix == @"GB")
                        value = (long)value / (1024L * 1024L * 1024L);
                    return value.ToString();
                }
                else
                {
                    // A null property value is shown as empty text rather than causing an error.
                    return @"";
                }
            }
        }

        /// <summary>
        /// Parses text into the property's own type and assigns it, returning false without
        /// changing the object when parsing fails.
        /// </summary>
        public bool SetValueFromString(object obj, string value)
        {            
            bool ret = false;
            System.Type propType = PropertyInfo.PropertyType;
            if (propType == typeof(string))
            {
                // Strings are assigned unchanged, so this branch always reports success, even for
                // null.
                PropertyInfo.SetValue(obj, value, null);
                ret = true;
            }
            else if (propType == typeof(int))
            {
                int ival;
                // Text that is not a whole number, or is out of range such as 3000000000, fails
                // here and leaves the property untouched.
                ret = int.TryParse(value, out ival);
                if (ret)
                {
                    PropertyInfo.SetValue(obj, ival, null);
                }
            }
            else if (propType == typeof(long))
            {
                long lval;
                ret = long.TryParse(value, out lval);
                if (ret)
                {
                    PropertyInfo.SetValue(obj, lval, null);
                }
            }
            else if (propType == typeof(float))
            {
                // float.TryParse uses the current culture, so the decimal separator it accepts
                // depends on that culture.
                float fval;
                ret = float.TryParse(value, out fval);
                if (ret)
                {
                    PropertyInfo.SetValue(obj, fval, null);
                }
            }
            else if (propType == typeof(bool))
            {
                bool bval;
                ret = bool.TryParse(value, out bval);
                if (ret)
                {
                    PropertyInfo.SetValue(obj, bval, null);
                }
            }
            else if (propType.IsEnum)
            {
                try
                {
                    // Matching ignores case, so "running" and "Running" give the same member; any
                    // parse error, including null or unknown names, is caught below and reported
                    // as false.
                    object id = System.Enum.Parse(propType, value, true);
                    PropertyInfo.SetValue(obj, id, null);
                    ret = true;
                }
                catch (System.Exception)
                {
                    ret = false;
                }
            }
            else
            {
                // Property types other than those checked above are rejected with an exception
                // instead of a false result.
                throw new System.NotImplementedException();
            }
            return ret;
        }

        public XenProperty Label(string value)
        {
            // The fluent setters write into the attribute instance given to the constructor, so
            // anything else holding that attribute sees the same change.
            XenAttribute.Label = value;
            return this;
        }

        public XenProperty Description(string value)
        {
            XenAttribute.Description = value;
            return this;
        }

        public XenProperty Category(string value, int order)
        {
            // Category and Order are always set together.
            XenAttribute.Category = value;
            XenAttribute.Order = order;
            return this;
        }

        public XenProperty Suffix(string value)
        {
            XenAttribute.Suffix = value;
            return this;
        }

        public XenProperty UseDropDown()
        {
            XenAttribute.UseDropDown = true;
            return this;
        }

        public XenProperty UseMultilineTextBox()
        {
            XenAttribute.UseMultilineTextBox = true;
            return this;
        }

        public XenProperty UseSlider()
        {
            XenAttribute.UseSlider = true;
            return this;
        }

        public XenProperty Validator(XenPropertyAttribute.ValidatorFunc validator)
        {
            XenAttribute.Validator = validator;
            return this;
        }

        public XenProperty CustomGetValueAsString(CustomDictionaryGetter getter)
        {
            // Replaces the default formatting of GetValueAsString; passing null restores it.
            _customGetValueAsString = getter;
            return this;
        }

        public bool IsPretranslated
        {
            get 
            { 
                return pretranslated; 
            }
        }

        public XenProperty Pretranslated()
        {
            pretranslated = true;
            return this;
        }

        public XenProperty SetFilter(FilterFunction f)
        {
            Filter = f;
            return this;
        }


        #region XenPropertyAttribute proxies

        public XenProperty Show()
        {
            XenAttribute.Show = true;
            return this;
        }
        
        public bool TryGetOther(string key, out string value)
        {
            // A null Other dictionary means no extra settings, so the lookup reports false with a
            // null value.
            if (XenAttribute.Other != null)
                return XenAttribute.Other.TryGetValue(key, out value);

            value = null;
            return false;
        }

        public XenProperty SetOther(string key, string value)
        {
            // The dictionary is created on first use; Dictionary.Add throws if the key is already
            // present, so each key can be set only once per attribute.
            if (XenAttribute.Other == null)
                XenAttribute.Other = new Dictionary<string, string>();

            XenAttribute.Other.Add(key, value);
            return this;
        }

        internal string Validate(string val)
        {
            // Without a validator this returns null; otherwise the validator receives the
            // attribute's UniqueName and the text, and its string is returned as is.
            if (_attribute.Validator != null)
            {
                return _attribute.Validator(_attribute.UniqueName, val);
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
