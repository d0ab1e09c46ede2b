using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace BrasaTec
{
    /// <summary>
    /// A BrasaTec device that answered the UDP search.
    /// </summary>
    public class Rabbit
    {
        public string fullTextResponse = "";
        public string IPAddress = "";
        public string macAddress = "";
    }

    /// <summary>
    /// Finds BrasaTec devices: sends one UDP datagram to the search address and port of the settings
    /// and reads the replies until none comes for a second. A reply is one line of text,
    /// "description;ip;mac".
    /// </summary>
    public class Elmer
    {
        public delegate void FinishedSearching(int rabbit_count);
        public event FinishedSearching SearchComplete;

        public List<Rabbit> Rabbits = new List<Rabbit>();

        /// <summary>
        /// Searches and then raises SearchComplete with the number of devices in Rabbits. With append
        /// false the devices of an earlier search are dropped first.
        /// </summary>
        public void GetRabbits(bool append)
        {
            if (!append) Rabbits.Clear();
            using (UdpClient udp = new UdpClient(0))
            {
                udp.EnableBroadcast = true;
                udp.Client.ReceiveTimeout = 1000;
                byte[] query = Encoding.ASCII.GetBytes("BrasaTec?");
                udp.Send(query, query.Length, global::Configurator.Global.FD.UdpSearchAddress, global::Configurator.Global.FD.UdpSearchPort);
                try
                {
                    while (true)
                    {
                        IPEndPoint from = new IPEndPoint(System.Net.IPAddress.Any, 0);
                        string[] reply = Encoding.ASCII.GetString(udp.Receive(ref from)).Trim().Split(';');
                        Rabbit r = new Rabbit();
                        r.fullTextResponse = reply[0];
                        r.IPAddress = reply.Length > 1 ? reply[1] : from.Address.ToString();
                        if (reply.Length > 2) r.macAddress = reply[2];
                        Rabbits.Add(r);
                    }
                }
                catch (SocketException)
                {
                    // no reply within the timeout: the search is over
                }
            }
            if (SearchComplete != null) SearchComplete(Rabbits.Count);
        }
    }
}
