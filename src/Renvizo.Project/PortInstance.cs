/*
 * A port placed on a product instance, linking back to its owning product instance and to the port
 * definition. Only Guid and Name carry DataMember; the owner and Port references are set by the
 * two-argument constructor or assigned directly, and the parameterless form leaves both null.
 */
using System;
using System.ComponentModel.Design;

namespace Renvizo.Project
{
    [DataContract]
    public class PortInstance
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

        public ProductInstance ProductInstance
        {
            get;
            set;
        }

        public Port Port
        {
            get;
            set;
        }

        public PortInstance()
        {
        }

        public PortInstance( ProductInstance productInstance, Port port )
        {
            this.ProductInstance = productInstance;
            this.Port = port;
        }

        /// <summary>
        /// Does nothing here; derived port instance types may override it.
        /// </summary>
        public virtual void SetDirty()
        {
        }
    }
}
