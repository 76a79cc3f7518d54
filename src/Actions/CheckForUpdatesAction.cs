/*
 * Downloads the version feed, reads its latest version and compares it with the running assembly's
 * version, then puts the result in Description. Any fetch or parse error fails the action with one
 * general message.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml;
using XenAPI;

namespace XenAdmin.Actions
{
    /// <summary>
    /// Reads the version feed and reports whether a newer version of the program is available.
    /// </summary>
    public class CheckForUpdatesAction : AsyncAction
    {
        private readonly Uri _feed;

        public CheckForUpdatesAction(string feedUrl)
            : base(null, "", "")
        {
            // The trailing separator makes the folder a directory base, so a relative name such as
            // updates.xml resolves inside the folder, not beside it. An absolute URL is used as
            // given.
            string programFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            _feed = new Uri(new Uri(programFolder), feedUrl);
            Title = string.Format(ConnectionErrorMessages.MAINWINDOW_UPDATES_FROM, _feed);
        }

        protected override void Run(Session session)
        {
            Version latest;
            try
            {
                XmlDocument doc = new XmlDocument();
                using (Stream stream = WebRequest.Create(_feed).GetResponse().GetResponseStream())
                    doc.Load(stream);
                latest = new Version(doc.SelectSingleNode("/updates/version/@latest").Value);
            }
            catch (Exception e)
            {
                throw new Exception(ConnectionErrorMessages.CHECK_FOR_UPDATES_ERROR_MESSAGE, e);
            }
            // Only a strictly newer version is reported: 2.1 against 2.0 is newer, while an equal
            // version counts as up to date.
            Description = latest > Assembly.GetExecutingAssembly().GetName().Version
                ? string.Format(ConnectionErrorMessages.NEWER_GUI_AVAILABLE, latest)
                : ConnectionErrorMessages.CHECK_FOR_UPDATES_UP_TO_DATE;
        }
    }
}
