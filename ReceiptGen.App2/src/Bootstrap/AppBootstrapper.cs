/*
 * Starts the application through Caliburn.Micro and backs its service location with a Castle
 * Windsor container. Configure builds the container: it adds the event facility first, then
 * registers the shared window manager and event aggregator, then applies the client installer's
 * registrations. GetInstance and GetAllInstances send every Caliburn lookup to that container, so
 * the IoC.Get calls in OnStartup resolve from it.
 */
using Caliburn.Micro;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.MicroKernel.SubSystems.Conversion;
using Castle.Windsor;
using ReceiptGen.App2.ViewModels;
using ReceiptGen.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ReceiptGen.App2.Bootstrap
{
    public class AppBootstrapper : BootstrapperBase
    {
        private WindsorContainer _container;

        protected override void Configure()
        {
            _container = new WindsorContainer();
            // Added before any registration so that its creation hook sees every component the
            // container builds afterwards, including the view models.
            _container.AddFacility<Bootstrap.EventRegistrationFacility>();
            _container.Register(
                Component.For<IWindowManager>().ImplementedBy<WindowManager>().LifestyleSingleton(),
                Component.For<IEventAggregator>().ImplementedBy<EventAggregator>().LifestyleSingleton()
                );
            _container.Install(new ClientInstaller());
        }

        protected override object GetInstance(Type serviceType, string key)
        {
            // An empty key resolves by service type alone; otherwise the key picks the component
            // registered under that name.
            if (string.IsNullOrEmpty(key))
            {
                return _container.Resolve(serviceType);
            }
            return _container.Resolve(key, serviceType);
        }

        protected override IEnumerable<object> GetAllInstances(Type serviceType)
        {
            return _container.ResolveAll(serviceType).Cast<object>();
        }

        public AppBootstrapper()
            : base(true)
        {
            this.Start();
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            var windowManager = IoC.Get<IWindowManager>();
            var mainViewModel = IoC.Get<MainViewModel>();
            windowManager.ShowWindow(mainViewModel);
        }

    }
}
