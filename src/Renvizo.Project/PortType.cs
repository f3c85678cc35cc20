/*
 * Serializable port type with a Guid, a name and a direction that may be input, output or both.
 */
using System;

namespace Renvizo.Project
{
    [DataContract]
    public class PortType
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
        public DirectionTypes Direction
        {
            get;
            set;
        }

        /// <summary>
        /// Flags values: InputOutput equals Input | Output (1 | 2 = 3), so (Direction &amp; Input)
        /// != 0 is true for both Input and InputOutput.
        /// </summary>
        [Flags]
        public enum DirectionTypes
        {
            Input = 1,
            Output = 2,
            InputOutput = 3
        }
    }
}
