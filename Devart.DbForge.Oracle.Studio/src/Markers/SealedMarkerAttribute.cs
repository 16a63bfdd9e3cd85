/*
 * Declares an empty marker attribute for classes and structs, allowed once per type and not
 * inherited.
 */
using System;

namespace Markers
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
	internal sealed class SealedMarkerAttribute : Attribute
	{
	}
}
