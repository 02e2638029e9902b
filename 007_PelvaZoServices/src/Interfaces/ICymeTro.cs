/*
 * Stores typed settings models that callers update through a delegate, read back by type, and
 * watch through a change event.
 */
using System;

namespace PelvaZo.Services.Interfaces
{
    public interface ICymeTro
    {
        /// <summary>
        /// The new() constraint requires TModel to have a parameterless constructor, which GetModel
        /// does not require.
        /// </summary>
        void AddOrUpdate<TModel>(Action<TModel> function) where TModel : ICymeTroModel, new();
        TModel GetModel<TModel>() where TModel : ICymeTroModel;
        event Action<ICymeTroModel, SettingId> SettingsChanged;
    }
}
