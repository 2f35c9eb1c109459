// Stand-in for the Windows service manager, which Mono doesn't have (ServiceController.GetServices
// throws NotImplementedException). Compiled into Setup.exe only off Windows, where Check.cs finds
// this class before System.ServiceProcess's. Each service is a subkey of
// HKLM\SYSTEM\CurrentControlSet\Services, with its status in the value Status. Mono keeps key
// names in lower case, so the value ServiceName, where present, gives the name's case.
using System.Linq;
using System.ServiceProcess;

namespace Setup
{
    internal class ServiceController
    {
        private const string ServicesPath = @"SYSTEM\CurrentControlSet\Services";

        public string ServiceName { get; private set; }

        public ServiceControllerStatus Status
        {
            get
            {
                using (var rk = RegistryHelper.OpenRegistry(ServicesPath + @"\" + this.ServiceName, false, true, true))
                {
                    int status;
                    return rk != null && int.TryParse(RegistryHelper.GetValue(rk, "Status"), out status) ? (ServiceControllerStatus)status : ServiceControllerStatus.Stopped;
                }
            }
        }

        public static ServiceController[] GetServices()
        {
            using (var rk = RegistryHelper.OpenRegistry(ServicesPath, false, true, true))
            {
                return rk == null ? new ServiceController[0] : rk.GetSubKeyNames().Select(name =>
                {
                    using (var service = rk.OpenSubKey(name))
                    {
                        return new ServiceController() { ServiceName = (string)service.GetValue("ServiceName", name) };
                    }
                }).ToArray();
            }
        }

        public void Start()
        {
            using (var rk = RegistryHelper.OpenRegistry(ServicesPath + @"\" + this.ServiceName, false, true, false))
            {
                rk.SetValue("Status", (int)ServiceControllerStatus.Running);
            }
        }
    }
}
