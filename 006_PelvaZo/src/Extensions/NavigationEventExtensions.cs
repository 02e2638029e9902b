/*
 * Shorthand Publish overloads for Prism PubSubEvent channels that build the right payload object
 * from a modal type or open reason and an optional NavigationParameters. Primary, secondary and
 * tertiary modal events each get a matching payload class. The main-window event takes several
 * payload shapes, chosen by which overload is called. A subscriber may therefore receive a plain
 * navigation payload, a generic open payload typed by the modal enum, or a content-region payload.
 */
using PelvaZo.Interfaces;
using PelvaZo.Navigation;
using PelvaZo.Services.Events;
using Prism.Events;
using Prism.Regions;

namespace PelvaZo.Extensions;

public static class NavigationEventExtensions
{
    /// <summary>
    /// NavigationParameters defaults to null, so callers that pass nothing publish a payload with
    /// null parameters.
    /// </summary>
    public static void Publish(this PubSubEvent<IPrimaryModalEventPayload> pubSubEvent, Enums.Enums.PrimaryModalType modalType,
        NavigationParameters? navigationParameters = null)
    {
        pubSubEvent.Publish(new PrimaryModalEventPayload
        {
            ModalType = modalType,
            NavigationParameters = navigationParameters
        });
    }

    public static void Publish(this PubSubEvent<ISecondaryModalEventPayload> pubSubEvent, Enums.Enums.SecondaryModalType modalType,
        NavigationParameters? navigationParameters = null)
    {
        pubSubEvent.Publish(new SecondaryModalEventPayload
        {
            ModalType = modalType,
            NavigationParameters = navigationParameters
        });
    }

    public static void Publish(this PubSubEvent<ITertiaryModalEventPayload> pubSubEvent, Enums.Enums.TertiaryModalType modalType,
        NavigationParameters? navigationParameters = null)
    {
        pubSubEvent.Publish(new TertiaryModalEventPayload
        {
            ModalType = modalType,
            NavigationParameters = navigationParameters
        });
    }

    /// <summary>
    /// Publishes only the open reason; no modal or navigation parameters are attached.
    /// </summary>
    public static void Publish(this PubSubEvent<IMainWindowNavigationPayload> pubSubEvent, Core.Enums.OpenReason openReason)
    {
        pubSubEvent.Publish(new MainWindowNavigationPayload
        {
            OpenReason = openReason
        });
    }

    public static void Publish(this PubSubEvent<IMainWindowNavigationPayload> pubSubEvent, Core.Enums.OpenReason openReason,
        Enums.Enums.PrimaryModalType modalType,
        NavigationParameters? navigationParameters = null)
    {
        // The generic argument carries the modal enum type, so this payload is a different closed
        // type from the secondary and tertiary variants below.
        pubSubEvent.Publish(new MainWindowOpenEventPayload<Enums.Enums.PrimaryModalType>()
        {
            OpenReason = openReason,
            ModalType = modalType,
            NavigationParameters = navigationParameters
        });
    }

    public static void Publish(this PubSubEvent<IMainWindowNavigationPayload> pubSubEvent, Core.Enums.OpenReason openReason,
        Enums.Enums.SecondaryModalType modalType,
        NavigationParameters? navigationParameters = null)
    {
        pubSubEvent.Publish(new MainWindowOpenEventPayload<Enums.Enums.SecondaryModalType>()
        {
            OpenReason = openReason,
            ModalType = modalType,
            NavigationParameters = navigationParameters
        });
    }

    public static void Publish(this PubSubEvent<IMainWindowNavigationPayload> pubSubEvent, Core.Enums.OpenReason openReason,
        Enums.Enums.TertiaryModalType modalType, NavigationParameters? navigationParameters = null)
    {
        pubSubEvent.Publish(new MainWindowOpenEventPayload<Enums.Enums.TertiaryModalType>()
        {
            OpenReason = openReason,
            ModalType = modalType,
            NavigationParameters = navigationParameters
        });
    }

    public static void Publish(this PubSubEvent<IMainWindowNavigationPayload> pubSubEvent, Core.Enums.OpenReason openReason,
        IMainContentRegionNavigationParams mainContentRegionNavigationParams, NavigationParameters? navigationParameters = null)
    {
        // The region parameters, reason and optional navigation parameters go into the payload's
        // constructor rather than an object initializer.
        pubSubEvent.Publish(new MainContentRegionNavigationEventPayload(mainContentRegionNavigationParams, openReason, navigationParameters));
    }
}
