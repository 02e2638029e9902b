/*
 * Extends the not-responding exception with the controller id involved and a nullable flag for
 * whether its implementation was loaded.
 */
using System;
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Exceptions;

public class LoadServiceControllerException : ValreTecNotRespondingException
{
    public LoadServiceControllerException(string? message = null, Exception? innerException = null)
        : base(message, innerException)
    {
    }

    public _ControllerId ControllerId { get; init; }

    public bool? IsControllerImplementationLoaded { get; init; }
}
