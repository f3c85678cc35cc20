/*
 * Serializable manufacturer record: a Guid identity and a display name, with no logic.
 */
using System;

namespace Renvizo.Project
{
    [DataContract]
    public class Manufacturer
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
    }
}
