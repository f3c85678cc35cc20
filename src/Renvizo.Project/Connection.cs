/*
 * Serializable named link between two port instances with its own Guid. It only stores the two
 * ends, and nothing here checks that they are set or differ.
 */
using System;

namespace Renvizo.Project
{
    [DataContract]
    public class Connection
    {
        [DataMember]
        public Guid Guid
        {
            get;
            set;
        }

        [DataMember]
        public string Name
        {
            get;
            set;
        }

        [DataMember]
        public PortInstance PortInstance1
        {
            get;
            set;
        }

        [DataMember]
        public PortInstance PortInstance2
        {
            get;
            set;
        }
    }
}
