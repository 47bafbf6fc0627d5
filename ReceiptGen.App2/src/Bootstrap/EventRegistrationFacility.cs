/*
 * Subscribes each component the container builds that implements IHandle to the event aggregator
 * when it is created, and unsubscribes it when it is destroyed. It does this by hooking the
 * kernel's component events in Init; components without IHandle are skipped.
 */
using Caliburn.Micro;
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;
using System;

namespace ReceiptGen.App2.Bootstrap
{
    class EventRegistrationFacility : AbstractFacility
    {
        private IEventAggregator _eventAggregator;

        protected override void Init()
        {
            Kernel.ComponentCreated += ComponentCreated;
            Kernel.ComponentDestroyed += ComponentDestroyed;
        }

        private void ComponentCreated(ComponentModel model, object instance)
        {
            var handlesEvents = instance as IHandle;
            if (null == handlesEvents) return;
            // Resolved lazily on first use, because the facility is added before the aggregator is
            // registered, so the aggregator does not exist yet when Init runs.
            if (null == _eventAggregator) _eventAggregator = Kernel.Resolve<IEventAggregator>();
            _eventAggregator.Subscribe(instance);
        }

        private void ComponentDestroyed(ComponentModel model, object instance)
        {
            var handlesEvents = instance as IHandle;
            if (null == handlesEvents) return;
            // If the aggregator was never resolved, no instance was ever subscribed, so there is
            // nothing to undo.
            if (null == _eventAggregator) return;
            _eventAggregator.Unsubscribe(instance);
        }
    }
}
