/*
 * Event data carrying the product instance being added or removed; handlers can replace it through
 * the setter.
 */
using System;

namespace Renvizo.Project
{
	public class ProductInstancesEventArgs: EventArgs
	{
		ProductInstance productInstance;
		public ProductInstance ProductInstance
		{
			get
			{ 
				return productInstance;
			}
			set
			{
				productInstance = value;
			}
		}

		public ProductInstancesEventArgs( ProductInstance productInstance ): base()
		{
			this.productInstance = productInstance;
		}
	}
}
