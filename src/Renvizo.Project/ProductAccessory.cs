/*
 * Serializable link record joining a product Guid to an accessory Guid, with a Guid of its own.
 */
using System;

namespace Renvizo.Project
{
    [DataContract]
    public class ProductAccessory
    {
        [DataMember]
        public Guid Guid
        {
            get;
            set;
        }

        [DataMember]
        public Guid ProductGuid
        {
            get;
            set;
        }

        [DataMember]
        public Guid AccessoryGuid
        {
            get;
            set;
        }
    }
}
