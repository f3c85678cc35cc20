/*
 * Marks a port instance class, or one of its properties, for promotion onto the owning product
 * instance, with an optional display name and a switch for prefixing the port name. The static
 * Yes, No and Default instances serve attribute lookups, and Match compares only the Promote flag.
 */
using System;

namespace Renvizo.Project
{
    [AttributeUsage( AttributeTargets.Class | AttributeTargets.Property )]
    public sealed class PromotePropertyAttribute : Attribute
    {
        bool promote;
        /// <summary>
        /// Defaults to true, so promoted property names start with the port name unless this is set
        /// to false.
        /// </summary>
        bool prependPortName = true;
        string promotedName;

        /// <summary>
        /// The parameterless form means promote, with the port-name prefix on and no custom name.
        /// </summary>
        public PromotePropertyAttribute()
            : this( true )
        {
        }

        public PromotePropertyAttribute( bool promote )
        {
            this.promote = promote;
        }

        public bool Promote
        {
            get
            {
                return promote;
            }
        }

        public bool PrependPortName
        {
            get
            {
                return prependPortName;
            }
            set
            {
                prependPortName = value;
            }
        }

        public string PromotedName
        {
            get
            {
                return promotedName;
            }
            set
            {
                promotedName = value;
            }
        }

        /// <summary>
        /// Yes.Match(Yes) and No.Match(No) are true, and Yes.Match(No) is false; PromotedName and
        /// PrependPortName play no part in the result.
        /// </summary>
        public override bool Match( object obj )
        {
            bool thisIsNo = !promote;
            bool objIsNo = obj is PromotePropertyAttribute other && !other.promote;
            return thisIsNo == objIsNo;
        }

        static PromotePropertyAttribute yes = new PromotePropertyAttribute( true );
        static PromotePropertyAttribute no = new PromotePropertyAttribute( false );
        /// <summary>
        /// Must stay below the field for no: static fields initialise in textual order, so moving
        /// it above would make Default null. Because Default is No, an unmarked member counts as
        /// not promoted.
        /// </summary>
        static PromotePropertyAttribute def = No;

        public static PromotePropertyAttribute Yes
        {
            get
            {
                return yes;
            }
        }

        public static PromotePropertyAttribute No
        {
            get
            {
                return no;
            }
        }

        public static PromotePropertyAttribute Default
        {
            get
            {
                return def;
            }
        }
    }
}
