/*
 * Plain exception whose optional message and inner exception default to null.
 */
using System;

namespace PelvaZo.Services.Exceptions;

public class ValreTecNotRespondingException : Exception
{
    public ValreTecNotRespondingException(string? message = null, Exception? innerException = null)
        : base(message, innerException)
    {
    }
}
