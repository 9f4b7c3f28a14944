/*
 * Custom attribute that tags a member with the short name held in ParamName, as the cookie class
 * does.
 */
using System;

namespace Renvivik.Model;

public class SerialiseUsingAttribute : Attribute
{
	public string ParamName { get; set; }

	public SerialiseUsingAttribute(string paramName)
	{
		ParamName = paramName;
	}
}
