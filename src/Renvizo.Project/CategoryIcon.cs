/*
 * Serializable record pairing a five-level category path with an integer icon value, identified by
 * a Guid. The class has no logic, so any category level may be null and nothing checks that the
 * levels are filled in order.
 */
using System;

namespace Renvizo.Project
{
    [DataContract]
    public class CategoryIcon
    {
        [DataMember]
        public Guid Guid
        {
            get;
            set;
        }

        [DataMember]
        public string Category1
        {
            get;
            set;
        }

        [DataMember]
        public string Category2
        {
            get;
            set;
        }

        [DataMember]
        public string Category3
        {
            get;
            set;
        }

        [DataMember]
        public string Category4
        {
            get;
            set;
        }

        [DataMember]
        public string Category5
        {
            get;
            set;
        }

        [DataMember]
        public int Icon
        {
            get;
            set;
        }
    }
}
