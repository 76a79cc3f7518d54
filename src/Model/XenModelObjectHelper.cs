/*
 * Helpers over model objects. They read a VM's name, description and template flag, and resolve a
 * VIF's network name and guest-reported address through the connection. GetVMs lists a
 * connection's VMs sorted by name.
 */
using System;

using XenAPI;

using XenAdmin.Network;
using XenAdmin.Core;

using System.Collections.Generic;
using System.Windows.Forms;


namespace XenAdmin.Model
{
    static class XenModelObjectHelper
    {
        public static string GetName(this XenModelObject<VM> vm)
        {
            // GetName, GetDescription and IsTemplate read the Local copy, whereas CompareByName
            // sorts on the Server copy's name_label.
            return vm.Local.name_label;
        }

        public static string GetDescription(this XenModelObject<VM> vm)
        {
            return vm.Local.name_description;
        }

        /// <summary>
        /// The name of the network the VIF is on, "" when it is not known.
        /// </summary>
        public static string NetworkName(this VIF vif, XenConnection connection)
        {
            XenModelObject<XenAPI.Network> network = connection.Resolve(vif.network);
            return network == null ? "" : Helpers.NetworkName(network);
        }

        /// <summary>
        /// The address the guest reports for the VIF, "" when it reports none.
        /// </summary>
        public static string IPAddress(this VIF vif, XenConnection connection)
        {
            XenModelObject<VM> vm = connection.Resolve(vif.VM);
            // Each resolve may yield null, and any missing link gives "". The lookup key is the
            // VIF's device plus "/ip", so device "0" looks up "0/ip".
            XenModelObject<VM_guest_metrics> metrics = vm == null ? null : connection.Resolve(vm.Server.guest_metrics);
            string ip;
            return metrics != null && metrics.Server.networks != null && metrics.Server.networks.TryGetValue(vif.device + "/ip", out ip) ? ip : "";
        }

        public static bool IsTemplate(XenModelObject<VM> vm)
        {
            return vm.Local.is_a_template;
        }
       
        public static XenModelObject<VM>[] GetVMs(XenConnection connection)
        {
            // The values are copied into a fresh array, so sorting leaves the collection itself
            // untouched.
            int count = connection.XenModelObjectCollection.VM.Values.Count;
            XenModelObject<VM>[] ret = new XenModelObject<VM>[count];

            connection.XenModelObjectCollection.VM.Values.CopyTo(ret, 0);

            Array.Sort(ret, CompareByName);

            return ret;
        }

        private static int CompareByName(XenModelObject<VM> x, XenModelObject<VM> y)
        {
            // Nulls sort before any VM. Names compare with string.Compare, which uses the current
            // culture's ordering.
            if (x == null)
            {
                if (y == null)
                    return 0;

                return -1;
            }
            if (y == null)
                return 1;

            return string.Compare(x.Server.name_label, y.Server.name_label);
        }

    }
}
