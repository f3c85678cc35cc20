/*
 * Empty marker attribute placed on the serializable record classes here.
 */
using System;

namespace Renvizo.Project
{
	public class DataContract : Attribute
	{
		public DataContract( ) { }
	}
}
