/*
 * Checks the sync agent's first full download and its later event batches, login failures, how the
 * keyed collection filled by SetValue behaves, and how a connection keeps a single cached object
 * per server object that follows edits made elsewhere. Changes are made through a second logged-in
 * session, behind the agent's or connection's back, and then picked up by syncing again or by
 * waiting for the cache to catch up.
 */
using System.Linq;
using System.Net;
using XenAdmin.Core;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;
using Xunit;

namespace XenAdmin.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void FirstSyncDownloadsEverythingThenEventsBringChanges()
        {
            Session session = new Session(TestServer.Host);
            // The agent is built on a session that is not logged in yet, so its first Sync fails;
            // the Sync after login must then still do the full download.
            SyncAgent agent = new SyncAgent(session);
            // A first download that fails is tried again by the next Sync.
            Assert.Throws<Failure>(() => agent.Sync());
            session.login_with_password("root", "password");

            XenObjectCollection all = agent.Sync();
            Assert.True(all.IsFirstSync);
            // CacheWarming is expected to be off once the first full download has completed.
            Assert.False(session.CacheWarming);
            Assert.Single(all.Host);
            Assert.Equal(2, all.Host_cpu.Count);
            Assert.Contains(all.VM.Values, vm => vm.is_a_template && vm.name_label.StartsWith("Debian"));
            Assert.Contains(all.SR.Values, sr => sr.name_label == "RennoLio Tools");

            Session other = new Session(TestServer.Host);
            other.login_with_password("root", "password");
            // A halted, non-template VM is started from the other session so its new power state
            // reaches the agent as an event rather than a full download.
            var halted = all.VM.First(p => !p.Value.is_a_template && p.Value.power_state == vm_power_state.Halted);
            VM.start(other, halted.Key, false, false);
            var userSr = all.SR.First(p => p.Value.content_type != "iso");
            // Creates a 1 GiB disk (1 << 30 = 1073741824 bytes) and destroys it straight away, so
            // the following batches should carry that reference as a deletion.
            string created = new VDI { name_label = "scratch", SR = userSr.Key, virtual_size = 1 << 30 }.SaveChanges(other, null, null);
            VDI.destroy(other, created);
            var unused = new XenRef<VDI>(created);

            XenObjectCollection updates = agent.Sync();
            // Allows up to five more syncs, because the events can arrive spread over several
            // batches; the loop stops once a batch holds the deleted VDI's key.
            for (int i = 0; i < 5 && (updates.IsEmpty() || !updates.VDI.ContainsKey(unused)); i++)
                updates = agent.Sync();
            Assert.False(updates.IsFirstSync);
            Assert.Equal(vm_power_state.Running, updates.VM[halted.Key].power_state);
            // A deleted object arrives as its reference mapped to null.
            Assert.Null(updates.VDI[unused]);
            // Returns the VM to halted so the next run finds it in the same state.
            VM.hard_shutdown(other, halted.Key);
        }

        [Fact]
        public void WrongPasswordAndUnknownServerFailAsAHostWould()
        {
            Failure failure = Assert.Throws<Failure>(() => new Session(TestServer.Host).login_with_password("root", "wrong"));
            Assert.Equal("SESSION_AUTHENTICATION_FAILED", failure.ErrorDescription[0]);
            // An unknown host name fails in the web transport with WebException, not with a server
            // Failure.
            Assert.Throws<WebException>(() => new Session("no-such-server").login_with_password("root", "password"));
        }

        [Fact]
        public void SetValueKeysByReferenceAndIgnoresOtherTypes()
        {
            XenObjectCollection c = new XenObjectCollection(false);
            Assert.True(c.IsEmpty());
            c.SetValue(typeof(VM), "OpaqueRef:1", new VM { name_label = "a" });
            // A second value for the same type and reference replaces the first, as the single
            // entry with name b shows.
            c.SetValue(typeof(VM), "OpaqueRef:1", new VM { name_label = "b" });
            // A type the collection has no table for is dropped without error, and it does not
            // count toward IsEmpty.
            c.SetValue(typeof(string), "OpaqueRef:2", "ignored");
            Assert.Equal("b", c.VM[new XenRef<VM>("OpaqueRef:1")].name_label);
            Assert.Single(c.VM);
            Assert.False(c.IsEmpty());
        }

        [Fact]
        public void ConnectionKeepsOneInstancePerObjectAndFollowsTheServer()
        {
            XenConnection connection = TestServer.Connect(TestServer.Pool);
            Assert.True(connection.IsConnected);
            // Excludes templates and control domains to get an ordinary VM.
            XenModelObject<VM> vm = connection.XenModelObjectCollection.VM.Values.First(v => !v.Server.is_a_template && !v.Server.is_control_domain);
            // Resolving the same reference returns the very instance held in the collection, not a
            // new copy.
            Assert.Same(vm, connection.Resolve(new XenRef<VM>(vm.ServerOpaqueRef)));

            string oldName = vm.Server.name_label;
            vm.Local.name_label = "edited";
            Assert.True(vm.Local.Changed);
            // CancelChanges puts Local back to the Server values, dropping the unsaved edit.
            vm.CancelChanges();
            Assert.Equal(oldName, vm.Local.name_label);

            bool raised = false;
            // The handler is attached before the remote edit so a property change on the Server
            // copy can be seen.
            vm.Server.PropertyChanged += delegate { raised = true; };
            Session other = connection.NewSession();
            // Edits a proxy copy and saves it with the server object as the baseline, so the
            // cached object itself is untouched until the change comes back.
            VM edit = vm.Server.ToProxy();
            edit.name_label = "renamed elsewhere";
            edit.SaveChanges(other, vm.ServerOpaqueRef, vm.Server);
            // Local had no pending edit, so it follows the server value once the change reaches
            // the connection.
            TestServer.WaitUntil(() => vm.Local.name_label == "renamed elsewhere");
            Assert.True(raised);
            Assert.Equal("renamed elsewhere", vm.Server.name_label);
            // Restores the original name so later runs see the same VM names.
            edit.name_label = oldName;
            edit.SaveChanges(other, vm.ServerOpaqueRef, vm.Server);
            connection.Disconnect();
        }
    }
}
