/*
 * An attribute for properties that carries one read-only boolean, set only through the
 * constructor; Yes returns a single shared instance made with true.
 */
using System;

namespace Renvizo.Project
{
    [AttributeUsage( AttributeTargets.Property )]
    public sealed class SavePropertyAttribute : Attribute
    {
        bool save;

        public SavePropertyAttribute( bool save )
        {
            this.save = save;
        }

        public bool Save
        {
            get
            {
                return save;
            }
        }

        /// <summary>
        /// This is created once, when the class is first used, so every read of Yes gives the same
        /// object.
        /// </summary>
        static SavePropertyAttribute yes = new SavePropertyAttribute( true );

        public static SavePropertyAttribute Yes
        {
            get
            {
                return yes;
            }
        }
    }
}
