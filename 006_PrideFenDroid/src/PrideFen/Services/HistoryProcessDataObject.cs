/*
 * Plain data holders for a process tree: a root with a name, a description and an array of
 * children, where each Child can nest further Childs. A Child carries two endpoints, start and end
 * dates, an order and operation zone, and arrays of states and process names. IconUrl and
 * Miscellaneous are typed object, so they can hold any value. There is no behaviour here; other
 * code fills and reads these properties.
 */
using System;

namespace PrideFen.Services
{
    class HistoryProcessDataObject
    {
        public Child[] Childs { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
    }

    class Child
    {
        public Child[] Childs { get; set; }
        public PrideFen.Core.Models.EndPoint ConcreteOperationEndPoint { get; set; }
        public string Description { get; set; }
        public bool Enable { get; set; }
        public object IconUrl { get; set; }
        public object Miscellaneous { get; set; }
        public string Name { get; set; }
        public int OperationZoneID { get; set; }
        public int Order { get; set; }
        public string DestinationAddress { get; set; }
        public DateTime EndDate { get; set; }
        public PrideFen.Core.Models.EndPoint Endpoint { get; set; }
        public int[] InvalidStates { get; set; }
        public string[] Processes { get; set; }
        public int[] ProcessingStates { get; set; }
        public DateTime StartDate { get; set; }
        public int[] ValidStates { get; set; }
    }
}
