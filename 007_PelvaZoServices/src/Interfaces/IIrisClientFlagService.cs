/*
 * Returns the current client flag variants keyed by string, and signals when the set of active
 * flags changes.
 */
using System;
using System.Collections.Generic;
using PelvaZo.Services.Iris.Enums;

namespace PelvaZo.Services.Interfaces
{
    public interface IIrisClientFlagService
    {
        Dictionary<string, TestVariant> GetClientFlagVariantValues();
        event Action ActiveFlagsChanged;
        void Configure();
    }
}
