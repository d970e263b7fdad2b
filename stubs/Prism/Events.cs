// Stand-in for Prism's event aggregator (Prism.Core, not served here): one event instance per type,
// subscribers held strongly, UIThread delivery through the SynchronizationContext taken when the
// aggregator was made (directly where there was none).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType { UIContext = _uiContext };
                    _events.Add(typeof(TEventType), existing);
                }

                return (TEventType)existing;
            }
        }
    }

    /// <summary>
    /// Keeps the subscribers of one event and delivers to each on the thread it asked for.
    /// </summary>
    public abstract class EventBase
    {
        private readonly List<(Delegate Action, ThreadOption Option)> _subscriptions = new List<(Delegate, ThreadOption)>();

        internal SynchronizationContext UIContext { get; set; }

        protected void AddSubscription(Delegate action, ThreadOption threadOption)
        {
            lock (_subscriptions)
            {
                _subscriptions.Add((action, threadOption));
            }
        }

        protected void Deliver(Action<Delegate> invoke)
        {
            (Delegate Action, ThreadOption Option)[] subscriptions;
            lock (_subscriptions)
            {
                subscriptions = _subscriptions.ToArray();
            }

            foreach (var (action, option) in subscriptions)
            {
                // Where no synchronization context was captured, this stub runs a UIThread
                // subscriber directly on the publisher's thread, whereas Prism throws
                // InvalidOperationException when such a subscription is made.
                if (option == ThreadOption.BackgroundThread)
                    Task.Run(() => invoke(action));
                else if (option == ThreadOption.UIThread && UIContext != null)
                    UIContext.Post(_ => invoke(action), null);
                else
                    invoke(action);
            }
        }
    }

    public class PubSubEvent : EventBase
    {
        /// <summary>
        /// This stub ignores keepSubscriberReferenceAlive and always holds the handler strongly,
        /// unlike Prism, which keeps only a weak reference when it is false; this stub returns
        /// nothing, where Prism returns a SubscriptionToken.
        /// </summary>
        public void Subscribe(Action action, ThreadOption threadOption = ThreadOption.PublisherThread, bool keepSubscriberReferenceAlive = false)
        {
            AddSubscription(action, threadOption);
        }

        public void Publish()
        {
            Deliver(action => ((Action)action)());
        }
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public void Subscribe(Action<TPayload> action, ThreadOption threadOption = ThreadOption.PublisherThread, bool keepSubscriberReferenceAlive = false)
        {
            AddSubscription(action, threadOption);
        }

        public void Publish(TPayload payload)
        {
            Deliver(action => ((Action<TPayload>)action)(payload));
        }
    }
}
