/*
 * A dictionary from string keys to string values that adds no members of its own.
 */
using System;
using System.Collections.Generic;

namespace Renvizo.Project
{
    public class AttributeCollection : Dictionary<string, string>
    {
    }
}
