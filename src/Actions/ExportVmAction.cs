using System;
using System.IO;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Actions
{
    /// <summary>
    /// Exports a halted VM with its disks to a file. The server writes the export, which is then
    /// copied to the file in blocks; Cancel stops the copy and removes the partial file.
    /// </summary>
    public class ExportVmAction : AsyncAction
    {
        private const int BlockSize = 4096;

        private readonly string path;
        private volatile bool running;

        /// <param name="host">Not used.</param>
        /// <param name="sparse">Not used: the server's export format has no sparse form.</param>
        public ExportVmAction(XenConnection connection, XenModelObject<Host> host, XenModelObject<VM> vm, string path, bool sparse)
            : base(connection, string.Format(ConnectionErrorMessages.ACTION_EXPORT_TASK_NAME, vm.Server.name_label), ConnectionErrorMessages.ACTION_EXPORT_DESCRIPTION_PREPARING)
        {
            VM = vm;
            this.path = path;
        }

        public override bool CanCancel
        {
            get { return running && !Cancelling; }
        }

        protected override void Run(Session session)
        {
            running = true;
            string serverFile = Path.GetTempFileName();
            try
            {
                XenAPI.VM.export(session, VM.ServerOpaqueRef, serverFile);
                Description = ConnectionErrorMessages.ACTION_EXPORT_DESCRIPTION_IN_PROGRESS;
                bool cancelled = false;
                using (FileStream from = File.OpenRead(serverFile))
                using (FileStream to = File.Create(path))
                {
                    byte[] block = new byte[BlockSize];
                    int n;
                    while (!(cancelled = Cancelling) && (n = from.Read(block, 0, block.Length)) > 0)
                        to.Write(block, 0, n);
                }
                if (cancelled)
                {
                    File.Delete(path);
                    throw new Exception(ConnectionErrorMessages.ACTION_EXPORT_DESCRIPTION_CANCELLED);
                }
                Description = ConnectionErrorMessages.ACTION_EXPORT_DESCRIPTION_SUCCESSFUL;
            }
            finally
            {
                running = false;
                File.Delete(serverFile);
            }
        }
    }
}
