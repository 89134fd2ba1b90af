// Stand-in for the IIS configuration API (Microsoft.Web.Administration.dll, which ships with IIS).
namespace Microsoft.Web.Administration
{
    public class ServerManager
    {
    }
}
