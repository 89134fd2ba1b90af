// Stand-in for the Windows service control manager (System.ServiceProcess.ServiceController).
// Services and their states are lines "Name=Status" in services.txt in the folder named by IIS_STANDIN_DIR.
using System.Collections.Generic;
using System.IO;

namespace System.ServiceProcess
{
    /// <summary>
    /// Only Stopped and Running exist in this stub, while the real enum also has the pending and
    /// paused states, so a file value naming one of those fails in Enum.Parse here.
    /// </summary>
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4,
    }

    public class ServiceController
    {
        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        public ServiceControllerStatus Status
        {
            // The stub rereads the file on each access, unlike the real class, which caches the
            // status until Refresh is called.
            get
            {
                string state;
                if (!Read().TryGetValue(ServiceName, out state))
                {
                    throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
                }
                return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), state);
            }
        }

        public void Start()
        {
            if (Status == ServiceControllerStatus.Running)
            {
                throw new InvalidOperationException("Cannot start service " + ServiceName + " on computer '.'. An instance of the service is already running.");
            }
            // The stub changes the status at once, while the real Start only sends the start
            // request and returns.
            Write(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            if (Status == ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException("Cannot stop " + ServiceName + " service on computer '.'. The service has not been started.");
            }
            Write(ServiceControllerStatus.Stopped);
        }

        public static ServiceController[] GetServices()
        {
            List<ServiceController> list = new List<ServiceController>();
            foreach (string name in Read().Keys)
            {
                list.Add(new ServiceController(name));
            }
            return list.ToArray();
        }

        private static string FilePath()
        {
            string dir = Environment.GetEnvironmentVariable("IIS_STANDIN_DIR");
            if (string.IsNullOrEmpty(dir))
            {
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "iis-standin");
            }
            return Path.Combine(dir, "services.txt");
        }

        // Service names match without regard to case, as in the service control manager.
        private static Dictionary<string, string> Read()
        {
            Dictionary<string, string> services = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(FilePath()))
            {
                foreach (string line in File.ReadAllLines(FilePath()))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        services[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
            }
            return services;
        }

        private void Write(ServiceControllerStatus status)
        {
            List<string> lines = new List<string>();
            foreach (string line in File.ReadAllLines(FilePath()))
            {
                int eq = line.IndexOf('=');
                lines.Add(eq > 0 && string.Equals(line.Substring(0, eq).Trim(), ServiceName, StringComparison.OrdinalIgnoreCase) ? line.Substring(0, eq) + "=" + status : line);
            }
            File.WriteAllLines(FilePath(), lines);
        }
    }
}
