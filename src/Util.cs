using XenAdmin.Model;
using XenAPI;

namespace XenAdmin
{
    public static class Util
    {
        private const double BytesPerGB = 1024.0 * 1024.0 * 1024.0;

        /// <summary>
        /// A size in bytes as the storage lists show it, in GB.
        /// </summary>
        public static string DiskSizeString(long bytes)
        {
            return string.Format(ConnectionErrorMessages.STORAGEPANEL_GB, bytes / BytesPerGB);
        }

        /// <summary>
        /// The disk's size, as edited locally.
        /// </summary>
        public static string DiskSizeString(XenModelObject<VDI> vdi)
        {
            return DiskSizeString(vdi.Local.virtual_size);
        }
    }
}
