namespace XenAdmin
{
    /// <summary>
    /// Texts for the server's error codes, from FriendlyErrorNames.resx.
    /// </summary>
    internal class FriendlyErrorNames
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("XenAdmin.FriendlyErrorNames", typeof(FriendlyErrorNames).Assembly);
                return resourceMan;
            }
        }

        internal static string VBDS_MAX_ALLOWED
        {
            get { return ResourceManager.GetString("VBDS_MAX_ALLOWED"); }
        }

        internal static string VBDS_MAX_ALLOWED_TITLE
        {
            get { return ResourceManager.GetString("VBDS_MAX_ALLOWED_TITLE"); }
        }

        internal static string VIFS_MAX_ALLOWED
        {
            get { return ResourceManager.GetString("VIFS_MAX_ALLOWED"); }
        }

        internal static string VIFS_MAX_ALLOWED_TITLE
        {
            get { return ResourceManager.GetString("VIFS_MAX_ALLOWED_TITLE"); }
        }
    }
}
