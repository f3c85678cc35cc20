/*
 * Empty marker attribute; it carries no data and sets no usage restrictions.
 */
using System;

namespace Renvizo.Project
{
	public class OperationContract : Attribute
	{
		public OperationContract( ) { }
	}
}
