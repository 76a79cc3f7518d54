using System;
using System.Collections;
using System.Reflection;
using XenAdmin.Core;
using XenAPI;

namespace XenAdmin.Network
{
    /// <summary>
    /// Fetches every object of every type a XenObjectCollection holds.
    /// </summary>
    class XenObjectDownloader
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Calls get_all_records of each record type the collection has a dictionary for and stores
        /// every record under its reference.
        /// </summary>
        public void DownloadObjects(Session session, XenObjectCollection into)
        {
            foreach (Type t in typeof(Session).Assembly.GetTypes())
            {
                if (t.IsAbstract || t.BaseType == null || !t.BaseType.IsGenericType
                    || t.BaseType.GetGenericTypeDefinition() != typeof(XenObject<>) || into.GetCollectionForType(t) == null)
                    continue;

                MethodInfo getAll = t.GetMethod("get_all_records", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                IDictionary records = (IDictionary)getAll.Invoke(null, new object[] { session });
                foreach (DictionaryEntry e in records)
                    into.SetValue(t, e.Key.ToString(), e.Value);

                log.DebugFormat("Downloaded {0} {1} records", records.Count, t.Name);
            }
        }
    }
}
