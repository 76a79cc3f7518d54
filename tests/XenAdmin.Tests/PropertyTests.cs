/*
 * Checks how property metadata is found for model types and how a single property is shown and set
 * from text. One test also checks the order of the VM list for a connected pool. PropertyManager
 * returns a PropertyList filtered by category, keyed by property name. Each XenProperty entry
 * formats a value from an object and parses text back into it.
 */
using System.Linq;
using XenAdmin.Core;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;
using Xunit;

namespace XenAdmin.Tests
{
    public class PropertyTests
    {
        [Fact]
        public void PropertyManagerLoadsLabelsFiltersByCategoryAndCaches()
        {
            var manager = new PropertyManager();
            PropertyList cpu = manager.GetProperties(typeof(Host), "CPU & Memory");
            // Only host_CPUs is in the "CPU & Memory" category for Host, so the filter keeps
            // nothing else.
            Assert.Equal(new[] { "host_CPUs" }, cpu.Keys.ToArray());
            Assert.Equal("CPUs", cpu["host_CPUs"].XenAttribute.Label);

            // With no category given, only the default group is returned, so category members such
            // as host_CPUs are left out.
            PropertyList general = manager.GetProperties(typeof(Host));
            Assert.Contains("name_label", general.Keys);
            Assert.DoesNotContain("host_CPUs", general.Keys);
            // A second lookup returns the same XenProperty instance, which shows that the manager
            // caches its results rather than building new ones.
            Assert.Same(cpu["host_CPUs"], manager.GetProperties(typeof(Host), "CPU & Memory")["host_CPUs"]);
            Assert.Equal("Expiry date", PropertyManager.GetFriendlyName("Label-host.license_params-expiry"));
            // A key with no label yields null, not the key or an empty string.
            Assert.Null(PropertyManager.GetFriendlyName("Label-host.license_params-productcode"));
        }

        [Fact]
        public void XenPropertyFormatsAndParsesValues()
        {
            PropertyList props = new PropertyManager().GetProperties(typeof(VM), "CPU & Memory");
            VM vm = new VM { memory_static_max = 512L * 1024 * 1024 };
            // 512 × 1024 × 1024 = 536870912 bytes is shown as "512", so this property is formatted
            // in megabytes.
            Assert.Equal("512", props["memory_static_max"].GetValueAsString(null, vm));

            XenProperty vcpus = props["VCPUs_at_startup"];
            Assert.True(vcpus.SetValueFromString(vm, "4"));
            Assert.Equal(4, vm.VCPUs_at_startup);
            // Text that fails to parse returns false and leaves the previous value of 4 in place.
            Assert.False(vcpus.SetValueFromString(vm, "four"));
            Assert.Equal(4, vm.VCPUs_at_startup);

            XenProperty name = new XenProperty(typeof(VM).GetProperty("name_label"), new XenPropertyAttribute("vm.name_label", null));
            Assert.True(name.SetValueFromString(vm, "web"));
            XenProperty power = new XenProperty(typeof(VM).GetProperty("power_state"), new XenPropertyAttribute("vm.power_state", null));
            // Enum parsing matches "suspended" to Suspended whatever the case; an unknown name
            // such as "sleeping" returns false.
            Assert.True(power.SetValueFromString(vm, "suspended"));
            Assert.Equal(vm_power_state.Suspended, vm.power_state);
            Assert.False(power.SetValueFromString(vm, "sleeping"));
            XenProperty template = new XenProperty(typeof(VM).GetProperty("is_a_template"), new XenPropertyAttribute("vm.is_a_template", null));
            Assert.True(template.SetValueFromString(vm, "true"));
            Assert.True(vm.is_a_template);
        }

        [Fact]
        public void GetVMsSortsByServerName()
        {
            XenConnection connection = TestServer.Connect(TestServer.Pool);
            string[] names = XenModelObjectHelper.GetVMs(connection).Select(v => v.Server.name_label).ToArray();
            Assert.Equal(connection.XenModelObjectCollection.VM.Count, names.Length);
            // The VM list is expected in current-culture order of name_label, with one entry per
            // VM in the collection.
            Assert.Equal(names.OrderBy(n => n, System.StringComparer.CurrentCulture).ToArray(), names);
            connection.Disconnect();
        }
    }
}
