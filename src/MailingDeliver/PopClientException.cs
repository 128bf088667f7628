/*
 * Exception type with the three usual constructors, carrying a message and an optional inner
 * exception.
 */
using System;
namespace MailingDeliver
{
	public class PopClientException:Exception
	{
		public PopClientException()
		{
		}

		public PopClientException(string message):base(message)
		{}

		public PopClientException(string message,Exception innerException):base(message,innerException)
		{}
	}
}
