/*
 * Empty marker attribute placed on the properties that form each record.
 */
using System;

namespace Renvizo.Project
{
	public class DataMember : Attribute
	{
		public DataMember( ) { }
	}
}
