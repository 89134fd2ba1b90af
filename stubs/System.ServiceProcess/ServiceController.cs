// Stand-in for the Windows service control manager (System.ServiceProcess).
namespace System.ServiceProcess
{
    public class ServiceController
    {
    }
}
