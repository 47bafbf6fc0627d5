// Stand-in for Caliburn.Micro, which is not served here: the screen, IoC and the event aggregator,
// only as program 2 calls them. Nothing in this file touches WPF.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Caliburn.Micro
{
    /// <summary>
    /// A view model with change notification, initialized once before its view first shows, and
    /// able to close that view.
    /// </summary>
    public class Screen : INotifyPropertyChanged
    {
        private bool isInitialized;

        /// <summary>
        /// Closes the window showing this screen; set by the window manager.
        /// </summary>
        internal Action CloseView;

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
        }

        /// <summary>
        /// Runs OnInitialize the first time only.
        /// </summary>
        public void Activate()
        {
            if (!isInitialized)
            {
                isInitialized = true;
                OnInitialize();
            }
        }

        protected virtual void OnInitialize()
        {
        }

        public void TryClose()
        {
            CloseView?.Invoke();
        }
    }

    /// <summary>
    /// Hands out the container's instances once the bootstrapper has started.
    /// </summary>
    public static class IoC
    {
        public static Func<Type, string, object> GetInstance;
        public static Func<Type, IEnumerable<object>> GetAllInstances;

        public static T Get<T>(string key = null)
        {
            return (T)GetInstance(typeof(T), key);
        }
    }

    /// <summary>
    /// Marks a subscriber of the event aggregator.
    /// </summary>
    public interface IHandle
    {
    }

    public interface IEventAggregator
    {
        void Subscribe(object subscriber);
        void Unsubscribe(object subscriber);
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly List<object> subscribers = new List<object>();

        public void Subscribe(object subscriber)
        {
            if (!subscribers.Contains(subscriber))
            {
                subscribers.Add(subscriber);
            }
        }

        public void Unsubscribe(object subscriber)
        {
            subscribers.Remove(subscriber);
        }
    }
}
