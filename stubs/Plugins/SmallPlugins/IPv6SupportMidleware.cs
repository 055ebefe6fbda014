// Stand-in for the iOS IPv6 helper plug-in IPv6SupportMidleware: gives the address family of the address it is given.
using System.Net;
using System.Net.Sockets;

public class IPv6SupportMidleware
{
    public static void getIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
    {
        newServerIp = serverIp;
        mIPType = AddressFamily.InterNetwork;
        IPAddress ip;
        if (IPAddress.TryParse(serverIp, out ip)) mIPType = ip.AddressFamily;
    }
}
