/*
 * Synchronises a session's objects in two phases. The first successful Sync registers the event
 * listener and downloads every object. Each later call returns only the listener's updates.
 */
using System;
using XenAdmin.Core;
using XenAPI;


namespace XenAdmin.Network
{
    class SyncAgent
    {
        /// <summary>
        /// Starts as Start, the enum's first value, so the first Sync performs the full download.
        /// </summary>
        private Phase _phase;
        private readonly XenObjectDownloader _downloader = new XenObjectDownloader();
        private readonly XenEventListener _listener = new XenEventListener();
        private readonly Session _session;

        public SyncAgent(Session session)
        {
            _session = session;
        }

        private enum Phase
        {
            Start,
            ListenForEvents
        }

        public XenObjectCollection Sync()
        {
            switch (_phase)
            {
                case Phase.Start:

                    // Advanced only once the download has succeeded, so a failed one runs again.
                    XenObjectCollection objects = StartPhase();
                    _phase = Phase.ListenForEvents;
                    return objects;

                case Phase.ListenForEvents:
                    return _listener.GetUpdates(_session);

                default:
                    throw new NotImplementedException();
            }
        }

        private XenObjectCollection StartPhase()
        {
            // Registering before the download means that changes made while downloading still
            // arrive through later GetUpdates calls.
            _listener.Register(_session); // registers for events from NOW

            // CacheWarming is reset in the finally block, so it is cleared even when the download
            // throws.
            _session.CacheWarming = true;
            try
            {
                var objects = new XenObjectCollection(true);
                _downloader.DownloadObjects(_session, objects);
                
                return objects;
            }
            finally
            {
                _session.CacheWarming = false;
            }
        }
    }
}
