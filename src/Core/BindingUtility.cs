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
            return binding;
        }
    }
}
