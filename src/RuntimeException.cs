/*
 * Wraps another exception, reusing its message and keeping it as the inner exception.
 */
using System;

internal class RuntimeException : System.Exception
{
	public RuntimeException(System.Exception e) : base(e.Message, e)
	{
	}
}
