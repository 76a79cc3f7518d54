/*
 * Shows one tip chosen at random from Tips.xml in the program's base directory, with a fixed
 * message when no tip can be read.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace XenAdmin.Dialogs
{
    /// <summary>
    /// Shown at start: one tip, picked at random from the tips file next to the program.
    /// </summary>
    public partial class TipOfTheDay : Form
    {
        public static TipOfTheDay TheTipOfTheDay;

        private static readonly Random random = new Random();

        public TipOfTheDay()
        {
            InitializeComponent();
            TipLabel.Text = PickTip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tips.xml"));
        }

        internal static string PickTip(string file)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlNodeList tips = doc.SelectNodes("/tips/tip");
                // The index runs from 0 to Count-1, so with three tips it is 0, 1 or 2. With no
                // tips, random.Next(0) gives 0, no node is found there, and the failure lands in
                // the catch.
                return tips[random.Next(tips.Count)].InnerText.Trim();
            }
            catch (Exception)
            {
                // Any failure, such as a missing file, bad XML or an empty tip list, gives this
                // text.
                return ConnectionErrorMessages.TIPOFTHEDAY_XML_ERROR;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            TheTipOfTheDay = this;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            TheTipOfTheDay = null;
            base.OnFormClosed(e);
        }
    }
}
