/*
 * Declares a class with only an empty parameterless constructor.
 */
using System.Net.Http;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.Models;

namespace PrideFen.Repository.Network

{
    public class NetworkPlugin
    {
        public NetworkPlugin()
        {
        }
    }
}
