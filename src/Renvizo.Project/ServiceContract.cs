/*
 * Empty marker attribute with no data and no usage restrictions.
 */
using System;

namespace Renvizo.Project
{
    public class ServiceContract : Attribute
    {
        public ServiceContract() { }
    }
}
