/*
 * Declares an internal attribute whose constructor takes a single string argument.
 */
#pragma warning disable 1591

using System;

internal class TagAttribute : Attribute
{
	public TagAttribute(string guid)
	{
	}
}
