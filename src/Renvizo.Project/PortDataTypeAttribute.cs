/*
 * Class-level attribute naming the data type of a port, given either as a Type or as a type-name
 * string that is resolved when read. The description is stored alongside, but equality and hashing
 * use only the resolved type.
 */
using System;

namespace Renvizo.Project
{
    [AttributeUsage( AttributeTargets.Class )]
    public sealed class PortDataTypeAttribute : Attribute
    {
        Type dataType;
        string dataTypeString;
        string description;

        public PortDataTypeAttribute( Type dataType ) :
            this( dataType, null )
        {
        }

        public PortDataTypeAttribute( Type dataType, string description )
        {
            this.dataType = dataType;
            this.description = description;
        }

        public PortDataTypeAttribute( string dataType ) :
            this( dataType, null )
        {
        }

        public PortDataTypeAttribute( string dataType, string description )
        {
            this.dataTypeString = dataType;
            this.description = description;
        }

        public string Description
        {
            get
            {
                return description;
            }
        }

        /// <summary>
        /// A Type given to the constructor wins; otherwise the string is resolved on every read
        /// with Type.GetType, which yields null for a name it cannot find.
        /// </summary>
        public Type DataType
        {
            get
            {
                if( dataType != null )
                    return dataType;

                return Type.GetType( dataTypeString );
            }
        }

        /// <summary>
        /// One attribute naming a type by Type and another naming it by a resolvable name are
        /// equal; two whose names both fail to resolve are also equal, since both give null.
        /// </summary>
        public override bool Equals( object obj )
        {
            PortDataTypeAttribute other = obj as PortDataTypeAttribute;
            return other != null && this.DataType == other.DataType;
        }

        /// <summary>
        /// Returns 0 for an unresolved type, which keeps hashing consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            Type type = DataType;
            return type == null ? 0 : type.GetHashCode();
        }
    }
}
