/*
 * Serializable definition of a port on a product: identity, name, controller text, raw data and
 * the Guid of its port type.
 */
using System;

namespace Renvizo.Project
{
    [DataContract]
    public class Port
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
        public Guid PortTypeGuid
        {
            get;
            set;
        }

        [DataMember]
        public string Controller
        {
            get;
            set;
        }

        [DataMember]
        public byte[] Data
        {
            get;
            set;
        }

        /// <summary>
        /// Not marked DataMember, so only PortTypeGuid records the type; nothing here keeps this
        /// reference in step with that Guid.
        /// </summary>
        public PortType PortType
        {
            get;
            set;
        }
    }
}
