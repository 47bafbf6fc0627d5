/*
 * Registers the app's components with Windsor. The typed factory facility lets view models declare
 * Func<T> properties that act as factories. DataService is registered as one shared instance, and
 * every Screen subclass in this assembly is transient, so each resolve or factory call yields a
 * new view model.
 */
using Caliburn.Micro;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using ReceiptGen.App2.ViewModels;
using ReceiptGen.Core;
using System.Windows;

namespace ReceiptGen.App2.Bootstrap
{
    public class ClientInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.AddFacility<TypedFactoryFacility>();

            // View Models
            container.Register(
                Component.For<DataService>().LifestyleSingleton(),
                Classes.FromThisAssembly().BasedOn<Screen>().LifestyleTransient()
                );
        }
    }
}
