/*
 * Builds the HTML table for the overview page: a header row, then rows for pools, servers and VMs,
 * then the footer. GenerateContents picks the scope, and each level calls the next.
 * RenderPoolOverview calls RenderServerOverview for its hosts, which calls RenderVmOverview for
 * the VMs it owns. The indent passed down sets the icon alignment in DrawImage. The Get* helpers
 * read metrics objects resolved through each object's connection and return fractions, averages
 * and maxima, which the render methods turn into usage-bar images and text. Each stats cell is
 * built in its own try, so one failure shows only '-'. An exception that reaches GenerateContents
 * discards the whole table.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using XenAdmin.Core;
using XenAdmin.Network;
using XenAdmin.Model;
using XenAPI;
using System.Windows.Forms;


namespace XenAdmin
{
    class OverviewHtml
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// There are six columns: status icon, name, CPU, memory, disks and network. The second row
        /// puts units only under the disk and network columns, which hold avg/max text.
        /// </summary>
        static readonly string table_header = string.Format("<table class='hosttable' border='0'>"
            + "<tr><th class='labels'>{0}</th><th class='labels name_label'>{1}</th>"
            + "<th class='stats'>{2}</th><th class='stats'>{3}</th><th class='stats'>{4}</th>"
            + "<th class='stats'>Network</th></tr>"
            + "<tr class='units'><td/><td/><td/><td/>"
            + "<td><small>(avg&nbsp;/&nbsp;max&nbsp;KBs)</small></td>"
            + "<td><small>(avg&nbsp;/&nbsp;max&nbsp;KBs)</small></td></tr>\r\n",
            ConnectionErrorMessages.OVERVIEW_STATUS, ConnectionErrorMessages.OVERVIEW_NAME,
            ConnectionErrorMessages.OVERVIEW_CPU_USAGE, ConnectionErrorMessages.OVERVIEW_USED_MEMORY, ConnectionErrorMessages.OVERVIEW_DISKS);
        static readonly string table_footer = "</table>\r\n";
        const int MAX_DESCRIPTION_LENGTH = 100;
        /// <summary>
        /// Used for a null host or VM, for VM metrics that cannot be resolved, and for an empty CPU
        /// list, so these show as 0% rather than '-'.
        /// </summary>
        const double DEFAULT_CPU_USAGE = 0.0;
        enum ServerType { Host, Master, Slave }

        public static string GenerateContents(
            XenConnection SelectedXenConnection, 
            XenModelObject<Pool> SelectedPool,  
            XenModelObject<Host> SelectedHost, 
            XenModelObject<VM> SelectedGuest)
        {
            StringBuilder html = new StringBuilder();
            // The trailing slash lets image file names be appended directly, as in imageBase +
            // icon.
            string imageBase = Program.UriOfResource("Images").ToString() + "/";
            
            try
            {
                // Only the first non-null selection is rendered, checked in the order VM, host,
                // pool. With none selected, every connection is listed.
                if (SelectedGuest != null)
                {
                    html.Append(table_header);
                    RenderVmOverview(0, html, imageBase, SelectedGuest);
                    html.Append(table_footer);
                }
                else if (SelectedHost != null)
                {
                    html.Append(table_header);
                    RenderServerOverview(0, html, imageBase, SelectedXenConnection, SelectedHost, false);
                    html.Append(table_footer);
                }
                else if (SelectedPool != null)
                {
                    html.Append(table_header);
                    RenderPoolOverview(html, imageBase, SelectedXenConnection, SelectedPool);
                    html.Append(table_footer);
                }
                else
                {
                    html.Append(table_header);

                    foreach (XenConnection connection in Program.Globals.XenConnections)
                    {
                        // A connection that is a pool is drawn as a pool with its hosts nested
                        // under it. Otherwise each of its hosts is drawn at the top level.
                        if (Helpers.GetPool(connection) != null)
                        {
                            RenderPoolOverview(html, imageBase, connection, Helpers.GetPool(connection));
                        }
                        else
                        {
                            foreach (XenModelObject<Host> currentHost in connection.XenModelObjectCollection.Host.Values)
                            {
                                RenderServerOverview(0, html, imageBase, connection, currentHost, false);
                            }
                        }
                    }
                    html.Append(table_footer);
                }     
            }
            catch (Exception e)
            {
                log.Error(e, e);
                return "";
            }
            return html.ToString();
        }

        /// <summary>
        /// Strings of up to 100 characters are returned unchanged. A 150-character description
        /// becomes its first 97 characters plus '...', 100 in all. Expects a non-null string.
        /// </summary>
        static string trimDescriptionLength(string description)
        {
            if (description.Length > MAX_DESCRIPTION_LENGTH)
            {
                return description.Substring(0, MAX_DESCRIPTION_LENGTH - 3) + "...";
            }
            return description;
        }

        /// <summary>
        /// With no pool, the server counts as Host. Otherwise it is Master when its uuid equals the
        /// uuid of the pool's resolved master, and Slave in every other case, including when the
        /// master cannot be resolved. SelectedHost must be non-null whenever a pool is given.
        /// </summary>
        private static ServerType ServerTypeOf(XenModelObject<Pool> SelectedPool, XenModelObject<Host> SelectedHost)
        {
            if (SelectedPool == null)
                return ServerType.Host;

            XenModelObject<Host> master = SelectedPool.Connection.Resolve<Host>(SelectedPool.Local.master);

            if(master != null && SelectedHost.Local.uuid == master.Local.uuid)
                return ServerType.Master;
            else
                return ServerType.Slave;
        }

        /// <summary>
        /// Draws the pool row at indent 0. Below it, at indent 1, come the hosts with their VMs,
        /// then the VMs that have no home host. With a null pool only the pool row appears.
        /// </summary>
        private static void RenderPoolOverview(StringBuilder html, string imageBase, XenConnection connection, XenModelObject<Pool> pool)
        {
            // The pool row leaves its four stats cells empty, and it shows the connection's name and
            // description rather than the pool object's.
            string icon = "";
            if (connection.IsConnected)
                icon = "poolconnected_16.png";
            else
                icon = "pooldisconnected_16.png";

            string name = WebUtility.HtmlEncode(Helpers.GetName(connection));
            string description = WebUtility.HtmlEncode(trimDescriptionLength(Helpers.GetDescription(connection)));

            html.Append("<tr>");
            DrawImage(0, imageBase + icon, html);
            html.Append("<td><b>" + name + "</b><br/>" + description + "</td><td></td><td></td><td></td><td></td></tr>\r\n");

            if (pool != null)
            {
                // Hosts are sorted by name before rendering. Passing inPool as true makes each
                // host list only the VMs whose home is that host.
                List<XenModelObject<Host>> hosts = new List<XenModelObject<Host>>(connection.XenModelObjectCollection.Host.Values);
                hosts.Sort(MainWindow.compareHostNames);
                foreach (XenModelObject<Host> currentHost in hosts)
                {
                    RenderServerOverview(1, html, imageBase, connection, currentHost, true);
                }

                List<XenModelObject<VM>> vms = new List<XenModelObject<VM>>(connection.XenModelObjectCollection.VM.Values);
                vms.Sort(MainWindow.compareVMNames);
                foreach (XenModelObject<VM> currentVM in vms)
                {
                    // Uses the same exclusions as RenderServerOverview but keeps only VMs whose
                    // VMHome is null, so each VM appears once: under its home host or here under
                    // the pool.
                    if (!currentVM.Local.is_a_template && !currentVM.Local.is_control_domain &&
                        MainWindow.VMHome(currentVM) == null && !currentVM.Local.name_label.StartsWith(Program.Globals.GuiTempObjectPrefix) && 
                        ! Program.ObjectIsHidden(currentVM.ServerOpaqueRef))
                        RenderVmOverview(1, html, imageBase, currentVM);
                }
            }
        }

        /// <summary>
        /// Averages the utilisation fractions of the host's resolved CPUs: CPUs at 0.2 and 0.6 give
        /// 0.4, shown later as 40%.
        /// </summary>
        private static double GetServerCpuUsage(XenModelObject<Host> host)
        {
            if (host == null)
                return DEFAULT_CPU_USAGE;

            double total = 0;
            int count = 0;
            List<XenModelObject<Host_cpu>> cpuList = host.Connection.ResolveAll<Host_cpu>(host.Server.host_CPUs);
            foreach (XenModelObject<Host_cpu> cpu in cpuList)
            {
                total += cpu.Server.utilisation;
                count++;     
            }
            // An empty CPU list gives DEFAULT_CPU_USAGE, as for a VM with no VCPUs.
            return (count == 0) ? DEFAULT_CPU_USAGE : total/count;
        }

        /// <summary>
        /// Both outputs are always written. Without resolvable host metrics they become 0, so the
        /// caller's (0 - 0) / 0.0 is NaN and the memory cell shows '-'.
        /// </summary>
        private static void GetServerMemUsage(XenModelObject<Host> host, ref long totalmem, ref long freemem)
        {
            XenModelObject<Host_metrics> hostMetrics = host.Connection.Resolve<Host_metrics>(host.Local.metrics);
            if (hostMetrics != null)
            {
                totalmem = hostMetrics.Local.memory_total;
                freemem = hostMetrics.Local.memory_free;
            }
            else
            {
                totalmem = 0;
                freemem = 0;
            }
        }

        /// <summary>
        /// Sums read and write KB/s for each PIF whose metrics resolve, then reports the average
        /// and the largest sum, both rounded to whole numbers. PIFs with sums 10 and 30 give avg 20
        /// and max 30. max starts from the caller's value, 0 here, and avg is 0 when no metrics
        /// resolve.
        /// </summary>
        private static void GetServerNetRate(XenModelObject<Host> host, ref double avg, ref double max)
        {
            double net_sum = 0;
            int n = 0;

            List<XenModelObject<PIF>> pifs = Helpers.FindPifsOfHost(host);
            foreach (XenModelObject<PIF> pif in pifs)
            {
                XenModelObject<PIF_metrics> pifMetrics = Helpers.GetPIFMetrics(pif);
                if (pifMetrics != null)
                {
                    double value = pifMetrics.Local.io_write_kbs + pifMetrics.Local.io_read_kbs;
                    net_sum += value;
                    max = (value > max) ? value : max;
                    n++;
                }
            }

            max = Math.Round(max, 0);
            avg = (n == 0) ? 0 : Math.Round(net_sum / n, 0);
        }

        /// <summary>
        /// Draws one server row and, at indent + 1, its VMs. A null host draws nothing at all.
        /// Disks are not measured for servers, so that cell is always '-'.
        /// </summary>
        private static void RenderServerOverview(int indent, StringBuilder html, string imageBase, XenConnection connection, XenModelObject<Host> host, bool inPool)
        {
            string icon = "";
            if (connection.IsConnected)
                icon = "tree_connected_16.png";
            else
                icon = "tree_disconnected_16.png";

            if (host != null)
            {
                string name = WebUtility.HtmlEncode(host.Server.name_label);
                string description = WebUtility.HtmlEncode(trimDescriptionLength(host.Server.name_description));
                string cpu;
                try
                {
                    // The fraction becomes a whole percentage and then a bar index from 0 to 10:
                    // 0.437 gives 44 and usagebar_4.png. Math.Round rounds halves to even, so 45%
                    // picks bar 4 and 55% picks bar 6.
                    double val = Math.Round(GetServerCpuUsage(host) * 100, 0);
                    string step = Math.Round(val / 10, 0).ToString();
                    cpu = "<img src='" + imageBase + "usagebar_" + step + ".png'/><br/>";
                    cpu += val.ToString() + "%";
                }
                catch (Exception e)
                {
                    log.Error(e, e);
                    cpu = "-";
                }

                string mem;
                try
                {
                    long total = 0;
                    long free = 0;
                    GetServerMemUsage(host, ref total, ref free);
                    // The double cast keeps the division in floating point: a total of 8000 with
                    // 2000 free gives 0.75.
                    double used = ((total - free) / (double)total);
                    if (double.IsNaN(used))
                    {
                        mem = "-";
                    }
                    else
                    {
                        // The bar index is the tenths digit of the formatted fraction, so 0.437
                        // gives '4' while the text rounds to 44%. Above 0.99 the full bar, 10, is
                        // used.
                        string step = used > 0.99 ? "10" : used.ToString().Substring(2, 1);
                        mem = "<img src='" + imageBase + "usagebar_" + step + ".png'/><br/>";
                        mem += Math.Round(used * 100, 0) + "%";
                    }
                }
                catch (Exception e)
                {
                    log.Error(e, e);
                    mem = "-";
                }

                string net;
                try
                {
                    double avgINet = 0, maxINet = 0;
                    GetServerNetRate(host, ref avgINet, ref maxINet);
                    net = string.Format("{0}/{1}",
                        Convert.ToString(avgINet), Convert.ToString(maxINet));
                }
                catch (Exception e)
                {
                    log.Error(e, e);
                    net = "-";
                }

                html.Append("<tr>");
                DrawImage(indent, imageBase + icon, html);
                // The name cell calls the page's GotoConsole script with the host's opaque ref.
                html.Append(String.Format("<td class='hand' onclick='GotoConsole(\"{0}\");'><b>{1}</b>" +
                                          "<br/>{2}</td>", host.ServerOpaqueRef, name, description));
                html.Append("<td class='stats'>" + cpu + "</td>" +
                            "<td class='stats'>" + mem + "</td>" +
                            "<td class='stats'>-</td>" +
                            "<td class='stats'>" + net + "</td></tr>\r\n");

                List<XenModelObject<VM>> vms = new List<XenModelObject<VM>>(connection.XenModelObjectCollection.VM.Values);
                vms.Sort(MainWindow.compareVMNames);
                foreach (XenModelObject<VM> VM in vms)
                {
                    // Skips templates, control domains, names with the GUI temporary prefix and
                    // hidden objects. Outside a pool, every remaining VM of the connection is
                    // listed under this host; inside a pool, only those whose VMHome is this host.
                    if (!VM.Local.is_a_template && !VM.Local.is_control_domain && 
                        (!inPool || MainWindow.VMHome(VM) == host) &&
                        !VM.Local.name_label.StartsWith(Program.Globals.GuiTempObjectPrefix) && 
                        ! Program.ObjectIsHidden(VM.ServerOpaqueRef))
                        RenderVmOverview(indent + 1, html, imageBase, VM);
                }
            }
        }

        /// <summary>
        /// Counts only VBDs of type Disk whose metrics resolve. Each contributes read plus write
        /// KB/s, and the results are the whole-number average and maximum of those sums, 0 for both
        /// when none qualify.
        /// </summary>
        private static void GetVmDiskRate(XenModelObject<VM> vm, ref double avg, ref double max)
        {
            double vbd_sum = 0;
            int n = 0;

            List<XenModelObject<VBD>> vbds = Helpers.FindVbdsOfVm(vm);
            foreach (XenModelObject<VBD> vbd in vbds)
            {
                if (vbd.Local.type == vbd_type.Disk)
                {
                    XenModelObject<VBD_metrics> vbdMetrics = vm.Connection.Resolve<VBD_metrics>(vbd.Local.metrics);
                    if (vbdMetrics != null)
                    {
                        double value = (vbdMetrics.Server.io_read_kbs + vbdMetrics.Server.io_write_kbs);
                        max = (value > max) ? value : max;
                        vbd_sum += value;
                        n++;
                    }
                }
            }

            max = Math.Round(max, 0);
            avg = (n == 0) ? 0 : Math.Round(vbd_sum / n, 0);
        }

        /// <summary>
        /// Same calculation as GetVmDiskRate, over every VIF of the VM whose metrics resolve.
        /// </summary>
        private static void GetVmNetRate(XenModelObject<VM> vm, ref double avg, ref double max)
        {
            double vif_sum = 0;
            int n = 0;

            List<XenModelObject<VIF>> vifs = Helpers.FindVifsOfVm(vm);
            foreach (XenModelObject<VIF> vif in vifs)
            {
                XenModelObject<VIF_metrics> vifMetrics = vm.Connection.Resolve<VIF_metrics>(vif.Local.metrics);
                if (vifMetrics != null)
                {
                    double value = (vifMetrics.Server.io_read_kbs + vifMetrics.Server.io_write_kbs);
                    max = (value > max) ? value : max;
                    vif_sum += value;
                    n++;
                }
            }

            max = Math.Round(max, 0);
            avg = (n == 0) ? 0 : Math.Round(vif_sum / n, 0);
        }

        /// <summary>
        /// Averages the per-VCPU utilisation fractions: values of 0.1 and 0.5 give 0.3, shown as
        /// 30%.
        /// </summary>
        private static double GetVmCpuUsage(XenModelObject<VM> vm)
        {
            if (vm == null)
            {
                return DEFAULT_CPU_USAGE;
            }
            double total = 0;
            int count = 0;

            XenModelObject<VM_metrics> vmMetrics = vm.Connection.Resolve<VM_metrics>(vm.Server.metrics);
            if (vmMetrics == null)
                return DEFAULT_CPU_USAGE;

            Dictionary<string, double> data = vmMetrics.Server.VCPUs_utilisation;
            foreach (double value in data.Values)
            {
                total += value;
                count++;
            }

            return (count==0) ? DEFAULT_CPU_USAGE : (total/count);
        }

        /// <summary>
        /// Writes only when guest metrics exist and report exactly two memory entries. The shift
        /// divides the 'total' and 'free' values by 1024, so 4194304 becomes 4096. Otherwise both
        /// outputs keep the caller's 0, and the caller's 0 / 0 ratio is NaN, shown as '-'.
        /// </summary>
        private static void GetVmMemUsage(XenModelObject<VM> vm, ref ulong memtotal, ref ulong memfree)
        {
            XenModelObject<VM_guest_metrics> vmGuestMetrics = vm.Connection.Resolve<VM_guest_metrics>(vm.Local.guest_metrics);
            if (vmGuestMetrics != null && vmGuestMetrics.Local.memory.Count == 2)
            {
                memtotal = Convert.ToUInt64(vmGuestMetrics.Local.memory["total"]) >> 10;
                memfree = Convert.ToUInt64(vmGuestMetrics.Local.memory["free"]) >> 10;
            }
        }

        /// <summary>
        /// Returns true only when the VM metrics resolve and more than 120 seconds have passed
        /// since start_time, measured against the current UTC time.
        /// </summary>
        private static bool SampleGuestMetrics(XenModelObject<VM> vm)
        {
            XenModelObject<VM_metrics> vmMetrics = vm.Connection.Resolve<VM_metrics>(vm.Server.metrics);
            if (vmMetrics == null)
                return false;

            DateTime startTime = vmMetrics.Server.start_time;
            DateTime now = DateTime.Now.ToUniversalTime();
            TimeSpan span = now.Subtract(startTime);
            return span.TotalSeconds > 120;
        }

        private static void RenderVmOverview(int indent, StringBuilder html, string imageBase, XenModelObject<VM> vm)
        {
            // The icon file name is the image-list key at the index given by the VM's icon enum
            // value.
            string icon = Program.Globals.TheMainWindow.ImageList.Images.Keys[(int)MainWindow.VMIcon(vm)];
            XenModelObject<VM_guest_metrics> gm = vm.Connection.Resolve<VM_guest_metrics>(vm.Server.guest_metrics);

            string stats;
            bool sample = SampleGuestMetrics(vm);   // Don't sample until a VM has been running for a while.

            // The branch order matters. A VM that is not running gets four '-' cells. A running VM
            // past 120 seconds without installed drivers gets one warning cell that spans the four
            // stats columns and calls InstallTools. One with out-of-date drivers gets the same
            // cell showing its version. Anything else, including every VM in its first 120
            // seconds, gets measured stats. The third test uses gm without a null check because,
            // with sample true, failing the second test already means gm is non-null.
            if(vm.Server.power_state != vm_power_state.Running)
                stats = "<td class='stats'>-</td><td class='stats'>-</td><td class='stats'>-</td><td class='stats'>-</td>";
            else if (sample && !(gm != null && gm.Server.PV_drivers_installed))
                stats = String.Format("<td class='stats warning hand' colspan='4' onclick='InstallTools(\"{0}\");'>{1}</a></td>", vm.ServerOpaqueRef, ConnectionErrorMessages.PV_DRIVERS_NOT_INSTALLED);

            else if (sample && !gm.Server.PV_drivers_up_to_date)
                stats = String.Format("<td class='stats warning hand' colspan='4' onclick='InstallTools(\"{0}\");'>{1}</a></td>", vm.ServerOpaqueRef, WebUtility.HtmlEncode(String.Format(ConnectionErrorMessages.PV_DRIVERS_OUT_OF_DATE, gm.Server.PV_drivers_version["major"], gm.Server.PV_drivers_version["minor"])));

            else
            {
                string disk;
                try
                {
                    double avgDisk = 0, maxDisk = 0;
                    GetVmDiskRate(vm, ref avgDisk, ref maxDisk);
                    disk = string.Format("{0}/{1}",
                        Convert.ToString(avgDisk), Convert.ToString(maxDisk));
                }
                catch (Exception e)
                {
                    log.Error(e, e);
                    disk = "-";
                }
                
                string net;
                try
                {
                    double avgNet = 0, maxNet = 0;
                    GetVmNetRate(vm, ref avgNet, ref maxNet);
                    net = string.Format("{0}/{1}",
                        Convert.ToString(avgNet), Convert.ToString(maxNet));
                }
                catch (Exception e)
                {
                    log.Error(e, e);
                    net = "-";
                }
                
                string cpu;
                try
                {
                    // Same percentage and bar-index steps as the server CPU cell.
                    double value = Math.Round(GetVmCpuUsage(vm)*100);
                    string step = Math.Round(value/10, 0).ToString();
                    cpu = "<img src='" + imageBase + "usagebar_" + step + ".png'/><br/>";
                    cpu += value.ToString() + "%";
                }
                catch (Exception e)
                {
                    log.Error(e, e);
                    cpu = "-";
                }

                string mem;
                try
                {
                    ulong memtotal = 0; ulong memfree = 0;
                    GetVmMemUsage(vm, ref memtotal, ref memfree);
                    // Same fraction, bar and percentage steps as the server memory cell.
                    double used = ((double)memtotal - (double)memfree) / memtotal;
                    if (double.IsNaN(used))
                    {
                        mem = "-";
                    }
                    else
                    {
                        string step = used > 0.99 ? "10" : used.ToString().Substring(2, 1);
                        mem = "<img src='" + imageBase + "usagebar_" + step + ".png'/><br/>";
                        mem += Math.Round(used * 100, 0) + "%";
                    }
                }
                catch (Exception e)
                {
                    log.Error(e, e);
                    mem = "-";
                }
                // The cell order must match the header: CPU, memory, disks, network.
                stats = String.Format("<td class='stats'>{0}</td><td class='stats'>{1}</td><td class='stats'>{2}</td><td class='stats'>{3}</td>", cpu, mem, disk, net);
            }

            html.Append("<tr class='vmrow'>");
            DrawImage(indent, imageBase + icon, html);
            html.Append(string.Format("<td class='hand' onclick='GotoConsole(\"{0}\");'><b>", vm.ServerOpaqueRef));
            html.Append(WebUtility.HtmlEncode(vm.GetName()));
            html.Append("</b><br/>");
            html.Append(WebUtility.HtmlEncode(trimDescriptionLength(vm.GetDescription())));
            html.Append("</td>");
            html.Append(stats);
            html.Append("</tr>\r\n");
        }

        /// <summary>
        /// Indent 0 aligns the icon left, 1 centres it, and any other value aligns it right. This
        /// alignment is the only visual sign of nesting.
        /// </summary>
        private static void DrawImage(int indent, string src, StringBuilder html)
        {
            html.Append(string.Format("<td class='icon' width='48' align='{0}'><img src='{1}'/></td>", indent == 1 ? "center" : indent == 0 ? "left" : "right", src));
        }
    }

    
}
