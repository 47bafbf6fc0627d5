// Stand-in for Caliburn.Micro, which is not served here: the bootstrapper, the window manager and
// binding a view's named elements to its model, only as program 2 calls and names them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public class BootstrapperBase
    {
        private readonly bool useApplication;

        protected BootstrapperBase(bool useApplication)
        {
            this.useApplication = useApplication;
        }

        /// <summary>
        /// Configures, routes IoC to this bootstrapper and, with an application, calls OnStartup
        /// when the application starts.
        /// </summary>
        public void Start()
        {
            Configure();
            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            if (useApplication)
            {
                Application.Current.Startup += OnStartup;
            }
        }

        protected virtual void Configure()
        {
        }

        protected virtual object GetInstance(Type serviceType, string key)
        {
            return Activator.CreateInstance(serviceType);
        }

        protected virtual IEnumerable<object> GetAllInstances(Type serviceType)
        {
            return new[] { GetInstance(serviceType, null) };
        }

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
        }
    }

    public interface IWindowManager
    {
        /// <summary>
        /// Here ShowDialog returns nothing and neither method takes context or settings arguments;
        /// Caliburn.Micro's ShowDialog reports the dialog result and both take those arguments.
        /// </summary>
        void ShowWindow(object rootModel);
        void ShowDialog(object rootModel);
    }

    public class WindowManager : IWindowManager
    {
        public void ShowWindow(object rootModel)
        {
            CreateWindow(rootModel).Show();
        }

        /// <summary>
        /// Returns when the window has closed.
        /// </summary>
        public void ShowDialog(object rootModel)
        {
            CreateWindow(rootModel).ShowDialog();
        }

        private static Window CreateWindow(object rootModel)
        {
            // Casting the view to Window makes a view that is not a Window throw here in this
            // stub, whereas Caliburn.Micro's window manager wraps such a view in a new Window.
            var window = (Window)ViewBinder.CreateView(rootModel);
            if (rootModel is Screen screen)
            {
                screen.CloseView = window.Close;
            }
            return window;
        }
    }

    /// <summary>
    /// Finds a model's view and binds the view's named elements to the model's members.
    /// </summary>
    internal static class ViewBinder
    {
        /// <summary>
        /// The view for Ns.ViewModels.XViewModel is Ns.Views.XView; null where there is none.
        /// </summary>
        public static FrameworkElement CreateView(object model)
        {
            var name = model.GetType().FullName.Replace(".ViewModels.", ".Views.");
            var viewType = model.GetType().Assembly.GetType(name.Substring(0, name.Length - "Model".Length));
            // Where no view type is found, this stub returns null, so the window manager then
            // fails; Caliburn.Micro's view locator returns a TextBlock saying the view cannot be
            // found.
            if (viewType == null)
            {
                return null;
            }
            var view = (FrameworkElement)Activator.CreateInstance(viewType);
            view.DataContext = model;
            Bind(view, model);
            (model as Screen)?.Activate();
            return view;
        }

        private static void Bind(DependencyObject parent, object model)
        {
            foreach (var element in LogicalTreeHelper.GetChildren(parent).OfType<FrameworkElement>())
            {
                BindByName(element, model);
                Bind(element, model);
            }
        }

        private static void BindByName(FrameworkElement element, object model)
        {
            var name = element.Name;
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            var type = model.GetType();
            var method = type.GetMethod(name, Type.EmptyTypes);
            var property = type.GetProperty(name);
            if (method != null && (element is MenuItem || element is ButtonBase))
            {
                RoutedEventHandler call = (s, e) => method.Invoke(model, null);
                if (element is MenuItem menuItem)
                {
                    menuItem.Click += call;
                }
                else
                {
                    ((ButtonBase)element).Click += call;
                }
                if (type.GetProperty("Can" + name) != null)
                {
                    element.SetBinding(UIElement.IsEnabledProperty, new Binding("Can" + name) { Source = model });
                }
            }
            else if (property != null && element is ItemsControl items)
            {
                items.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(name) { Source = model });
                if (items is Selector && type.GetProperty("SelectedItem") != null)
                {
                    items.SetBinding(Selector.SelectedItemProperty, new Binding("SelectedItem") { Source = model, Mode = BindingMode.TwoWay });
                }
                if (!(items is DataGrid))
                {
                    items.ItemTemplate = new DataTemplate { VisualTree = new FrameworkElementFactory(typeof(ViewHost)) };
                }
            }
            else if (property != null && element is TextBox)
            {
                element.SetBinding(TextBox.TextProperty, new Binding(name) { Source = model, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            }
        }
    }

    /// <summary>
    /// Shows an item of an ItemsControl through the item's own view, or as itself where it has none.
    /// </summary>
    public class ViewHost : ContentControl
    {
        public ViewHost()
        {
            DataContextChanged += (s, e) => Content = e.NewValue == null ? null : (object)ViewBinder.CreateView(e.NewValue) ?? e.NewValue;
        }
    }
}
