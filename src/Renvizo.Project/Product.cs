/*
 * Serializable product catalogue record: Guid, model number, description, an obsolete flag and its
 * manufacturer. The manufacturer is stored both as a Guid and as a name, and nothing here keeps
 * the two consistent.
 */
using System;

namespace Renvizo.Project
{
    [DataContract]
    public class Product
    {
        [DataMember]
        public Guid Guid
        {
            get;
            set;
        }

        [DataMember]
        public string ModelNumber
        {
            get;
            set;
        }

        [DataMember]
        public string Description
        {
            get;
            set;
        }

        [DataMember]
        public bool Obsolete
        {
            get;
            set;
        }

        [DataMember]
        public Guid ManufacturerGuid
        {
            get;
            set;
        }

        [DataMember]
        public string ManufacturerName
        {
            get;
            set;
        }
    }
}
