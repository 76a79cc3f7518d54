namespace XenAdmin {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class ConnectionErrorMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConnectionErrorMessages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XenAdmin.ConnectionErrorMessages", typeof(ConnectionErrorMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ABOUT_VERSION {
            get {
                return ResourceManager.GetString("ABOUT_VERSION", resourceCulture);
            }
        }
        
        internal static string ACTION_CHANGE_HOST_PASSWORD_DONE {
            get {
                return ResourceManager.GetString("ACTION_CHANGE_HOST_PASSWORD_DONE", resourceCulture);
            }
        }
        
        internal static string ACTION_CHANGE_HOST_PASSWORD_IN_PROGRESS {
            get {
                return ResourceManager.GetString("ACTION_CHANGE_HOST_PASSWORD_IN_PROGRESS", resourceCulture);
            }
        }
        
        internal static string ACTION_EXPORT_DESCRIPTION_BLOCK_CHECKSUM_FAILED {
            get {
                return ResourceManager.GetString("ACTION_EXPORT_DESCRIPTION_BLOCK_CHECKSUM_FAILED", resourceCulture);
            }
        }
        
        internal static string ACTION_EXPORT_DESCRIPTION_CANCELLED {
            get {
                return ResourceManager.GetString("ACTION_EXPORT_DESCRIPTION_CANCELLED", resourceCulture);
            }
        }
        
        internal static string ACTION_EXPORT_DESCRIPTION_FAILED {
            get {
                return ResourceManager.GetString("ACTION_EXPORT_DESCRIPTION_FAILED", resourceCulture);
            }
        }
        
        internal static string ACTION_EXPORT_DESCRIPTION_HEADER_CHECKSUM_FAILED {
            get {
                return ResourceManager.GetString("ACTION_EXPORT_DESCRIPTION_HEADER_CHECKSUM_FAILED", resourceCulture);
            }
        }
        
        internal static string ACTION_EXPORT_DESCRIPTION_IN_PROGRESS {
            get {
                return ResourceManager.GetString("ACTION_EXPORT_DESCRIPTION_IN_PROGRESS", resourceCulture);
            }
        }
        
        internal static string ACTION_EXPORT_DESCRIPTION_PREPARING {
            get {
                return ResourceManager.GetString("ACTION_EXPORT_DESCRIPTION_PREPARING", resourceCulture);
            }
        }
        
        internal static string ACTION_EXPORT_DESCRIPTION_SUCCESSFUL {
            get {
                return ResourceManager.GetString("ACTION_EXPORT_DESCRIPTION_SUCCESSFUL", resourceCulture);
            }
        }
        
        internal static string ACTION_EXPORT_TASK_DESCRIPTION {
            get {
                return ResourceManager.GetString("ACTION_EXPORT_TASK_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string ACTION_EXPORT_TASK_NAME {
            get {
                return ResourceManager.GetString("ACTION_EXPORT_TASK_NAME", resourceCulture);
            }
        }
        
        internal static string ACTION_EXPORT_VERIFY {
            get {
                return ResourceManager.GetString("ACTION_EXPORT_VERIFY", resourceCulture);
            }
        }
        
        internal static string ACTION_POOL_WIZARD_CREATE_DESCRIPTION_ADDING_MEMBERS {
            get {
                return ResourceManager.GetString("ACTION_POOL_WIZARD_CREATE_DESCRIPTION_ADDING_MEMBERS", resourceCulture);
            }
        }
        
        internal static string ACTION_POOL_WIZARD_CREATE_DESCRIPTION_CREATING {
            get {
                return ResourceManager.GetString("ACTION_POOL_WIZARD_CREATE_DESCRIPTION_CREATING", resourceCulture);
            }
        }
        
        internal static string ACTION_POOL_WIZARD_CREATE_DESCRIPTION_DISCONNECTING {
            get {
                return ResourceManager.GetString("ACTION_POOL_WIZARD_CREATE_DESCRIPTION_DISCONNECTING", resourceCulture);
            }
        }
        
        internal static string ACTION_POOL_WIZARD_CREATE_DESCRIPTION_DONE {
            get {
                return ResourceManager.GetString("ACTION_POOL_WIZARD_CREATE_DESCRIPTION_DONE", resourceCulture);
            }
        }
        
        internal static string ACTION_PREPARING {
            get {
                return ResourceManager.GetString("ACTION_PREPARING", resourceCulture);
            }
        }
        
        internal static string ACTION_TEMPLATE_CLONE_NEW_NAME {
            get {
                return ResourceManager.GetString("ACTION_TEMPLATE_CLONE_NEW_NAME", resourceCulture);
            }
        }
        
        internal static string ACTION_TEMPLATE_CLONED {
            get {
                return ResourceManager.GetString("ACTION_TEMPLATE_CLONED", resourceCulture);
            }
        }
        
        internal static string ACTION_TEMPLATE_CLONING {
            get {
                return ResourceManager.GetString("ACTION_TEMPLATE_CLONING", resourceCulture);
            }
        }
        
        internal static string ACTION_VDI_DELETE_TITLE {
            get {
                return ResourceManager.GetString("ACTION_VDI_DELETE_TITLE", resourceCulture);
            }
        }
        
        internal static string ACTION_VDI_DELETED {
            get {
                return ResourceManager.GetString("ACTION_VDI_DELETED", resourceCulture);
            }
        }
        
        internal static string ACTION_VDI_DELETING {
            get {
                return ResourceManager.GetString("ACTION_VDI_DELETING", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_COPIED {
            get {
                return ResourceManager.GetString("ACTION_VM_COPIED", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_COPYING {
            get {
                return ResourceManager.GetString("ACTION_VM_COPYING", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_DESTROYED {
            get {
                return ResourceManager.GetString("ACTION_VM_DESTROYED", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_DESTROYING {
            get {
                return ResourceManager.GetString("ACTION_VM_DESTROYING", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_MIGRATED {
            get {
                return ResourceManager.GetString("ACTION_VM_MIGRATED", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_MIGRATING {
            get {
                return ResourceManager.GetString("ACTION_VM_MIGRATING", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_REBOOTED {
            get {
                return ResourceManager.GetString("ACTION_VM_REBOOTED", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_REBOOTING {
            get {
                return ResourceManager.GetString("ACTION_VM_REBOOTING", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_RESUMED {
            get {
                return ResourceManager.GetString("ACTION_VM_RESUMED", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_RESUMING {
            get {
                return ResourceManager.GetString("ACTION_VM_RESUMING", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_SHUT_DOWN {
            get {
                return ResourceManager.GetString("ACTION_VM_SHUT_DOWN", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_SHUTTING_DOWN {
            get {
                return ResourceManager.GetString("ACTION_VM_SHUTTING_DOWN", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_STARTED {
            get {
                return ResourceManager.GetString("ACTION_VM_STARTED", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_STARTING {
            get {
                return ResourceManager.GetString("ACTION_VM_STARTING", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_SUSPENDED {
            get {
                return ResourceManager.GetString("ACTION_VM_SUSPENDED", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_SUSPENDING {
            get {
                return ResourceManager.GetString("ACTION_VM_SUSPENDING", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_TEMPLATIZED {
            get {
                return ResourceManager.GetString("ACTION_VM_TEMPLATIZED", resourceCulture);
            }
        }
        
        internal static string ACTION_VM_TEMPLATIZING {
            get {
                return ResourceManager.GetString("ACTION_VM_TEMPLATIZING", resourceCulture);
            }
        }
        
        internal static string ADDSERVER_CONNECTED_TO {
            get {
                return ResourceManager.GetString("ADDSERVER_CONNECTED_TO", resourceCulture);
            }
        }
        
        internal static string ADDSERVER_PASS_CHANGED {
            get {
                return ResourceManager.GetString("ADDSERVER_PASS_CHANGED", resourceCulture);
            }
        }
        
        internal static string ADDSERVER_PASS_NEW {
            get {
                return ResourceManager.GetString("ADDSERVER_PASS_NEW", resourceCulture);
            }
        }
        
        internal static string ADDSERVER_RECONNECT {
            get {
                return ResourceManager.GetString("ADDSERVER_RECONNECT", resourceCulture);
            }
        }
        
        internal static string APPLYLICENSE_APPLIED {
            get {
                return ResourceManager.GetString("APPLYLICENSE_APPLIED", resourceCulture);
            }
        }
        
        internal static string APPLYLICENSE_APPLYING {
            get {
                return ResourceManager.GetString("APPLYLICENSE_APPLYING", resourceCulture);
            }
        }
        
        internal static string APPLYLICENSE_ERROR {
            get {
                return ResourceManager.GetString("APPLYLICENSE_ERROR", resourceCulture);
            }
        }
        
        internal static string APPLYLICENSE_PREP {
            get {
                return ResourceManager.GetString("APPLYLICENSE_PREP", resourceCulture);
            }
        }
        
        internal static string ATTACHDISKWIZARD_ATTACHED {
            get {
                return ResourceManager.GetString("ATTACHDISKWIZARD_ATTACHED", resourceCulture);
            }
        }
        
        internal static string ATTACHDISKWIZARD_ATTACHING {
            get {
                return ResourceManager.GetString("ATTACHDISKWIZARD_ATTACHING", resourceCulture);
            }
        }
        
        internal static string ATTACHDISKWIZARD_COMPLETE {
            get {
                return ResourceManager.GetString("ATTACHDISKWIZARD_COMPLETE", resourceCulture);
            }
        }
        
        internal static string ATTACHDISKWIZARD_TITLE {
            get {
                return ResourceManager.GetString("ATTACHDISKWIZARD_TITLE", resourceCulture);
            }
        }
        
        internal static string BOOT_DVD_DRIVE {
            get {
                return ResourceManager.GetString("BOOT_DVD_DRIVE", resourceCulture);
            }
        }
        
        internal static string BOOT_HARD_DISK {
            get {
                return ResourceManager.GetString("BOOT_HARD_DISK", resourceCulture);
            }
        }
        
        internal static string BOOT_NETWORK {
            get {
                return ResourceManager.GetString("BOOT_NETWORK", resourceCulture);
            }
        }
        
        internal static string BOXES_INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("BOXES_INTERNAL_ERROR", resourceCulture);
            }
        }
        
        internal static string CATCH_EXISTS {
            get {
                return ResourceManager.GetString("CATCH_EXISTS", resourceCulture);
            }
        }
        
        internal static string CHANGENET_APPLIED {
            get {
                return ResourceManager.GetString("CHANGENET_APPLIED", resourceCulture);
            }
        }
        
        internal static string CHANGENET_APPLYING {
            get {
                return ResourceManager.GetString("CHANGENET_APPLYING", resourceCulture);
            }
        }
        
        internal static string CHANGENET_PIF_GONE {
            get {
                return ResourceManager.GetString("CHANGENET_PIF_GONE", resourceCulture);
            }
        }
        
        internal static string CHANGENET_WAITING {
            get {
                return ResourceManager.GetString("CHANGENET_WAITING", resourceCulture);
            }
        }
        
        internal static string CHANGEPASS_ROOT_PASS {
            get {
                return ResourceManager.GetString("CHANGEPASS_ROOT_PASS", resourceCulture);
            }
        }
        
        internal static string CHANGEVIF_APPLIED {
            get {
                return ResourceManager.GetString("CHANGEVIF_APPLIED", resourceCulture);
            }
        }
        
        internal static string CHANGEVIF_APPLYING {
            get {
                return ResourceManager.GetString("CHANGEVIF_APPLYING", resourceCulture);
            }
        }
        
        internal static string CHANGEVIF_WAITING {
            get {
                return ResourceManager.GetString("CHANGEVIF_WAITING", resourceCulture);
            }
        }
        
        internal static string CHARTPANEL_NAME {
            get {
                return ResourceManager.GetString("CHARTPANEL_NAME", resourceCulture);
            }
        }
        
        internal static string CHARTPANEL_ZERO {
            get {
                return ResourceManager.GetString("CHARTPANEL_ZERO", resourceCulture);
            }
        }
        
        internal static string CHECK_FOR_UPDATES_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("CHECK_FOR_UPDATES_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        internal static string CHECK_FOR_UPDATES_ERROR_TITLE {
            get {
                return ResourceManager.GetString("CHECK_FOR_UPDATES_ERROR_TITLE", resourceCulture);
            }
        }
        
        internal static string CHECK_FOR_UPDATES_UP_TO_DATE {
            get {
                return ResourceManager.GetString("CHECK_FOR_UPDATES_UP_TO_DATE", resourceCulture);
            }
        }
        
        internal static string CHECK_FOR_UPDATES_URL {
            get {
                return ResourceManager.GetString("CHECK_FOR_UPDATES_URL", resourceCulture);
            }
        }
        
        internal static string CONFIRM_POOL_DELETE {
            get {
                return ResourceManager.GetString("CONFIRM_POOL_DELETE", resourceCulture);
            }
        }
        
        internal static string CONFIRM_VM_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("CONFIRM_VM_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        internal static string CONFIRM_VM_DELETE_TITLE {
            get {
                return ResourceManager.GetString("CONFIRM_VM_DELETE_TITLE", resourceCulture);
            }
        }
        
        internal static string CONNECTION_CLOSED_NOTICE_TEXT {
            get {
                return ResourceManager.GetString("CONNECTION_CLOSED_NOTICE_TEXT", resourceCulture);
            }
        }
        
        internal static string CONNECTION_CLOSED_NOTICE_TITLE {
            get {
                return ResourceManager.GetString("CONNECTION_CLOSED_NOTICE_TITLE", resourceCulture);
            }
        }
        
        internal static string CONNECTION_LOST_NOTICE_TEXT {
            get {
                return ResourceManager.GetString("CONNECTION_LOST_NOTICE_TEXT", resourceCulture);
            }
        }
        
        internal static string CONNECTION_LOST_NOTICE_TITLE {
            get {
                return ResourceManager.GetString("CONNECTION_LOST_NOTICE_TITLE", resourceCulture);
            }
        }
        
        internal static string CONNECTION_OK_NOTICE_TEXT {
            get {
                return ResourceManager.GetString("CONNECTION_OK_NOTICE_TEXT", resourceCulture);
            }
        }
        
        internal static string CONNECTION_OK_NOTICE_TITLE {
            get {
                return ResourceManager.GetString("CONNECTION_OK_NOTICE_TITLE", resourceCulture);
            }
        }
        
        internal static string CONNECTION_RESTRICTED_MESSAGE {
            get {
                return ResourceManager.GetString("CONNECTION_RESTRICTED_MESSAGE", resourceCulture);
            }
        }
        
        internal static string CONNECTION_RESTRICTED_NOTICE_TITLE {
            get {
                return ResourceManager.GetString("CONNECTION_RESTRICTED_NOTICE_TITLE", resourceCulture);
            }
        }
        
        internal static string CONNECTION_RESTRICTED_TITLE {
            get {
                return ResourceManager.GetString("CONNECTION_RESTRICTED_TITLE", resourceCulture);
            }
        }
        
        internal static string CONSOLE_HOST_DEAD {
            get {
                return ResourceManager.GetString("CONSOLE_HOST_DEAD", resourceCulture);
            }
        }
        
        internal static string CONSOLE_POWER_STATE_HALTED {
            get {
                return ResourceManager.GetString("CONSOLE_POWER_STATE_HALTED", resourceCulture);
            }
        }
        
        internal static string CONSOLE_POWER_STATE_HALTED_START {
            get {
                return ResourceManager.GetString("CONSOLE_POWER_STATE_HALTED_START", resourceCulture);
            }
        }
        
        internal static string CONSOLE_POWER_STATE_PAUSED {
            get {
                return ResourceManager.GetString("CONSOLE_POWER_STATE_PAUSED", resourceCulture);
            }
        }
        
        internal static string CONSOLE_POWER_STATE_PAUSED_UNPAUSE {
            get {
                return ResourceManager.GetString("CONSOLE_POWER_STATE_PAUSED_UNPAUSE", resourceCulture);
            }
        }
        
        internal static string CONSOLE_POWER_STATE_SUSPENDED {
            get {
                return ResourceManager.GetString("CONSOLE_POWER_STATE_SUSPENDED", resourceCulture);
            }
        }
        
        internal static string CONSOLE_POWER_STATE_SUSPENDED_RESUME {
            get {
                return ResourceManager.GetString("CONSOLE_POWER_STATE_SUSPENDED_RESUME", resourceCulture);
            }
        }
        
        internal static string CONVERT_TO_AGILE_VM_INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("CONVERT_TO_AGILE_VM_INTERNAL_ERROR", resourceCulture);
            }
        }
        
        internal static string CREATESR_TITLE {
            get {
                return ResourceManager.GetString("CREATESR_TITLE", resourceCulture);
            }
        }
        
        internal static string CREATEVM_CD {
            get {
                return ResourceManager.GetString("CREATEVM_CD", resourceCulture);
            }
        }
        
        internal static string CREATEVM_CLONE {
            get {
                return ResourceManager.GetString("CREATEVM_CLONE", resourceCulture);
            }
        }
        
        internal static string CREATEVM_DISKS {
            get {
                return ResourceManager.GetString("CREATEVM_DISKS", resourceCulture);
            }
        }
        
        internal static string CREATEVM_NETWORK {
            get {
                return ResourceManager.GetString("CREATEVM_NETWORK", resourceCulture);
            }
        }
        
        internal static string CREATEVM_PROVISIONING {
            get {
                return ResourceManager.GetString("CREATEVM_PROVISIONING", resourceCulture);
            }
        }
        
        internal static string DETACHSR_TITLE {
            get {
                return ResourceManager.GetString("DETACHSR_TITLE", resourceCulture);
            }
        }
        
        internal static string DRAG_DROP_COPY_TO_SHARED_STORAGE {
            get {
                return ResourceManager.GetString("DRAG_DROP_COPY_TO_SHARED_STORAGE", resourceCulture);
            }
        }
        
        internal static string DRAG_DROP_LOCAL_CD_LOADED {
            get {
                return ResourceManager.GetString("DRAG_DROP_LOCAL_CD_LOADED", resourceCulture);
            }
        }
        
        internal static string DRAG_DROP_LOCAL_CD_LOADED_TITLE {
            get {
                return ResourceManager.GetString("DRAG_DROP_LOCAL_CD_LOADED_TITLE", resourceCulture);
            }
        }
        
        internal static string ERROR_AUTHENTICATION {
            get {
                return ResourceManager.GetString("ERROR_AUTHENTICATION", resourceCulture);
            }
        }
        
        internal static string ERROR_EXISTS {
            get {
                return ResourceManager.GetString("ERROR_EXISTS", resourceCulture);
            }
        }
        
        internal static string ERROR_NO_XENSERVER {
            get {
                return ResourceManager.GetString("ERROR_NO_XENSERVER", resourceCulture);
            }
        }
        
        internal static string ERROR_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string ERROR_POOLING_RESTRICTED_BY_LICENSE {
            get {
                return ResourceManager.GetString("ERROR_POOLING_RESTRICTED_BY_LICENSE", resourceCulture);
            }
        }
        
        internal static string ERROR_SLAVE {
            get {
                return ResourceManager.GetString("ERROR_SLAVE", resourceCulture);
            }
        }
        
        internal static string ERROR_UNKNOWN {
            get {
                return ResourceManager.GetString("ERROR_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string EXPORT_VM_VERIFY_POST_INSTALL {
            get {
                return ResourceManager.GetString("EXPORT_VM_VERIFY_POST_INSTALL", resourceCulture);
            }
        }
        
        internal static string EXPORTVM_COULD_NOT_SHOW {
            get {
                return ResourceManager.GetString("EXPORTVM_COULD_NOT_SHOW", resourceCulture);
            }
        }
        
        internal static string EXPORTVM_NOT_HAPPEN {
            get {
                return ResourceManager.GetString("EXPORTVM_NOT_HAPPEN", resourceCulture);
            }
        }
        
        internal static string EXPORTVM_REQUEST_ERROR {
            get {
                return ResourceManager.GetString("EXPORTVM_REQUEST_ERROR", resourceCulture);
            }
        }
        
        internal static string GENERAL_CPU_MODEL {
            get {
                return ResourceManager.GetString("GENERAL_CPU_MODEL", resourceCulture);
            }
        }
        
        internal static string GENERAL_CPU_NUMBER {
            get {
                return ResourceManager.GetString("GENERAL_CPU_NUMBER", resourceCulture);
            }
        }
        
        internal static string GENERAL_CPU_SPEED {
            get {
                return ResourceManager.GetString("GENERAL_CPU_SPEED", resourceCulture);
            }
        }
        
        internal static string GENERAL_CPU_VENDOR {
            get {
                return ResourceManager.GetString("GENERAL_CPU_VENDOR", resourceCulture);
            }
        }
        
        internal static string GENERAL_CPUS {
            get {
                return ResourceManager.GetString("GENERAL_CPUS", resourceCulture);
            }
        }
        
        internal static string GENERAL_LICENSE_DETAILS {
            get {
                return ResourceManager.GetString("GENERAL_LICENSE_DETAILS", resourceCulture);
            }
        }
        
        internal static string GENERAL_MEMORY {
            get {
                return ResourceManager.GetString("GENERAL_MEMORY", resourceCulture);
            }
        }
        
        internal static string GENERAL_MEMORY_SERVER {
            get {
                return ResourceManager.GetString("GENERAL_MEMORY_SERVER", resourceCulture);
            }
        }
        
        internal static string GENERAL_MEMORY_SERVER_FREE {
            get {
                return ResourceManager.GetString("GENERAL_MEMORY_SERVER_FREE", resourceCulture);
            }
        }
        
        internal static string GENERAL_MEMORY_VM {
            get {
                return ResourceManager.GetString("GENERAL_MEMORY_VM", resourceCulture);
            }
        }
        
        internal static string GENERAL_MEMORY_VM_USED {
            get {
                return ResourceManager.GetString("GENERAL_MEMORY_VM_USED", resourceCulture);
            }
        }
        
        internal static string GENERAL_MEMORY_XEN {
            get {
                return ResourceManager.GetString("GENERAL_MEMORY_XEN", resourceCulture);
            }
        }
        
        internal static string GENERAL_MEMORY_XEN_USING {
            get {
                return ResourceManager.GetString("GENERAL_MEMORY_XEN_USING", resourceCulture);
            }
        }
        
        internal static string GENERAL_UNKNOWN {
            get {
                return ResourceManager.GetString("GENERAL_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string GENERAL_VERSION_DETAILS {
            get {
                return ResourceManager.GetString("GENERAL_VERSION_DETAILS", resourceCulture);
            }
        }
        
        internal static string GENERALTAB_LICENSE_ITEM {
            get {
                return ResourceManager.GetString("GENERALTAB_LICENSE_ITEM", resourceCulture);
            }
        }
        
        internal static string GENRALTAB_TAB_SPACE {
            get {
                return ResourceManager.GetString("GENRALTAB_TAB_SPACE", resourceCulture);
            }
        }
        
        internal static string GRAPH_AXIS_DISK {
            get {
                return ResourceManager.GetString("GRAPH_AXIS_DISK", resourceCulture);
            }
        }
        
        internal static string GRAPH_AXIS_NETWORK {
            get {
                return ResourceManager.GetString("GRAPH_AXIS_NETWORK", resourceCulture);
            }
        }
        
        internal static string GRAPH_LEGEND_CPU {
            get {
                return ResourceManager.GetString("GRAPH_LEGEND_CPU", resourceCulture);
            }
        }
        
        internal static string GRAPH_LEGEND_DISK_READ {
            get {
                return ResourceManager.GetString("GRAPH_LEGEND_DISK_READ", resourceCulture);
            }
        }
        
        internal static string GRAPH_LEGEND_DISK_WRITE {
            get {
                return ResourceManager.GetString("GRAPH_LEGEND_DISK_WRITE", resourceCulture);
            }
        }
        
        internal static string GRAPH_LEGEND_PIF_READ {
            get {
                return ResourceManager.GetString("GRAPH_LEGEND_PIF_READ", resourceCulture);
            }
        }
        
        internal static string GRAPH_LEGEND_PIF_WRITE {
            get {
                return ResourceManager.GetString("GRAPH_LEGEND_PIF_WRITE", resourceCulture);
            }
        }
        
        internal static string GRAPH_LEGEND_USED_MEMORY {
            get {
                return ResourceManager.GetString("GRAPH_LEGEND_USED_MEMORY", resourceCulture);
            }
        }
        
        internal static string GRAPH_LEGEND_VIF_READ {
            get {
                return ResourceManager.GetString("GRAPH_LEGEND_VIF_READ", resourceCulture);
            }
        }
        
        internal static string GRAPH_LEGEND_VIF_WRITE {
            get {
                return ResourceManager.GetString("GRAPH_LEGEND_VIF_WRITE", resourceCulture);
            }
        }

        internal static string GUI_OUT_OF_DATE {
            get {
                return ResourceManager.GetString("GUI_OUT_OF_DATE", resourceCulture);
            }
        }

        internal static string GUI_TOO_NEW {
            get {
                return ResourceManager.GetString("GUI_TOO_NEW", resourceCulture);
            }
        }

        internal static string HEADER_PANEL_OPTIMIZED {
            get {
                return ResourceManager.GetString("HEADER_PANEL_OPTIMIZED", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_DESCRIPTION {
            get {
                return ResourceManager.GetString("HEADERPANEL_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_IPADDRESS {
            get {
                return ResourceManager.GetString("HEADERPANEL_IPADDRESS", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_LICENSE {
            get {
                return ResourceManager.GetString("HEADERPANEL_LICENSE", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_LOCATION {
            get {
                return ResourceManager.GetString("HEADERPANEL_LOCATION", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_MASTER {
            get {
                return ResourceManager.GetString("HEADERPANEL_MASTER", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_MEMBER {
            get {
                return ResourceManager.GetString("HEADERPANEL_MEMBER", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_NA {
            get {
                return ResourceManager.GetString("HEADERPANEL_NA", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_OS {
            get {
                return ResourceManager.GetString("HEADERPANEL_OS", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_POWER_STATE {
            get {
                return ResourceManager.GetString("HEADERPANEL_POWER_STATE", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_SERVER_TYPE {
            get {
                return ResourceManager.GetString("HEADERPANEL_SERVER_TYPE", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_SIZE {
            get {
                return ResourceManager.GetString("HEADERPANEL_SIZE", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_SR_SERVER {
            get {
                return ResourceManager.GetString("HEADERPANEL_SR_SERVER", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_SR_SERVER_FREE {
            get {
                return ResourceManager.GetString("HEADERPANEL_SR_SERVER_FREE", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_SR_TARGET {
            get {
                return ResourceManager.GetString("HEADERPANEL_SR_TARGET", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_TYPE {
            get {
                return ResourceManager.GetString("HEADERPANEL_TYPE", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_UNKNOWN {
            get {
                return ResourceManager.GetString("HEADERPANEL_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_VIRTUALIZATION {
            get {
                return ResourceManager.GetString("HEADERPANEL_VIRTUALIZATION", resourceCulture);
            }
        }
        
        internal static string HEADERPANEL_ZERO_SIZE {
            get {
                return ResourceManager.GetString("HEADERPANEL_ZERO_SIZE", resourceCulture);
            }
        }
        
        internal static string HISTORY_DONE {
            get {
                return ResourceManager.GetString("HISTORY_DONE", resourceCulture);
            }
        }
        
        internal static string HISTORY_IN_PROGRESS {
            get {
                return ResourceManager.GetString("HISTORY_IN_PROGRESS", resourceCulture);
            }
        }
        
        internal static string HISTORYROW_DETAILS {
            get {
                return ResourceManager.GetString("HISTORYROW_DETAILS", resourceCulture);
            }
        }
        
        internal static string HISTORYROW_ERROR {
            get {
                return ResourceManager.GetString("HISTORYROW_ERROR", resourceCulture);
            }
        }
        
        internal static string HISTORYROW_NETWORK_FAIL {
            get {
                return ResourceManager.GetString("HISTORYROW_NETWORK_FAIL", resourceCulture);
            }
        }
        
        internal static string HISTORYROW_ON {
            get {
                return ResourceManager.GetString("HISTORYROW_ON", resourceCulture);
            }
        }
        
        internal static string HISTORYROW_WITH {
            get {
                return ResourceManager.GetString("HISTORYROW_WITH", resourceCulture);
            }
        }
        
        internal static string HOMEPAGE {
            get {
                return ResourceManager.GetString("HOMEPAGE", resourceCulture);
            }
        }
        
        internal static string HOMEPAGE_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("HOMEPAGE_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        internal static string HOMEPAGE_ERROR_TITLE {
            get {
                return ResourceManager.GetString("HOMEPAGE_ERROR_TITLE", resourceCulture);
            }
        }
        
        internal static string HOST_MENU_ADD_SERVER {
            get {
                return ResourceManager.GetString("HOST_MENU_ADD_SERVER", resourceCulture);
            }
        }
        
        internal static string HOST_MENU_ADD_TO_POOL {
            get {
                return ResourceManager.GetString("HOST_MENU_ADD_TO_POOL", resourceCulture);
            }
        }
        
        internal static string HOST_MENU_ADD_TO_POOL_LICENSE_RESTRICTION {
            get {
                return ResourceManager.GetString("HOST_MENU_ADD_TO_POOL_LICENSE_RESTRICTION", resourceCulture);
            }
        }
        
        internal static string HOST_MENU_COMPLETE_FAILURE {
            get {
                return ResourceManager.GetString("HOST_MENU_COMPLETE_FAILURE", resourceCulture);
            }
        }
        
        internal static string HOST_MENU_CURRENT_SERVER {
            get {
                return ResourceManager.GetString("HOST_MENU_CURRENT_SERVER", resourceCulture);
            }
        }
        
        internal static string HOST_MENU_DISCONNECTED_REMOVE {
            get {
                return ResourceManager.GetString("HOST_MENU_DISCONNECTED_REMOVE", resourceCulture);
            }
        }
        
        internal static string HOST_MENU_EMPTY {
            get {
                return ResourceManager.GetString("HOST_MENU_EMPTY", resourceCulture);
            }
        }
        
        internal static string HOST_MENU_IMPORT_VM_TEXT {
            get {
                return ResourceManager.GetString("HOST_MENU_IMPORT_VM_TEXT", resourceCulture);
            }
        }
        
        internal static string HOST_MENU_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("HOST_MENU_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        internal static string HOSTACTING_REBOOTED {
            get {
                return ResourceManager.GetString("HOSTACTING_REBOOTED", resourceCulture);
            }
        }
        
        internal static string HOSTACTION_REBOOTING {
            get {
                return ResourceManager.GetString("HOSTACTION_REBOOTING", resourceCulture);
            }
        }
        
        internal static string HOSTACTION_SHUTDOWN {
            get {
                return ResourceManager.GetString("HOSTACTION_SHUTDOWN", resourceCulture);
            }
        }
        
        internal static string HOSTACTION_SHUTTING_DOWN {
            get {
                return ResourceManager.GetString("HOSTACTION_SHUTTING_DOWN", resourceCulture);
            }
        }
        
        internal static string HOSTACTION_WAITING {
            get {
                return ResourceManager.GetString("HOSTACTION_WAITING", resourceCulture);
            }
        }
        
        internal static string HYPHEN {
            get {
                return ResourceManager.GetString("HYPHEN", resourceCulture);
            }
        }
        
        internal static string IMPORT_TEMPLATE_FROM {
            get {
                return ResourceManager.GetString("IMPORT_TEMPLATE_FROM", resourceCulture);
            }
        }
        
        internal static string IMPORT_VM_FROM {
            get {
                return ResourceManager.GetString("IMPORT_VM_FROM", resourceCulture);
            }
        }
        
        internal static string IMPORT_WIZARD_TEMPLATE_COMPLETE_TEXT {
            get {
                return ResourceManager.GetString("IMPORT_WIZARD_TEMPLATE_COMPLETE_TEXT", resourceCulture);
            }
        }
        
        internal static string IMPORT_WIZARD_TEMPLATE_HINT_TEXT {
            get {
                return ResourceManager.GetString("IMPORT_WIZARD_TEMPLATE_HINT_TEXT", resourceCulture);
            }
        }
        
        internal static string IMPORT_WIZARD_TEMPLATE_SR_HINT_TEXT {
            get {
                return ResourceManager.GetString("IMPORT_WIZARD_TEMPLATE_SR_HINT_TEXT", resourceCulture);
            }
        }
        
        internal static string IMPORT_WIZARD_TEMPLATE_TITLE {
            get {
                return ResourceManager.GetString("IMPORT_WIZARD_TEMPLATE_TITLE", resourceCulture);
            }
        }
        
        internal static string IMPORT_WIZARD_VM_COMPLETE_TEXT {
            get {
                return ResourceManager.GetString("IMPORT_WIZARD_VM_COMPLETE_TEXT", resourceCulture);
            }
        }
        
        internal static string IMPORT_WIZARD_VM_HINT_TEXT {
            get {
                return ResourceManager.GetString("IMPORT_WIZARD_VM_HINT_TEXT", resourceCulture);
            }
        }
        
        internal static string IMPORT_WIZARD_VM_SR_HINT_TEXT {
            get {
                return ResourceManager.GetString("IMPORT_WIZARD_VM_SR_HINT_TEXT", resourceCulture);
            }
        }
        
        internal static string IMPORT_WIZARD_VM_TITLE {
            get {
                return ResourceManager.GetString("IMPORT_WIZARD_VM_TITLE", resourceCulture);
            }
        }
        
        internal static string IMPORTVM_CANCELLED {
            get {
                return ResourceManager.GetString("IMPORTVM_CANCELLED", resourceCulture);
            }
        }
        
        internal static string IMPORTVM_DESCRIP {
            get {
                return ResourceManager.GetString("IMPORTVM_DESCRIP", resourceCulture);
            }
        }
        
        internal static string IMPORTVM_IMPORTCOMPLETE {
            get {
                return ResourceManager.GetString("IMPORTVM_IMPORTCOMPLETE", resourceCulture);
            }
        }
        
        internal static string IMPORTVM_IMPORTING {
            get {
                return ResourceManager.GetString("IMPORTVM_IMPORTING", resourceCulture);
            }
        }
        
        internal static string IMPORTVM_NOT_AN_EXPORT {
            get {
                return ResourceManager.GetString("IMPORTVM_NOT_AN_EXPORT", resourceCulture);
            }
        }
        
        internal static string IMPORTVM_PREP {
            get {
                return ResourceManager.GetString("IMPORTVM_PREP", resourceCulture);
            }
        }
        
        internal static string INSTALLTOOL_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("INSTALLTOOL_INSTRUCTIONS", resourceCulture);
            }
        }
        
        internal static string INSTALLTOOLS_COULDNOTFIND_CD {
            get {
                return ResourceManager.GetString("INSTALLTOOLS_COULDNOTFIND_CD", resourceCulture);
            }
        }
        
        internal static string INSTALLTOOLS_COULDNOTFIND_WIN {
            get {
                return ResourceManager.GetString("INSTALLTOOLS_COULDNOTFIND_WIN", resourceCulture);
            }
        }
        
        internal static string INSTALLTOOLS_DONE {
            get {
                return ResourceManager.GetString("INSTALLTOOLS_DONE", resourceCulture);
            }
        }
        
        internal static string INSTALLTOOLS_EXIST {
            get {
                return ResourceManager.GetString("INSTALLTOOLS_EXIST", resourceCulture);
            }
        }
        
        internal static string INSTALLTOOLS_STARTING {
            get {
                return ResourceManager.GetString("INSTALLTOOLS_STARTING", resourceCulture);
            }
        }
        
        internal static string ISCSI_FAIL {
            get {
                return ResourceManager.GetString("ISCSI_FAIL", resourceCulture);
            }
        }
        
        internal static string ISCSI_INTERROGATE {
            get {
                return ResourceManager.GetString("ISCSI_INTERROGATE", resourceCulture);
            }
        }
        
        internal static string ISCSI_POOL_GONE {
            get {
                return ResourceManager.GetString("ISCSI_POOL_GONE", resourceCulture);
            }
        }
        
        internal static string ISCSI_SHOULD_NO_BE_CREATED {
            get {
                return ResourceManager.GetString("ISCSI_SHOULD_NO_BE_CREATED", resourceCulture);
            }
        }
        
        internal static string ISO_EMPTY {
            get {
                return ResourceManager.GetString("ISO_EMPTY", resourceCulture);
            }
        }
        
        internal static string ISO_LOADING {
            get {
                return ResourceManager.GetString("ISO_LOADING", resourceCulture);
            }
        }
        
        internal static string ISO_UNLOADING {
            get {
                return ResourceManager.GetString("ISO_UNLOADING", resourceCulture);
            }
        }
        
        internal static string LABEL_ATTEMPT {
            get {
                return ResourceManager.GetString("LABEL_ATTEMPT", resourceCulture);
            }
        }
        
        internal static string LABEL_FAILED {
            get {
                return ResourceManager.GetString("LABEL_FAILED", resourceCulture);
            }
        }
        
        internal static string LABEL_SYNC {
            get {
                return ResourceManager.GetString("LABEL_SYNC", resourceCulture);
            }
        }
        
        internal static string LICENSE_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("LICENSE_DIALOG_TITLE", resourceCulture);
            }
        }
        
        internal static string MAC_AUTOGENERATE {
            get {
                return ResourceManager.GetString("MAC_AUTOGENERATE", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CHANGE_PASSWORD {
            get {
                return ResourceManager.GetString("MAINWINDOW_CHANGE_PASSWORD", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CHANGE_SESSION_PASSWORD {
            get {
                return ResourceManager.GetString("MAINWINDOW_CHANGE_SESSION_PASSWORD", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_CREATE_TEMPLATE {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_CREATE_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_FORCEREBOOT {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_FORCEREBOOT", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_FORCESHUTDOWN {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_FORCESHUTDOWN", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_MIGRATE {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_MIGRATE", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_MOVE_TO_POOL {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_MOVE_TO_POOL", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_REBOOT {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_REBOOT", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_REBOOTSERVER {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_REBOOTSERVER", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_REMOVE_FROM_POOL {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_REMOVE_FROM_POOL", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_REMOVE_FROM_POOL_2 {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_REMOVE_FROM_POOL_2", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_SHUTDOWN {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_SHUTDOWN", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_SHUTDOWNSERVER {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_SHUTDOWNSERVER", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONFIRM_SUSPEND {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONFIRM_SUSPEND", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CONTEXT_UPDATING {
            get {
                return ResourceManager.GetString("MAINWINDOW_CONTEXT_UPDATING", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CTRL_B {
            get {
                return ResourceManager.GetString("MAINWINDOW_CTRL_B", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CTRL_E {
            get {
                return ResourceManager.GetString("MAINWINDOW_CTRL_E", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CTRL_N {
            get {
                return ResourceManager.GetString("MAINWINDOW_CTRL_N", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CTRL_R {
            get {
                return ResourceManager.GetString("MAINWINDOW_CTRL_R", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CTRL_S {
            get {
                return ResourceManager.GetString("MAINWINDOW_CTRL_S", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_CTRL_U {
            get {
                return ResourceManager.GetString("MAINWINDOW_CTRL_U", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_EXPIRE_DAYS {
            get {
                return ResourceManager.GetString("MAINWINDOW_EXPIRE_DAYS", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_EXPIRE_HOURS {
            get {
                return ResourceManager.GetString("MAINWINDOW_EXPIRE_HOURS", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_EXPIRE_MESSAGE {
            get {
                return ResourceManager.GetString("MAINWINDOW_EXPIRE_MESSAGE", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_EXPIRE_MINUTES {
            get {
                return ResourceManager.GetString("MAINWINDOW_EXPIRE_MINUTES", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_HELP_PARAMS {
            get {
                return ResourceManager.GetString("MAINWINDOW_HELP_PARAMS", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_HELP_PATH {
            get {
                return ResourceManager.GetString("MAINWINDOW_HELP_PATH", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_LOG_ASSERTBOOT {
            get {
                return ResourceManager.GetString("MAINWINDOW_LOG_ASSERTBOOT", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_LOG_CONTEXTMENU {
            get {
                return ResourceManager.GetString("MAINWINDOW_LOG_CONTEXTMENU", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_LOG_PERCENTCOMPLETE {
            get {
                return ResourceManager.GetString("MAINWINDOW_LOG_PERCENTCOMPLETE", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_LOG_RECONNECT {
            get {
                return ResourceManager.GetString("MAINWINDOW_LOG_RECONNECT", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_LOG_REMOVECONNECTION {
            get {
                return ResourceManager.GetString("MAINWINDOW_LOG_REMOVECONNECTION", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_LOG_RESOLVE_POOL {
            get {
                return ResourceManager.GetString("MAINWINDOW_LOG_RESOLVE_POOL", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_LOG_UPDATELIST {
            get {
                return ResourceManager.GetString("MAINWINDOW_LOG_UPDATELIST", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_METRICS_DATEFORMAT {
            get {
                return ResourceManager.GetString("MAINWINDOW_METRICS_DATEFORMAT", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_REBOOT {
            get {
                return ResourceManager.GetString("MAINWINDOW_REBOOT", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_RESUME {
            get {
                return ResourceManager.GetString("MAINWINDOW_RESUME", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_SHUTDOWN {
            get {
                return ResourceManager.GetString("MAINWINDOW_SHUTDOWN", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_STATUSBAR_CANNOTEJECT {
            get {
                return ResourceManager.GetString("MAINWINDOW_STATUSBAR_CANNOTEJECT", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_SUSPEND {
            get {
                return ResourceManager.GetString("MAINWINDOW_SUSPEND", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_TOOLBAR_REBOOT {
            get {
                return ResourceManager.GetString("MAINWINDOW_TOOLBAR_REBOOT", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_TOOLBAR_REBOOTSERVER {
            get {
                return ResourceManager.GetString("MAINWINDOW_TOOLBAR_REBOOTSERVER", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_TOOLBAR_RESUME {
            get {
                return ResourceManager.GetString("MAINWINDOW_TOOLBAR_RESUME", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_TOOLBAR_RESUMEVM {
            get {
                return ResourceManager.GetString("MAINWINDOW_TOOLBAR_RESUMEVM", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_TOOLBAR_SHUTDOWN {
            get {
                return ResourceManager.GetString("MAINWINDOW_TOOLBAR_SHUTDOWN", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_TOOLBAR_SHUTDOWNSERVER {
            get {
                return ResourceManager.GetString("MAINWINDOW_TOOLBAR_SHUTDOWNSERVER", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_TOOLBAR_SHUTDOWNVM {
            get {
                return ResourceManager.GetString("MAINWINDOW_TOOLBAR_SHUTDOWNVM", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_TOOLBAR_START {
            get {
                return ResourceManager.GetString("MAINWINDOW_TOOLBAR_START", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_TOOLBAR_STARTVM {
            get {
                return ResourceManager.GetString("MAINWINDOW_TOOLBAR_STARTVM", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_TOOLBAR_SUSPEND {
            get {
                return ResourceManager.GetString("MAINWINDOW_TOOLBAR_SUSPEND", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_TOOLBAR_SUSPENDVM {
            get {
                return ResourceManager.GetString("MAINWINDOW_TOOLBAR_SUSPENDVM", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_UPDATES_FROM {
            get {
                return ResourceManager.GetString("MAINWINDOW_UPDATES_FROM", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_XVA_BLURB {
            get {
                return ResourceManager.GetString("MAINWINDOW_XVA_BLURB", resourceCulture);
            }
        }
        
        internal static string MAINWINDOW_XVA_TITLE {
            get {
                return ResourceManager.GetString("MAINWINDOW_XVA_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_CLEAR_AFFINITY_CONFIRM {
            get {
                return ResourceManager.GetString("MESSAGEBOX_CLEAR_AFFINITY_CONFIRM", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_CLONEVM_NOSPACE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_CLONEVM_NOSPACE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_CONFIRM {
            get {
                return ResourceManager.GetString("MESSAGEBOX_CONFIRM", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_DELETE_ISO {
            get {
                return ResourceManager.GetString("MESSAGEBOX_DELETE_ISO", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_DELETE_ISO_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_DELETE_ISO_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_DELETE_VD {
            get {
                return ResourceManager.GetString("MESSAGEBOX_DELETE_VD", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_DELETE_VD_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_DELETE_VD_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_DETACH_VD {
            get {
                return ResourceManager.GetString("MESSAGEBOX_DETACH_VD", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_DETACH_VD_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_DETACH_VD_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_DETACHSR_CONTINUE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_DETACHSR_CONTINUE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_DETACHSR_CONTINUE_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_DETACHSR_CONTINUE_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_ERRORTEXT {
            get {
                return ResourceManager.GetString("MESSAGEBOX_ERRORTEXT", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_FAILED_OLD {
            get {
                return ResourceManager.GetString("MESSAGEBOX_FAILED_OLD", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_HELP_TOPIC_NOT_FOUND {
            get {
                return ResourceManager.GetString("MESSAGEBOX_HELP_TOPIC_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_HELP_TOPIC_NOT_FOUND_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_HELP_TOPIC_NOT_FOUND_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_HELP_TOPICS {
            get {
                return ResourceManager.GetString("MESSAGEBOX_HELP_TOPICS", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_LICENCE_EXPIRED {
            get {
                return ResourceManager.GetString("MESSAGEBOX_LICENCE_EXPIRED", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_LICENCE_EXPIRED_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_LICENCE_EXPIRED_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_LOAD_CORRUPTED {
            get {
                return ResourceManager.GetString("MESSAGEBOX_LOAD_CORRUPTED", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_LOAD_CORRUPTED_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_LOAD_CORRUPTED_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_LOGFILE_MISSING {
            get {
                return ResourceManager.GetString("MESSAGEBOX_LOGFILE_MISSING", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_LOGS_DELETE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_LOGS_DELETE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_LOGS_DELETE_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_LOGS_DELETE_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_NO_PDF {
            get {
                return ResourceManager.GetString("MESSAGEBOX_NO_PDF", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_NO_PDF_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_NO_PDF_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_PASS_FAIL {
            get {
                return ResourceManager.GetString("MESSAGEBOX_PASS_FAIL", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_PASS_FAIL_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_PASS_FAIL_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_POOL_DELETE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_POOL_DELETE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_POOL_MASTER_REMOVE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_POOL_MASTER_REMOVE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_PROGRAM_UNEXPECTED {
            get {
                return ResourceManager.GetString("MESSAGEBOX_PROGRAM_UNEXPECTED", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_PROGRAM_UNEXPECTED_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_PROGRAM_UNEXPECTED_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_PROGRAM_WRONG_THREAD {
            get {
                return ResourceManager.GetString("MESSAGEBOX_PROGRAM_WRONG_THREAD", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_RECONNECT_FAIL {
            get {
                return ResourceManager.GetString("MESSAGEBOX_RECONNECT_FAIL", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_RECONNECT_FAIL_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_RECONNECT_FAIL_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_SAVE_CORRUPTED {
            get {
                return ResourceManager.GetString("MESSAGEBOX_SAVE_CORRUPTED", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_SAVE_CORRUPTED_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_SAVE_CORRUPTED_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_SESSION_SAVE_UNABLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_SESSION_SAVE_UNABLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_SESSION_SAVE_UNABLE_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_SESSION_SAVE_UNABLE_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_SLAVES_EJECT {
            get {
                return ResourceManager.GetString("MESSAGEBOX_SLAVES_EJECT", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_TITLE", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_USERACTION_PENDING {
            get {
                return ResourceManager.GetString("MESSAGEBOX_USERACTION_PENDING", resourceCulture);
            }
        }
        
        internal static string MESSAGEBOX_USERACTION_PENDING_TITLE {
            get {
                return ResourceManager.GetString("MESSAGEBOX_USERACTION_PENDING_TITLE", resourceCulture);
            }
        }
        
        internal static string MIGRATE_PLEASE_EJECT_YOUR_CD {
            get {
                return ResourceManager.GetString("MIGRATE_PLEASE_EJECT_YOUR_CD", resourceCulture);
            }
        }
        
        internal static string MINWINDOW_START {
            get {
                return ResourceManager.GetString("MINWINDOW_START", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_AUTO {
            get {
                return ResourceManager.GetString("NETWORKPANEL_AUTO", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_CONNECTED {
            get {
                return ResourceManager.GetString("NETWORKPANEL_CONNECTED", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_DESCRIPTION {
            get {
                return ResourceManager.GetString("NETWORKPANEL_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_DISCONNECTED {
            get {
                return ResourceManager.GetString("NETWORKPANEL_DISCONNECTED", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_EMPTY_CACHE {
            get {
                return ResourceManager.GetString("NETWORKPANEL_EMPTY_CACHE", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_INTERNAL {
            get {
                return ResourceManager.GetString("NETWORKPANEL_INTERNAL", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_IP {
            get {
                return ResourceManager.GetString("NETWORKPANEL_IP", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_LIMIT {
            get {
                return ResourceManager.GetString("NETWORKPANEL_LIMIT", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_MAC {
            get {
                return ResourceManager.GetString("NETWORKPANEL_MAC", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_NAME {
            get {
                return ResourceManager.GetString("NETWORKPANEL_NAME", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_NETWORK {
            get {
                return ResourceManager.GetString("NETWORKPANEL_NETWORK", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_NIC {
            get {
                return ResourceManager.GetString("NETWORKPANEL_NIC", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_NOT_EXIST {
            get {
                return ResourceManager.GetString("NETWORKPANEL_NOT_EXIST", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_UNKNOWN {
            get {
                return ResourceManager.GetString("NETWORKPANEL_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string NETWORKPANEL_VLAN {
            get {
                return ResourceManager.GetString("NETWORKPANEL_VLAN", resourceCulture);
            }
        }
        
        internal static string NETWORKPICKER_INTERFACE {
            get {
                return ResourceManager.GetString("NETWORKPICKER_INTERFACE", resourceCulture);
            }
        }
        
        internal static string NETWORKPICKER_LOG_VIF_ERROR {
            get {
                return ResourceManager.GetString("NETWORKPICKER_LOG_VIF_ERROR", resourceCulture);
            }
        }
        
        internal static string NETWORKPICKER_NETWORK {
            get {
                return ResourceManager.GetString("NETWORKPICKER_NETWORK", resourceCulture);
            }
        }
        
        internal static string NEW_POOL_FIRST_NAME {
            get {
                return ResourceManager.GetString("NEW_POOL_FIRST_NAME", resourceCulture);
            }
        }
        
        internal static string NEW_POOL_IN_A_POOL {
            get {
                return ResourceManager.GetString("NEW_POOL_IN_A_POOL", resourceCulture);
            }
        }
        
        internal static string NEW_POOL_MASTER {
            get {
                return ResourceManager.GetString("NEW_POOL_MASTER", resourceCulture);
            }
        }
        
        internal static string NEW_POOL_NAME_PATTERN {
            get {
                return ResourceManager.GetString("NEW_POOL_NAME_PATTERN", resourceCulture);
            }
        }
        
        internal static string NEW_POOL_POOLABLE {
            get {
                return ResourceManager.GetString("NEW_POOL_POOLABLE", resourceCulture);
            }
        }
        
        internal static string NEW_POOL_RUNNING_VMS {
            get {
                return ResourceManager.GetString("NEW_POOL_RUNNING_VMS", resourceCulture);
            }
        }
        
        internal static string NEW_POOL_SHARED_STORAGE {
            get {
                return ResourceManager.GetString("NEW_POOL_SHARED_STORAGE", resourceCulture);
            }
        }
        
        internal static string NEW_VM_WIZARD {
            get {
                return ResourceManager.GetString("NEW_VM_WIZARD", resourceCulture);
            }
        }

        internal static string NEW_VM_WIZARD_NO_SHARED_STORAGE_WARNING {
            get {
                return ResourceManager.GetString("NEW_VM_WIZARD_NO_SHARED_STORAGE_WARNING", resourceCulture);
            }
        }

        internal static string NEW_VM_WIZARD_NO_SR_OR_SRS_FULL {
            get {
                return ResourceManager.GetString("NEW_VM_WIZARD_NO_SR_OR_SRS_FULL", resourceCulture);
            }
        }
        internal static string NEWDISKWIZARD_ADDED {
            get {
                return ResourceManager.GetString("NEWDISKWIZARD_ADDED", resourceCulture);
            }
        }
        
        internal static string NEWDISKWIZARD_ADDING {
            get {
                return ResourceManager.GetString("NEWDISKWIZARD_ADDING", resourceCulture);
            }
        }
        
        internal static string NEWDISKWIZARD_COMPLETE {
            get {
                return ResourceManager.GetString("NEWDISKWIZARD_COMPLETE", resourceCulture);
            }
        }
        
        internal static string NEWDISKWIZARD_DETAIL {
            get {
                return ResourceManager.GetString("NEWDISKWIZARD_DETAIL", resourceCulture);
            }
        }
        
        internal static string NEWDISKWIZARD_MESSAGE {
            get {
                return ResourceManager.GetString("NEWDISKWIZARD_MESSAGE", resourceCulture);
            }
        }
        
        internal static string NEWDISKWIZARD_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("NEWDISKWIZARD_MESSAGE_TITLE", resourceCulture);
            }
        }
        
        internal static string NEWDISKWIZARD_TITLE {
            get {
                return ResourceManager.GetString("NEWDISKWIZARD_TITLE", resourceCulture);
            }
        }
        
        internal static string NEWER_GUI_AVAILABLE {
            get {
                return ResourceManager.GetString("NEWER_GUI_AVAILABLE", resourceCulture);
            }
        }
        
        internal static string NEWNETWORK_NAME {
            get {
                return ResourceManager.GetString("NEWNETWORK_NAME", resourceCulture);
            }
        }
        
        internal static string NEWNETWORK_VNAME {
            get {
                return ResourceManager.GetString("NEWNETWORK_VNAME", resourceCulture);
            }
        }
        
        internal static string NEWNETWORKWIZARD_ERROR_DESCRIPTION {
            get {
                return ResourceManager.GetString("NEWNETWORKWIZARD_ERROR_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string NEWNETWORKWIZARD_TITLE {
            get {
                return ResourceManager.GetString("NEWNETWORKWIZARD_TITLE", resourceCulture);
            }
        }
        
        internal static string NEWPOOL_TEXT {
            get {
                return ResourceManager.GetString("NEWPOOL_TEXT", resourceCulture);
            }
        }
        
        internal static string NEWSR_ACTION {
            get {
                return ResourceManager.GetString("NEWSR_ACTION", resourceCulture);
            }
        }
        
        internal static string NEWSR_CIF_DESCRIPTION {
            get {
                return ResourceManager.GetString("NEWSR_CIF_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string NEWSR_COMPLETE {
            get {
                return ResourceManager.GetString("NEWSR_COMPLETE", resourceCulture);
            }
        }
        
        internal static string NEWSR_DESCRIPTION {
            get {
                return ResourceManager.GetString("NEWSR_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string NEWSR_IN_PROGRESS {
            get {
                return ResourceManager.GetString("NEWSR_IN_PROGRESS", resourceCulture);
            }
        }
        
        internal static string NEWSR_ISO_DESCRIPTION {
            get {
                return ResourceManager.GetString("NEWSR_ISO_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string NEWSR_LOCAL_DESCRIPTION {
            get {
                return ResourceManager.GetString("NEWSR_LOCAL_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string NEWSR_LUN_IN_USE {
            get {
                return ResourceManager.GetString("NEWSR_LUN_IN_USE", resourceCulture);
            }
        }
        
        internal static string NEWSR_LUN_LOOKUP_FAILED {
            get {
                return ResourceManager.GetString("NEWSR_LUN_LOOKUP_FAILED", resourceCulture);
            }
        }
        
        internal static string NEWSR_LUN_NAME {
            get {
                return ResourceManager.GetString("NEWSR_LUN_NAME", resourceCulture);
            }
        }
        
        internal static string NEWSR_MASTER_GONE {
            get {
                return ResourceManager.GetString("NEWSR_MASTER_GONE", resourceCulture);
            }
        }
        
        internal static string NEWSR_NAME_PATH {
            get {
                return ResourceManager.GetString("NEWSR_NAME_PATH", resourceCulture);
            }
        }
        
        internal static string NEWSR_NO_LUNS_FOUND {
            get {
                return ResourceManager.GetString("NEWSR_NO_LUNS_FOUND", resourceCulture);
            }
        }
        
        internal static string NEWSR_PATH_ISO {
            get {
                return ResourceManager.GetString("NEWSR_PATH_ISO", resourceCulture);
            }
        }
        
        internal static string NEWSR_POOL_GONE {
            get {
                return ResourceManager.GetString("NEWSR_POOL_GONE", resourceCulture);
            }
        }
        
        internal static string NEWSR_TEXT {
            get {
                return ResourceManager.GetString("NEWSR_TEXT", resourceCulture);
            }
        }
        
        internal static string NEWVM_DEFAULTNAME {
            get {
                return ResourceManager.GetString("NEWVM_DEFAULTNAME", resourceCulture);
            }
        }
        
        internal static string NEWVM_MEMORY_FREE {
            get {
                return ResourceManager.GetString("NEWVM_MEMORY_FREE", resourceCulture);
            }
        }
        
        internal static string NEWVM_SR_REQUIRED {
            get {
                return ResourceManager.GetString("NEWVM_SR_REQUIRED", resourceCulture);
            }
        }
        
        internal static string NEWVM_VDI_DESC {
            get {
                return ResourceManager.GetString("NEWVM_VDI_DESC", resourceCulture);
            }
        }
        
        internal static string NEWVNET_FINISH {
            get {
                return ResourceManager.GetString("NEWVNET_FINISH", resourceCulture);
            }
        }
        
        internal static string NEWVNET_TITLE {
            get {
                return ResourceManager.GetString("NEWVNET_TITLE", resourceCulture);
            }
        }
        
        internal static string NICPANEL_BIT_RATE {
            get {
                return ResourceManager.GetString("NICPANEL_BIT_RATE", resourceCulture);
            }
        }
        
        internal static string NICPANEL_FULL_DUPLEX {
            get {
                return ResourceManager.GetString("NICPANEL_FULL_DUPLEX", resourceCulture);
            }
        }
        
        internal static string NICPANEL_HALF_DUPLEX {
            get {
                return ResourceManager.GetString("NICPANEL_HALF_DUPLEX", resourceCulture);
            }
        }
        
        internal static string NICPANEL_LINK_STATUS {
            get {
                return ResourceManager.GetString("NICPANEL_LINK_STATUS", resourceCulture);
            }
        }
        
        internal static string NICPANEL_MAC {
            get {
                return ResourceManager.GetString("NICPANEL_MAC", resourceCulture);
            }
        }
        
        internal static string NICPANEL_NIC {
            get {
                return ResourceManager.GetString("NICPANEL_NIC", resourceCulture);
            }
        }
        
        internal static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        internal static string NOTICE_LICENCE_TITLE {
            get {
                return ResourceManager.GetString("NOTICE_LICENCE_TITLE", resourceCulture);
            }
        }
        
        internal static string OVERVIEW_CPU_USAGE {
            get {
                return ResourceManager.GetString("OVERVIEW_CPU_USAGE", resourceCulture);
            }
        }
        
        internal static string OVERVIEW_DISKS {
            get {
                return ResourceManager.GetString("OVERVIEW_DISKS", resourceCulture);
            }
        }
        
        internal static string OVERVIEW_NAME {
            get {
                return ResourceManager.GetString("OVERVIEW_NAME", resourceCulture);
            }
        }
        
        internal static string OVERVIEW_STATUS {
            get {
                return ResourceManager.GetString("OVERVIEW_STATUS", resourceCulture);
            }
        }
        
        internal static string OVERVIEW_USED_MEMORY {
            get {
                return ResourceManager.GetString("OVERVIEW_USED_MEMORY", resourceCulture);
            }
        }
        
        internal static string PATHPICKER_FILETYPE {
            get {
                return ResourceManager.GetString("PATHPICKER_FILETYPE", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_ADDED {
            get {
                return ResourceManager.GetString("POOLCREATE_ADDED", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_ADDED_TO_NEW {
            get {
                return ResourceManager.GetString("POOLCREATE_ADDED_TO_NEW", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_ADDING {
            get {
                return ResourceManager.GetString("POOLCREATE_ADDING", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_ADDING_TO_NEW {
            get {
                return ResourceManager.GetString("POOLCREATE_ADDING_TO_NEW", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_CACHE_NOT_POPULATED {
            get {
                return ResourceManager.GetString("POOLCREATE_CACHE_NOT_POPULATED", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_CREATING {
            get {
                return ResourceManager.GetString("POOLCREATE_CREATING", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_DESTROYED {
            get {
                return ResourceManager.GetString("POOLCREATE_DESTROYED", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_DESTROYING {
            get {
                return ResourceManager.GetString("POOLCREATE_DESTROYING", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_DISCONNECTING {
            get {
                return ResourceManager.GetString("POOLCREATE_DISCONNECTING", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_DONE {
            get {
                return ResourceManager.GetString("POOLCREATE_DONE", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_NAME {
            get {
                return ResourceManager.GetString("POOLCREATE_NAME", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_REMOVED {
            get {
                return ResourceManager.GetString("POOLCREATE_REMOVED", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_REMOVING {
            get {
                return ResourceManager.GetString("POOLCREATE_REMOVING", resourceCulture);
            }
        }
        
        internal static string POOLCREATE_WAITING {
            get {
                return ResourceManager.GetString("POOLCREATE_WAITING", resourceCulture);
            }
        }

        internal static string PV_DRIVERS_NOT_INSTALLED {
            get {
                return ResourceManager.GetString("PV_DRIVERS_NOT_INSTALLED", resourceCulture);
            }
        }

        internal static string PV_DRIVERS_OUT_OF_DATE {
            get {
                return ResourceManager.GetString("PV_DRIVERS_OUT_OF_DATE", resourceCulture);
            }
        }

        internal static string REMOVE_SERVER_FROM_POOL_CONTEXT_MENU_ITEM_TEXT {
            get {
                return ResourceManager.GetString("REMOVE_SERVER_FROM_POOL_CONTEXT_MENU_ITEM_TEXT", resourceCulture);
            }
        }
        
        internal static string SAVECCHANGES_TITLE {
            get {
                return ResourceManager.GetString("SAVECCHANGES_TITLE", resourceCulture);
            }
        }
        
        internal static string SAVECHANGES_LOCKED {
            get {
                return ResourceManager.GetString("SAVECHANGES_LOCKED", resourceCulture);
            }
        }
        
        internal static string SESSION_PASSWORD_CHANGED_MESSAGE {
            get {
                return ResourceManager.GetString("SESSION_PASSWORD_CHANGED_MESSAGE", resourceCulture);
            }
        }
        
        internal static string SESSION_PASSWORD_CHANGED_TITLE {
            get {
                return ResourceManager.GetString("SESSION_PASSWORD_CHANGED_TITLE", resourceCulture);
            }
        }
        
        internal static string SETTINGSLIST_DESCRIPTION {
            get {
                return ResourceManager.GetString("SETTINGSLIST_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string SETTINGSLIST_SUMMARY {
            get {
                return ResourceManager.GetString("SETTINGSLIST_SUMMARY", resourceCulture);
            }
        }
        
        internal static string SOLUTION_AUTHENTICATION {
            get {
                return ResourceManager.GetString("SOLUTION_AUTHENTICATION", resourceCulture);
            }
        }
        
        internal static string SOLUTION_EXISTS {
            get {
                return ResourceManager.GetString("SOLUTION_EXISTS", resourceCulture);
            }
        }
        
        internal static string SOLUTION_NO_XENSERVER {
            get {
                return ResourceManager.GetString("SOLUTION_NO_XENSERVER", resourceCulture);
            }
        }
        
        internal static string SOLUTION_NOT_FOUND {
            get {
                return ResourceManager.GetString("SOLUTION_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string SOLUTION_SLAVE {
            get {
                return ResourceManager.GetString("SOLUTION_SLAVE", resourceCulture);
            }
        }
        
        internal static string SOLUTION_UNKNOWN {
            get {
                return ResourceManager.GetString("SOLUTION_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string SPACED_HYPHEN {
            get {
                return ResourceManager.GetString("SPACED_HYPHEN", resourceCulture);
            }
        }
        
        internal static string SRPANEL_ACTIVE {
            get {
                return ResourceManager.GetString("SRPANEL_ACTIVE", resourceCulture);
            }
        }
        
        internal static string SRPANEL_DESCRIPTION {
            get {
                return ResourceManager.GetString("SRPANEL_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string SRPANEL_NAME {
            get {
                return ResourceManager.GetString("SRPANEL_NAME", resourceCulture);
            }
        }
        
        internal static string SRPANEL_SIZE {
            get {
                return ResourceManager.GetString("SRPANEL_SIZE", resourceCulture);
            }
        }
        
        internal static string SRPANEL_VM {
            get {
                return ResourceManager.GetString("SRPANEL_VM", resourceCulture);
            }
        }
        
        internal static string SRPICKER_LOG_XML_ERROR {
            get {
                return ResourceManager.GetString("SRPICKER_LOG_XML_ERROR", resourceCulture);
            }
        }
        
        internal static string SRPICKER_NEED_SR {
            get {
                return ResourceManager.GetString("SRPICKER_NEED_SR", resourceCulture);
            }
        }
        
        internal static string SRPICKER_NETWORK_GONE {
            get {
                return ResourceManager.GetString("SRPICKER_NETWORK_GONE", resourceCulture);
            }
        }
        
        internal static string STORAGE_BEST {
            get {
                return ResourceManager.GetString("STORAGE_BEST", resourceCulture);
            }
        }
        
        internal static string STORAGE_DISK {
            get {
                return ResourceManager.GetString("STORAGE_DISK", resourceCulture);
            }
        }
        
        internal static string STORAGE_ERROR {
            get {
                return ResourceManager.GetString("STORAGE_ERROR", resourceCulture);
            }
        }
        
        internal static string STORAGE_FREE {
            get {
                return ResourceManager.GetString("STORAGE_FREE", resourceCulture);
            }
        }
        
        internal static string STORAGE_LOG {
            get {
                return ResourceManager.GetString("STORAGE_LOG", resourceCulture);
            }
        }
        
        internal static string STORAGE_MISSING_NAME {
            get {
                return ResourceManager.GetString("STORAGE_MISSING_NAME", resourceCulture);
            }
        }
        
        internal static string STORAGE_NA {
            get {
                return ResourceManager.GetString("STORAGE_NA", resourceCulture);
            }
        }
        
        internal static string STORAGE_NAME {
            get {
                return ResourceManager.GetString("STORAGE_NAME", resourceCulture);
            }
        }
        
        internal static string STORAGE_NOT_ATTACHED {
            get {
                return ResourceManager.GetString("STORAGE_NOT_ATTACHED", resourceCulture);
            }
        }
        
        internal static string STORAGE_PRIORITY {
            get {
                return ResourceManager.GetString("STORAGE_PRIORITY", resourceCulture);
            }
        }
        
        internal static string STORAGE_SHARED {
            get {
                return ResourceManager.GetString("STORAGE_SHARED", resourceCulture);
            }
        }
        
        internal static string STORAGE_SIZE {
            get {
                return ResourceManager.GetString("STORAGE_SIZE", resourceCulture);
            }
        }
        
        internal static string STORAGE_SR {
            get {
                return ResourceManager.GetString("STORAGE_SR", resourceCulture);
            }
        }
        
        internal static string STORAGE_TYPE {
            get {
                return ResourceManager.GetString("STORAGE_TYPE", resourceCulture);
            }
        }
        
        internal static string STORAGE_WORST {
            get {
                return ResourceManager.GetString("STORAGE_WORST", resourceCulture);
            }
        }
        
        internal static string STORAGEPANEL_DELETED {
            get {
                return ResourceManager.GetString("STORAGEPANEL_DELETED", resourceCulture);
            }
        }
        
        internal static string STORAGEPANEL_DELETED_SR {
            get {
                return ResourceManager.GetString("STORAGEPANEL_DELETED_SR", resourceCulture);
            }
        }
        
        internal static string STORAGEPANEL_DELETING {
            get {
                return ResourceManager.GetString("STORAGEPANEL_DELETING", resourceCulture);
            }
        }
        
        internal static string STORAGEPANEL_DELETING_SR {
            get {
                return ResourceManager.GetString("STORAGEPANEL_DELETING_SR", resourceCulture);
            }
        }
        
        internal static string STORAGEPANEL_DETACHED {
            get {
                return ResourceManager.GetString("STORAGEPANEL_DETACHED", resourceCulture);
            }
        }
        
        internal static string STORAGEPANEL_DETACHING {
            get {
                return ResourceManager.GetString("STORAGEPANEL_DETACHING", resourceCulture);
            }
        }
        
        internal static string STORAGEPANEL_DETAIL {
            get {
                return ResourceManager.GetString("STORAGEPANEL_DETAIL", resourceCulture);
            }
        }
        
        internal static string STORAGEPANEL_GB {
            get {
                return ResourceManager.GetString("STORAGEPANEL_GB", resourceCulture);
            }
        }
        
        internal static string TIPOFTHEDAY_XML_ERROR {
            get {
                return ResourceManager.GetString("TIPOFTHEDAY_XML_ERROR", resourceCulture);
            }
        }
        
        internal static string VERSION_INFO {
            get {
                return ResourceManager.GetString("VERSION_INFO", resourceCulture);
            }
        }
        
        internal static string VNC_AUTH_ERROR {
            get {
                return ResourceManager.GetString("VNC_AUTH_ERROR", resourceCulture);
            }
        }
        
        internal static string VNC_COULD_NOT_CONNECT_CONSOLE {
            get {
                return ResourceManager.GetString("VNC_COULD_NOT_CONNECT_CONSOLE", resourceCulture);
            }
        }
        
        internal static string VNC_COULD_NOT_FIND_CONSOLES {
            get {
                return ResourceManager.GetString("VNC_COULD_NOT_FIND_CONSOLES", resourceCulture);
            }
        }
        
        internal static string VNC_HOST_GONE {
            get {
                return ResourceManager.GetString("VNC_HOST_GONE", resourceCulture);
            }
        }
        
        internal static string VNC_LOOKING {
            get {
                return ResourceManager.GetString("VNC_LOOKING", resourceCulture);
            }
        }
        
        internal static string VNC_RDESKTOP {
            get {
                return ResourceManager.GetString("VNC_RDESKTOP", resourceCulture);
            }
        }
        
        internal static string VNC_REDOCK {
            get {
                return ResourceManager.GetString("VNC_REDOCK", resourceCulture);
            }
        }
        
        internal static string VNC_UNDOCK {
            get {
                return ResourceManager.GetString("VNC_UNDOCK", resourceCulture);
            }
        }
        
        internal static string VNC_VIRTUAL_CONSOLE {
            get {
                return ResourceManager.GetString("VNC_VIRTUAL_CONSOLE", resourceCulture);
            }
        }
        
        internal static string VNC_X_CONSOLE {
            get {
                return ResourceManager.GetString("VNC_X_CONSOLE", resourceCulture);
            }
        }
        
        internal static string XENCENTER {
            get {
                return ResourceManager.GetString("XENCENTER", resourceCulture);
            }
        }

        internal static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
