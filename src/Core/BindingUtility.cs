using System.ComponentModel;
using System.Windows.Forms;

namespace XenAdmin.Core
{
    public static class BindingUtility
    {
        private const double GB = 1024.0 * 1024 * 1024;

        public static Binding CreateBinding(string propertyName, object dataSource, string dataMember)
        {
            return CreateBinding(propertyName, dataSource, dataMember, "");
        }

        /// <summary>
        /// Binds a control property to a record field. With a format, the field is a byte count
        /// that is only shown, in GB through that format (e.g. "{0:0.##} GB").
        /// </summary>
        public static Binding CreateBinding(string propertyName, object dataSource, string dataMember, string format)
        {
            Binding binding = new Binding(propertyName, dataSource, dataMember, true);
            if (!string.IsNullOrEmpty(format))
            {
                binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                binding.Format += delegate(object sender, ConvertEventArgs e)
                {
                    if (e.Value is long)
                        e.Value = string.Format(format, (long)e.Value / GB);
                };
            }
            // Mono keeps a binding cleared or removed from its control's DataBindings writing the
            // control's value into its record. Its first Format comes as it is added to the
            // control; from then on it watches those DataBindings and, once it has left them,
            // writes no more.
            ConvertEventHandler added = null;
            added = delegate
            {
                binding.Format -= added;
                ControlBindingsCollection bindings = binding.Control.DataBindings;
                CollectionChangeEventHandler left = null;
                left = delegate
                {
                    if (bindings[binding.PropertyName] == binding)
                        return;
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                    bindings.CollectionChanged -= left;
                };
                bindings.CollectionChanged += left;
            };
            binding.Format += added;
            return binding;
        }
    }
}
