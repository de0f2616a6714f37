namespace BrariVan.Framework.Component
{
    /// <summary>
    /// Describes a running component instance: where it runs and which implementation it uses.
    /// </summary>
    public class InstanceInformation
    {
        /// <summary>
        /// Creates the description.
        /// </summary>
        public InstanceInformation(string serviceName, string componentName, string componentKind,
            string url, string host, string port, string processId, string implementationClass,
            string instanceType, string implementationVersion)
        {
            ServiceName = serviceName;
            ComponentName = componentName;
            ComponentKind = componentKind;
            Url = url;
            Host = host;
            Port = port;
            ProcessId = processId;
            ImplementationClass = implementationClass;
            InstanceType = instanceType;
            ImplementationVersion = implementationVersion;
        }

        /// <summary>The service that hosts the instance.</summary>
        public string ServiceName { get; private set; }

        /// <summary>The component's name.</summary>
        public string ComponentName { get; private set; }

        /// <summary>The kind of component.</summary>
        public string ComponentKind { get; private set; }

        /// <summary>The address of a remote instance.</summary>
        public string Url { get; private set; }

        /// <summary>The host the instance runs on.</summary>
        public string Host { get; private set; }

        /// <summary>The port of a remote instance.</summary>
        public string Port { get; private set; }

        /// <summary>The process that holds the instance.</summary>
        public string ProcessId { get; private set; }

        /// <summary>The implementation class from the deployment spec.</summary>
        public string ImplementationClass { get; private set; }

        /// <summary>How the instance is reached (see <see cref="ComponentInstanceType"/>).</summary>
        public string InstanceType { get; private set; }

        /// <summary>The version of the implementation's assembly.</summary>
        public string ImplementationVersion { get; private set; }
    }
}
