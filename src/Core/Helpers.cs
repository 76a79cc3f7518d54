using System.Collections.Generic;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Core
{
    using Network = XenAPI.Network;

    public static class Helpers
    {
        /// <summary>
        /// The connection's pool record, also for a server that is a pool of one; null when none
        /// is known.
        /// </summary>
        public static XenModelObject<Pool> GetPoolOfOne(XenConnection connection)
        {
            foreach (XenModelObject<Pool> pool in connection.XenModelObjectCollection.Pool.Values)
                return pool;
            return null;
        }

        /// <summary>
        /// The connection's pool when the server is a real pool (a named one); null for a
        /// standalone server.
        /// </summary>
        public static XenModelObject<Pool> GetPool(XenConnection connection)
        {
            XenModelObject<Pool> pool = GetPoolOfOne(connection);
            return pool == null || string.IsNullOrEmpty(pool.Server.name_label) ? null : pool;
        }

        public static XenModelObject<Host> GetMaster(XenConnection connection)
        {
            XenModelObject<Pool> pool = GetPoolOfOne(connection);
            return pool == null ? null : connection.Resolve(pool.Server.master);
        }

        public static string GetName(XenConnection connection)
        {
            XenModelObject<Pool> pool = GetPool(connection);
            if (pool != null)
                return pool.Local.name_label;
            XenModelObject<Host> master = GetMaster(connection);
            return master != null ? master.Local.name_label : connection.Hostname;
        }

        public static string GetDescription(XenConnection connection)
        {
            XenModelObject<Pool> pool = GetPool(connection);
            if (pool != null)
                return pool.Local.name_description ?? "";
            XenModelObject<Host> master = GetMaster(connection);
            return master != null ? master.Local.name_description ?? "" : "";
        }

        public static List<XenModelObject<PIF>> FindPifsOfHost(XenModelObject<Host> host)
        {
            return host.Connection.ResolveAll(host.Server.PIFs);
        }

        public static XenModelObject<PIF_metrics> GetPIFMetrics(XenModelObject<PIF> pif)
        {
            return pif.Connection.Resolve(pif.Server.metrics);
        }

        public static List<XenModelObject<VBD>> FindVbdsOfVm(XenModelObject<VM> vm)
        {
            return vm.Connection.ResolveAll(vm.Server.VBDs);
        }

        public static List<XenModelObject<VIF>> FindVifsOfVm(XenModelObject<VM> vm)
        {
            return vm.Connection.ResolveAll(vm.Server.VIFs);
        }

        public static bool IsCDROM(XenModelObject<VBD> vbd)
        {
            return vbd.Server.type == vbd_type.CD;
        }

        public static bool IsGuestInstallerNetwork(XenModelObject<Network> network)
        {
            string value;
            return network.Server.other_config != null &&
                network.Server.other_config.TryGetValue("is_guest_installer_network", out value) && value == "true";
        }

        public static string NetworkName(XenModelObject<Network> network)
        {
            return string.IsNullOrEmpty(network.Local.name_label) ? network.Local.bridge : network.Local.name_label;
        }

        public static void LockAll<T>(IEnumerable<XenModelObject<T>> objects, bool locked) where T : XenObject<T>, new()
        {
            foreach (XenModelObject<T> o in objects)
                o.Locked = locked;
        }

        /// <summary>
        /// True when some shared, non-ISO SR is plugged into every host of the connection, so a
        /// VM's disks can be reached wherever it starts.
        /// </summary>
        public static bool HasFullyConnectedSharedStorage(XenConnection connection)
        {
            foreach (XenModelObject<SR> sr in connection.XenModelObjectCollection.SR.Values)
            {
                if (sr.Server.shared && sr.Server.content_type != "iso" && sr.Server.isFullyConnected(connection))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The host whose local (unshared) storage holds one of the VM's disks; null when all its
        /// disks are on shared storage.
        /// </summary>
        public static XenModelObject<Host> GetStorageHost(this VM vm, XenConnection connection)
        {
            foreach (XenModelObject<VBD> vbd in connection.ResolveAll(vm.VBDs))
            {
                XenModelObject<VDI> vdi = connection.Resolve(vbd.Server.VDI);
                XenModelObject<SR> sr = vdi == null ? null : connection.Resolve(vdi.Server.SR);
                if (sr == null || sr.Server.shared)
                    continue;
                foreach (XenModelObject<PBD> pbd in connection.ResolveAll(sr.Server.PBDs))
                    return connection.Resolve(pbd.Server.host);
            }
            return null;
        }

        /// <summary>
        /// True when each host of the connection has a plugged PBD to this SR.
        /// </summary>
        public static bool isFullyConnected(this SR sr, XenConnection connection)
        {
            foreach (XenModelObject<Host> host in connection.XenModelObjectCollection.Host.Values)
            {
                if (!sr.CanBeSeenFrom(host))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True when the SR has a plugged PBD on that host.
        /// </summary>
        public static bool CanBeSeenFrom(this SR sr, XenModelObject<Host> host)
        {
            foreach (XenModelObject<PBD> pbd in host.Connection.ResolveAll(sr.PBDs))
            {
                if (pbd.Server.currently_attached && pbd.Server.host != null && pbd.Server.host.ServerOpaqueRef == host.ServerOpaqueRef)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when the SR is plugged in somewhere and none of its disks is in use by a running
        /// VM, so its PBDs can be unplugged.
        /// </summary>
        public static bool IsDetachable(this SR sr, XenConnection connection)
        {
            bool plugged = false;
            foreach (XenModelObject<PBD> pbd in connection.ResolveAll(sr.PBDs))
                plugged |= pbd.Server.currently_attached;
            foreach (XenModelObject<VDI> vdi in connection.ResolveAll(sr.VDIs))
            {
                foreach (XenModelObject<VBD> vbd in connection.ResolveAll(vdi.Server.VBDs))
                {
                    if (vbd.Server.currently_attached)
                        return false;
                }
            }
            return plugged;
        }
    }
}
