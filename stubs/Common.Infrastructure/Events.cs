// Stand-in for the application's events (Common.Infrastructure): Prism events the menus subscribe to,
// and the event groups handed out by the event mediator container.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Common.Infrastructure.DataModels;
using Common.Infrastructure.Enums;
using Prism.Events;

namespace Common.Infrastructure.Events
{
    public class RefreshExtraPluginsEvent : PubSubEvent { }

    public class BackgroundColorChangedEvent : PubSubEvent<SolidColorBrush> { }

    /// <summary>
    /// A subscription to an event group's event; disposing it unsubscribes.
    /// </summary>
    public interface IEventSubscription : IDisposable { }

    /// <summary>
    /// An event of an event group: handlers run on the publisher's thread.
    /// </summary>
    public class GroupEvent<TPayload>
    {
        private readonly List<Action<TPayload>> _handlers = new List<Action<TPayload>>();

        public IEventSubscription Subscribe(Action<TPayload> handler)
        {
            lock (_handlers)
            {
                _handlers.Add(handler);
            }

            return new Subscription(() =>
            {
                lock (_handlers)
                {
                    _handlers.Remove(handler);
                }
            });
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] handlers;
            lock (_handlers)
            {
                handlers = _handlers.ToArray();
            }

            foreach (var handler in handlers)
            {
                handler(payload);
            }
        }

        private sealed class Subscription : IEventSubscription
        {
            private Action _unsubscribe;

            public Subscription(Action unsubscribe) => _unsubscribe = unsubscribe;

            public void Dispose()
            {
                _unsubscribe?.Invoke();
                _unsubscribe = null;
            }
        }
    }
}

namespace Common.Infrastructure.Events.PanelsVisibility
{
    public class LayersVisibilityChangedEvent : PubSubEvent<bool> { }

    public class HistogramVisibilityChangedEvent : PubSubEvent<bool> { }

    public class ClippingVisibilityChangedEvent : PubSubEvent<bool> { }

    public class PresetsPanelVisibilityChanged : PubSubEvent<bool> { }

    public class LeftPanelVisibilityChanged : PubSubEvent<bool> { }

    public class ImageAttributesPanelVisibilityChanged : PubSubEvent<bool> { }

    public class RightPanelVisibilityChanged : PubSubEvent<bool> { }
}

namespace Common.Infrastructure.Events.Navigation
{
    public class NavigationToModuleEvent : PubSubEvent<NavigationToViewEnum> { }

    public class NavigationToModuleRightPanelEvent : PubSubEvent<NavigationToViewRightPanelEnum> { }
}

namespace Common.Infrastructure.Events.LicenseEvents
{
    public class TrialChanged : PubSubEvent { }
}

namespace Common.Infrastructure.Events.UIEvents
{
    public class SearchDialogVisibilityChanged : PubSubEvent<bool> { }

    public class ShowProgress : PubSubEvent<ProgressInfo> { }

    public class HideProgress : PubSubEvent { }
}

namespace Common.Infrastructure.DataModels
{
    /// <summary>
    /// What a progress operation shows.
    /// </summary>
    public class ProgressInfo
    {
    }
}

namespace Common.Infrastructure.Interfaces
{
    /// <summary>
    /// Hands out the one event group of each type.
    /// </summary>
    public interface IEventMediatorContainer
    {
        T GetEvents<T>() where T : class, new();
    }

    public class EventMediatorContainer : IEventMediatorContainer
    {
        private readonly Dictionary<Type, object> _groups = new Dictionary<Type, object>();

        public T GetEvents<T>() where T : class, new()
        {
            lock (_groups)
            {
                if (!_groups.TryGetValue(typeof(T), out var group))
                {
                    group = new T();
                    _groups.Add(typeof(T), group);
                }

                return (T)group;
            }
        }
    }
}
