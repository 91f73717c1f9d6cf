// Stand-in for the ZenterixFX message dispatcher: messages posted by type reach the handlers
// subscribed for that type on a worker thread, and UI work is queued on the UI thread.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;

namespace ZenterixFX.Dispatcher
{
    public class ThDispatcher
    {
        public static ThDispatcher Current { get; } = new ThDispatcher();

        private readonly Dictionary<Type, List<Action<object>>> m_handlers = new Dictionary<Type, List<Action<object>>>();

        public void Subscribe<T>(Action<T> handler)
        {
            lock (m_handlers)
            {
                if (!m_handlers.TryGetValue(typeof(T), out var list))
                {
                    list = new List<Action<object>>();
                    m_handlers[typeof(T)] = list;
                }
                list.Add(msg => handler((T)msg));
            }
        }

        /// <summary>
        /// Returns at once; the handlers run later on a thread-pool thread.
        /// </summary>
        public void PostMessage(object msg)
        {
            Action<object>[] handlers;
            lock (m_handlers)
            {
                if (!m_handlers.TryGetValue(msg.GetType(), out var list))
                {
                    return;
                }
                handlers = list.ToArray();
            }
            ThreadPool.QueueUserWorkItem(_ =>
            {
                foreach (var handler in handlers)
                {
                    handler(msg);
                }
            });
        }
    }

    public static class DispatcherHelper
    {
        public static void InvokeOnUIAsync(Action action)
        {
            Application.Current.Dispatcher.BeginInvoke(action);
        }
    }
}
