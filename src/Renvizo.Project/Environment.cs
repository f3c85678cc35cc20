/*
 * Serializable named environment with a Guid; its collection keys it by Name, not Guid.
 */
using System;

namespace Renvizo.Project
{
    [DataContract]
    public class Environment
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
