/*
 * An attribute that carries one name string, set once in its constructor.
 */
using System;

namespace Resto.Front.Api.ZenleVio.Attributes
{
	internal class NullableAttribute : Attribute
	{
		public NullableAttribute(string name)
		{
			Name = name;
		}

		internal string Name { get; private set; }
	}
}
